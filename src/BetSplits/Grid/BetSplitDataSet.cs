/*
 * Holds the split grid's rows in one typed table of seven columns, keyed on inv_Index so that each
 * split number occurs once. The grid control adds the rows, binds a view of the table and edits
 * its cells. Typed row properties read the cells back, and text cells that were cleared come back
 * as empty strings. The NewRow flag lets the control apply the position's defaults only on a row's
 * first edit.
 */
using System;
using System.Data;

namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>
    /// Typed data set of the split grid: one row per split, shown as text, in the table
    /// BetSplitDataTable. inv_Index is the split's number (1-based, the key), Index its display ("1.");
    /// NewRow is set until the row is first edited.
    /// </summary>
    public class BetSplitDataSet : DataSet
    {
        public BetSplitDataSet()
        {
            // This name becomes the root element when the data set is written to or read from XML.
            DataSetName = "BetSplitDataSet";
            BetSplitDataTable = new BetSplitDataTableDataTable();
            Tables.Add(BetSplitDataTable);
        }

        public BetSplitDataTableDataTable BetSplitDataTable { get; private set; }

        public class BetSplitDataTableDataTable : DataTable
        {
            public BetSplitDataTableDataTable()
                : base("BetSplitDataTable")
            {
                // The column order must match the ItemArray built in AddBetSplitDataTableRow.
                IndexColumn = Columns.Add("Index", typeof(string));
                inv_IndexColumn = Columns.Add("inv_Index", typeof(int));
                SizeColumn = Columns.Add("Size", typeof(string));
                StopColumn = Columns.Add("Stop", typeof(string));
                StopTypeColumn = Columns.Add("StopType", typeof(string));
                LimitColumn = Columns.Add("Limit", typeof(string));
                NewRowColumn = Columns.Add("NewRow", typeof(bool));
                // The primary key makes inv_Index unique and non-null. Adding a second row
                // numbered 1, for example, throws a ConstraintException.
                PrimaryKey = new[] { inv_IndexColumn };
            }

            public DataColumn IndexColumn { get; private set; }
            public DataColumn inv_IndexColumn { get; private set; }
            public DataColumn SizeColumn { get; private set; }
            public DataColumn StopColumn { get; private set; }
            public DataColumn StopTypeColumn { get; private set; }
            public DataColumn LimitColumn { get; private set; }
            public DataColumn NewRowColumn { get; private set; }

            public BetSplitDataTableRow AddBetSplitDataTableRow(string index, int inv_Index, string size, string stop, string stopType,
                string limit, bool newRow)
            {
                // NewRow builds the row through NewRowFromBuilder, so the cast holds.
                var row = (BetSplitDataTableRow)NewRow();
                // The values go in by position: ("1.", 1, "", "", "", "", true) gives split 1 with
                // empty text cells and NewRow set.
                row.ItemArray = new object[] { index, inv_Index, size, stop, stopType, limit, newRow };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(BetSplitDataTableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BetSplitDataTableRow(builder);
            }
        }

        public class BetSplitDataTableRow : DataRow
        {
            private readonly BetSplitDataTableDataTable _table;

            internal BetSplitDataTableRow(DataRowBuilder builder)
                : base(builder)
            {
                _table = (BetSplitDataTableDataTable)Table;
            }

            /// <summary>
            /// The key column is read-only here; it is only set when the row is added.
            /// </summary>
            public int inv_Index
            {
                get { return (int)this[_table.inv_IndexColumn]; }
            }

            /// <summary>
            /// Size has no setter; the grid writes the cell through data binding.
            /// </summary>
            public string Size
            {
                get { return Text(_table.SizeColumn); }
            }

            public string Stop
            {
                get { return Text(_table.StopColumn); }
                set { this[_table.StopColumn] = value; }
            }

            public string StopType
            {
                get { return Text(_table.StopTypeColumn); }
                set { this[_table.StopTypeColumn] = value; }
            }

            public string Limit
            {
                get { return Text(_table.LimitColumn); }
                set { this[_table.LimitColumn] = value; }
            }

            /// <summary>
            /// A plain cast with no DBNull check, unlike the text properties, so the cell must
            /// always hold a bool.
            /// </summary>
            public bool NewRow
            {
                get { return (bool)this[_table.NewRowColumn]; }
                set { this[_table.NewRowColumn] = value; }
            }

            /// <summary>A cell cleared in the grid holds DBNull: read as empty text.</summary>
            private string Text(DataColumn column)
            {
                // A cleared Limit therefore reads as "" and never null, so callers can test Length
                // directly.
                return IsNull(column) ? string.Empty : (string)this[column];
            }
        }
    }
}
