/*
 * Defines the standard column set of the mini positions table and turns one position, supplied as
 * a string dictionary, into a typed row. AddColumns must run first, since CreateTableRow writes
 * each of those columns by name and adds the row to the same table. Price-like fields pass through
 * the scale factor service, and empty strings become zero or false instead of being converted.
 */
namespace L2.CommonControls.MiniPositions
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using L2.Business.ScaleFactor;
    using L2.GeneralFunctionLibrary;

    /// <summary>Standard columns policy for MiniPositionsForm.</summary>
    public class MiniPosStandardColsPolicy : IMiniPositionsColsPolicy
    {
        /// <summary>
        /// Adds the standard position columns.
        /// </summary>
        /// <param name="positionsDataTable">positions data table.</param>
        public void AddColumns(DataTable positionsDataTable)
        {
            positionsDataTable.Columns.Add("Selected", typeof(bool));
            positionsDataTable.Columns.Add("Opened", typeof(System.DateTime));
            positionsDataTable.Columns.Add("DealID", typeof(string));
            positionsDataTable.Columns.Add("Currency", typeof(string));
            positionsDataTable.Columns.Add("Size", typeof(double));
            positionsDataTable.Columns.Add("OpeningLevel", typeof(double));
            positionsDataTable.Columns.Add("Stop", typeof(double));
            positionsDataTable.Columns.Add("Limit", typeof(double));
            positionsDataTable.Columns.Add("Direction", typeof(string));
            positionsDataTable.Columns.Add("Symbol", typeof(string));
            positionsDataTable.Columns.Add("LockingOrder", typeof(string));
            positionsDataTable.Columns.Add("IsShare", typeof(bool));
            positionsDataTable.Columns.Add("Triggered", typeof(bool));

            // DealID is the key, so a second row with the same DealID makes Rows.Add throw a
            // ConstraintException; only the default view, not the row order, is sorted by opening
            // time.
            positionsDataTable.PrimaryKey = new DataColumn[] { positionsDataTable.Columns["DealID"] };
            positionsDataTable.DefaultView.Sort = "Opened ASC";
        }

        /// <summary>
        /// Create a standard positions row.
        /// </summary>
        /// <param name="positionsDataTable">the table to create rows into.</param>
        /// <param name="tableElements">the dictionary of values to add.</param>
        /// <param name="scaleFactorService">scale factor service.</param>
        public void CreateTableRow(DataTable positionsDataTable, Dictionary<string, string> tableElements, ScaleFactorService scaleFactorService)
        {
            // Every key read below must exist in tableElements; a missing one throws
            // KeyNotFoundException before the row is added.
            var row = positionsDataTable.NewRow();
            row["Selected"] = false;
            row["Opened"] = tableElements["Opened"];
            row["DealID"] = tableElements["DealID"];
            row["Currency"] = tableElements["Currency"];

            string size = tableElements["Size"];
            string direction = tableElements["Direction"];
            // Size is stored signed: a Direction of "-" negates it, so "5" with "-" becomes -5,
            // while any other direction keeps it positive.
            row["Size"] = string.IsNullOrEmpty(size) ? 0 : direction == "-" ? -Convert.ToDouble(size) : Convert.ToDouble(size);

            string openingLevel = tableElements["OpeningLevel"];
            string isShare = tableElements["IsShare"];
            string symbol = tableElements["Symbol"];
            string symbolSfx = tableElements["SymbolSFX"];
            // Opening level, stop and limit are scaled per symbol and suffix, with the share flag
            // true only when IsShare is exactly "S"; empty inputs store 0 without calling the
            // service.
            row["OpeningLevel"] = string.IsNullOrEmpty(openingLevel) ? 0 : scaleFactorService.GetScaledValueForInstrument(symbol, symbolSfx, Convert.ToDouble(openingLevel), isShare == "S");

            string stop = tableElements["Stop"];
            row["Stop"] = string.IsNullOrEmpty(stop) ? 0 : scaleFactorService.GetScaledValueForInstrument(symbol, symbolSfx, Convert.ToDouble(stop), isShare == "S");

            string limit = tableElements["Limit"];
            row["Limit"] = string.IsNullOrEmpty(limit) ? 0 : scaleFactorService.GetScaledValueForInstrument(symbol, symbolSfx, Convert.ToDouble(limit), isShare == "S");

            row["Direction"] = direction;
            row["Symbol"] = symbol;

            string lockingOrder = tableElements["LockingOrder"];
            if (!string.IsNullOrEmpty(lockingOrder))
            {
                row["LockingOrder"] = lockingOrder;
            }
            else
            {
                row["LockingOrder"] = string.Empty;
            }

            row["IsShare"] = string.IsNullOrEmpty(isShare) ? false : isShare == "S";

            string triggered = tableElements["Triggered"];
            // Only the exact text True, as bool.TrueString reads, counts as triggered; a
            // lower-case true stores false.
            row["Triggered"] = string.IsNullOrEmpty(triggered) ? false : triggered == bool.TrueString;

            positionsDataTable.Rows.Add(row);
        }
    }
}
