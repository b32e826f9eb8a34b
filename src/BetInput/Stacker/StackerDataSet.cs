/*
 * Keeps the Stacker's stacked orders as rows of one table for display. The data set creates the
 * StackedOrders table, and the table adds its twelve columns in a fixed order. The table also
 * hands out StackedOrdersRow objects, so callers read cells through typed properties instead of
 * column names. Rows are added through AddStackedOrdersRow, which fills every column by position
 * from its arguments.
 */
using System;
using System.Data;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// Typed data set of the Stacker: one row per stacked order, shown as text, in the table
    /// StackedOrders. IndexNum is the order's place in the batch (1-based), Index its display ("1.").
    /// </summary>
    public class StackerDataSet : DataSet
    {
        public StackerDataSet()
        {
            // This name becomes the root element when the data set is written to or read from XML.
            DataSetName = "StackerDataSet";
            // The table is created and registered in Tables before any caller can reach the
            // property, so StackedOrders is never null after construction.
            StackedOrders = new StackedOrdersDataTable();
            Tables.Add(StackedOrders);
        }

        public StackedOrdersDataTable StackedOrders { get; private set; }

        public class StackedOrdersDataTable : DataTable
        {
            public StackedOrdersDataTable()
                : base("StackedOrders")
            {
                // The order of these Add calls fixes the order that AddStackedOrdersRow's
                // ItemArray must follow. Inserting or moving a column means changing that array to
                // match. IndexNum is the only int column; every other column holds text.
                IndexColumn = Columns.Add("Index", typeof(string));
                IndexNumColumn = Columns.Add("IndexNum", typeof(int));
                AccountColumn = Columns.Add("Account", typeof(string));
                SizeColumn = Columns.Add("Size", typeof(string));
                PromptColumn = Columns.Add("Prompt", typeof(string));
                MarketColumn = Columns.Add("Market", typeof(string));
                PriceColumn = Columns.Add("Price", typeof(string));
                StopColumn = Columns.Add("Stop", typeof(string));
                LimitColumn = Columns.Add("Limit", typeof(string));
                BSColumn = Columns.Add("BS", typeof(string));
                TrailingStopColumn = Columns.Add("TrailingStop", typeof(string));
                PositionsColumn = Columns.Add("Positions", typeof(string));
            }

            public DataColumn IndexColumn { get; private set; }
            public DataColumn IndexNumColumn { get; private set; }
            public DataColumn AccountColumn { get; private set; }
            public DataColumn SizeColumn { get; private set; }
            public DataColumn PromptColumn { get; private set; }
            public DataColumn MarketColumn { get; private set; }
            public DataColumn PriceColumn { get; private set; }
            public DataColumn StopColumn { get; private set; }
            public DataColumn LimitColumn { get; private set; }
            public DataColumn BSColumn { get; private set; }
            public DataColumn TrailingStopColumn { get; private set; }
            public DataColumn PositionsColumn { get; private set; }

            /// <summary>
            /// Rows.Count includes rows marked deleted until changes are accepted.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            public StackedOrdersRow AddStackedOrdersRow(string index, int indexNum, string account, string size, string prompt,
                string market, string price, string stop, string limit, string bs, string trailingStop, string positions)
            {
                // NewRow builds the row through NewRowFromBuilder, so this cast holds.
                var row = (StackedOrdersRow)NewRow();
                // The values go in by position: "1." lands in Index, 1 in IndexNum, and so on
                // through Positions.
                row.ItemArray = new object[] { index, indexNum, account, size, prompt, market, price, stop, limit, bs, trailingStop, positions };
                // Until Rows.Add runs, the row is detached and not part of the table.
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// This override and NewRowFromBuilder together make NewRow produce StackedOrdersRow
            /// instead of a plain DataRow.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(StackedOrdersRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StackedOrdersRow(builder);
            }
        }

        public class StackedOrdersRow : DataRow
        {
            private readonly StackedOrdersDataTable _table;

            internal StackedOrdersRow(DataRowBuilder builder)
                : base(builder)
            {
                // Rows are built by StackedOrdersDataTable.NewRowFromBuilder, so Table is that
                // type here; the cast result is kept so each accessor can reach the column
                // objects.
                _table = (StackedOrdersDataTable)Table;
            }

            public string Index
            {
                // The cast needs a string in the cell; a DBNull value would throw an
                // InvalidCastException.
                get { return (string)this[_table.IndexColumn]; }
                set { this[_table.IndexColumn] = value; }
            }

            public int IndexNum
            {
                get { return (int)this[_table.IndexNumColumn]; }
                set { this[_table.IndexNumColumn] = value; }
            }

            /// <summary>
            /// Read-only: after the row is added, TrailingStop and Positions can only be set
            /// through the column indexer.
            /// </summary>
            public string TrailingStop
            {
                get { return (string)this[_table.TrailingStopColumn]; }
            }

            public string Positions
            {
                get { return (string)this[_table.PositionsColumn]; }
            }
        }
    }
}
