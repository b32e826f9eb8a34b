/*
 * Defines the column layout for the equity order book: a per-order Asks table and a per-order Bids
 * table, each keyed by order ID and sorted into display order. It also defines the WholeDepth
 * table, which lays a bid and an ask side by side in one row. Only the schema is set here; rows
 * are filled and merged in the base class through these tables.
 */
using System;

namespace L2.CommonControls.Grids
{
    using System.Data;

    public class ActiveDepthDataSetEquity : ActiveDepthDataSet
    {
        public ActiveDepthDataSetEquity() : base()
        {

        }
        /// <summary>
        /// Volumes on both sides are Decimal, matching the Decimal volume columns of WholeDepth.
        /// WholeDepth also gets its own QuoteType column for each side.
        /// </summary>
        protected override void PopulateCols()
        {
            Asks.Columns.Add("OrderID", typeof(string));
            Bids.Columns.Add("OrderID", typeof(string));
            // Making OrderID the key allows at most one row per order on each side. Adding a
            // second row with the same ID, or a row with a null ID, throws instead of creating a
            // duplicate.
            Asks.PrimaryKey = new DataColumn[] { Asks.Columns["OrderID"] };
            Bids.PrimaryKey = new DataColumn[] { Bids.Columns["OrderID"] };
            Asks.Columns.Add("Price", typeof(Double));
            Asks.Columns.Add("Volume", typeof(Decimal));
            Asks.Columns.Add("Highlight", typeof(String));
            Asks.Columns.Add("Time", typeof(long));
            Asks.Columns.Add("Seqn", typeof(long));
            Asks.Columns.Add("QuoteType", typeof(int));
            Bids.Columns.Add("Volume", typeof(Decimal));
            Bids.Columns.Add("Price", typeof(Double));
            Bids.Columns.Add("Highlight", typeof(String));
            Bids.Columns.Add("Time", typeof(long));
            Bids.Columns.Add("Seqn", typeof(long));
            Bids.Columns.Add("QuoteType", typeof(int));
            Asks.Columns.Add("TimeStamp", typeof(DateTime));
            Bids.Columns.Add("TimeStamp", typeof(DateTime));
            // This sort applies to the default view only. Rows at an equal price fall back to Time
            // and then Seqn, so the lower Time at a price level is listed first.
            Asks.DefaultView.Sort = "Price ASC, Time ASC, Seqn ASC";//Asks Price Ascending by default, Time is a secondary sort after
            Bids.DefaultView.Sort = "Price DESC, Time ASC, Seqn ASC";//Bids Price Descending, , Time is a secondary sort after
            WholeDepth.Columns.Add(Common.BID_ORDERID_COL_NAME, typeof(string));
            WholeDepth.Columns.Add(Common.ASK_ORDERID_COL_NAME, typeof(string));
            WholeDepth.Columns.Add(Common.BID_VOL_COL_NAME, typeof(Decimal));
            WholeDepth.Columns.Add(Common.BID_AMEND_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.BID_PRICE_COL_NAME, typeof(Double));
            WholeDepth.Columns.Add(Common.DELETE_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.ASK_PRICE_COL_NAME, typeof(Double));
            WholeDepth.Columns.Add(Common.ASK_AMEND_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.ASK_VOL_COL_NAME, typeof(Decimal));
            WholeDepth.Columns.Add("BidHighlight", typeof(String));
            WholeDepth.Columns.Add("AskHighlight", typeof(String));
            WholeDepth.Columns.Add("BidTimeStamp", typeof(DateTime));
            WholeDepth.Columns.Add("AskTimeStamp", typeof(DateTime));
            WholeDepth.Columns.Add("AskQuoteType", typeof(int));
            WholeDepth.Columns.Add("BidQuoteType", typeof(int));
        }
    }
}
