// Stand-in for the typed DataSet of the trade book of L2.Business.TradeBook (TradeBookDataSet: its
// orders and child orders tables, an orders row holding the working order and its reference): the
// depth grids name the DataSet's types (the stand-in trade book keeps its orders in its repository).
using System.Data;
using L2.Business.TradeBook.DataModel;

namespace L2.Business.TradeBook
{
    public class TradeBookDataSet : DataSet
    {
        public class OrdersDataTable : DataTable
        {
        }

        public class ChildOrdersDataTable : DataTable
        {
        }

        /// <summary>A row of the orders table: the working order and its order reference.</summary>
        public class OrdersRow : DataRow
        {
            internal OrdersRow(DataRowBuilder builder) : base(builder)
            {
            }

            public BaseOrder Order { get; set; }

            public string v_Order_ref { get; set; }
        }
    }
}
