/*
 * Adapts the side price-depth grid to FX instruments by overriding the SideGridDex hooks for
 * summing volumes, formatting volumes and prices, spotting blank rows and choosing visible
 * columns. Prices are cut down to their trailing digits, with the rule picked by
 * InstrumentDefinition.Symbol unless Aggregate is set. When Aggregate is set, the raw price string
 * is padded and sliced at fixed positions instead. FormatPrice reads Aggregate on every call, so
 * changing it affects only prices formatted afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Grids
{
    public class SideGridDexFX : SideGridDex
    {
        private bool aggregate = false;

        public bool Aggregate
        {
            get
            {
                return aggregate;
            }
            set
            {
                aggregate = value;
            }
        }

        /// <summary>
        /// Each row's volume cell, found through VolumeColLookup for the given side, goes through
        /// Convert.ToInt64 before being added, so fractional volumes are rounded and a DBNull cell
        /// throws; no rows gives 0.
        /// </summary>
        protected override decimal SumVolumesForRows(IEnumerable<DataRow> dataRows, string sideString)
        {
            decimal totalVolume = 0;

            foreach (var row in dataRows)
            {
                totalVolume += Convert.ToInt64(row[VolumeColLookup[sideString]]);
            }

            return totalVolume;
        }

        protected override string FormatVol(decimal cellVal)
        {
            return Convert.ToString(cellVal);
        }

        /// <summary>
        /// A row counts as blank when its volume text for that side equals
        /// PriceDepthRow.EmptyRowStrVal.
        /// </summary>
        protected override bool RowIsSetAsBlank(DataRowView row, string side)
        {
            return (String.Equals(row[VolumeColLookup[side]].ToString(), PriceDepthRow.EmptyRowStrVal));
        }

        protected override string FormatPrice(object cellVal)
        {
            // Null, non-double values and doubles that MathsHelper rejects all display as "-".
            if (!(cellVal is double)) return "-";

            string price;
            double doubleVal = (double)cellVal;
            if (!MathsHelper.IsValidDouble(doubleVal)) return "-";

            if (!Aggregate)
            {
                switch (InstrumentDefinition.Symbol)
                {
                    // Four decimals, then the last four characters, e.g. 25.1234 gives "25.1234"
                    // and then "1234".
                    case "XAG/USD":
                        price = doubleVal.ToString("N4");
                        price = price.Substring(price.Length - 4, 4);
                        break;

                    // Two decimals with group separators, then the last four characters, e.g.
                    // 1950.25 gives "1,950.25" and then "0.25" under a culture using commas.
                    case "XAU/USD":
                        price = doubleVal.ToString("N2");
                        price = price.Substring(price.Length - 4, 4);
                        break;

                    default:
                        // Uses the base formatting and keeps the last three characters only when
                        // at least three exist.
                        price = base.FormatPrice(cellVal);
                        if (price.Length >= 3)
                        {
                            price = price.Substring(price.Length - 3, 3);
                        }
                        break;
                }
            }
            else
            {
                // Pads the raw string with zeros to eight characters and takes four of them:
                // 1.2345 becomes "1.234500" and yields "4500" from index 4; for USD/JPY or AUD/JPY
                // below 100, 98.765 becomes "98.76500" and yields "7650" from index 3.
                string price_str = Convert.ToString(cellVal);
                while (price_str.Length < 8)
                {
                    price_str = price_str + "0";
                }
                if ((String.Compare(InstrumentDefinition.Symbol, "USD/JPY") == 0
                    || String.Compare(InstrumentDefinition.Symbol, "AUD/JPY") == 0)
                    && Convert.ToDouble(cellVal) < 100)
                {
                    price = price_str.Substring(3, 4);
                }
                else
                {
                    price = price_str.Substring(4, 4);
                }
            }
            return price;
        }

        /// <summary>
        /// Shows only the bid and ask volume and price columns and hides every other column.
        /// </summary>
        protected override void SizeCols()
        {
            foreach (GridColumn col in gridView.Columns)
            {
                if (col.FieldName == "BidVolume")
                {
                    col.Visible = true;
                }
                else if (col.FieldName == "BidPrice")
                {
                    col.Visible = true;
                }
                else if (col.FieldName == "AskVolume")
                {
                    col.Visible = true;
                }
                else if (col.FieldName == "AskPrice")
                {
                    col.Visible = true;
                }
                else
                {
                    col.Visible = false;
                }
            }
        }

        protected override int GetColConst()
        {
            return 2;
        }
    }
}
