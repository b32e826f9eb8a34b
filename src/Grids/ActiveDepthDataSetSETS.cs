using System;
using System.Collections.Generic;
using System.Data;
using L2.Business.Pricing.Level2;
using L2.Business.TradeBook;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary.Logger;
using Common = L2.CommonControls.Grids.Common;
using System.Windows.Forms;
namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Order book model that can collapse consecutive non-own orders at the same price into one
    /// line with a count and summed volume, while own orders stay on their own lines.
    /// </summary>
    public class ActiveDepthDataSetSETS : ActiveDepthDataSet
    {
        #region Constructors

        public ActiveDepthDataSetSETS()
        {
            // Case-sensitive tables so string matches in Select filters on these tables compare
            // text exactly.
            if (_aggAskTable.CaseSensitive != true) _aggAskTable.CaseSensitive = true;
            if (_aggBidTable.CaseSensitive != true) _aggBidTable.CaseSensitive = true;
        }

        #endregion

        #region Fields

        private readonly DataTable _aggAskTable = new DataTable("AggAskTable");
        private readonly DataTable _aggBidTable = new DataTable("AggBidTable");
        /// <summary>
        /// Used as sets: only the keys matter, the values are always zero. Each holds the price
        /// levels touched since the last filter pass.
        /// </summary>
        private readonly Dictionary<double, double> _askInterestingPrices = new Dictionary<double, double>();
        private readonly Dictionary<double, double> _bidInterestingPrices = new Dictionary<double, double>();
        private bool _aggregate = true;

        #endregion

        /// <summary>
        /// Setting this only takes effect on the host control's UI thread, and is dropped silently
        /// when there is no host or its handle is not yet created.
        /// </summary>
        public bool Aggregate
        {
            get
            {
                return _aggregate;
            }
            set
            {
                if (HostControl != null)
                {
                    if (HostControl.IsHandleCreated)
                    {
                        HostControl.BeginInvoke(
                            new MethodInvoker(
                                () =>
                                {
                                    // The whole table is cleared before the flag flips so the
                                    // merge rebuilds every line from the newly chosen source
                                    // tables.
                                    WholeDepth.Clear();
                                    _aggregate = value;
                                    MergeChangesToWholeDataTable();   
                                }
                                )
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Marks the row as own order by scanning the base order list; the highlight is "R" for
        /// asks and "B" for bids.
        /// </summary>
        private bool CheckViewForOwnOrder(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow newRow)
        {
            // Loop through the base order list for OrderId that matches the update.
            foreach (L2.Business.BaseOrder order in SafeBaseOrderList())
            {
                if (order.OrderId == theUpdate.Item.OrderId)
                {
                    newRow["Highlight"] = theTable == Asks ? "R" : "B";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same check via a view lookup on OrderId; a null view means never an own order.
        /// </summary>
        private bool CheckViewForOwnOrder(DataView theView, DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow newRow)
        {
            //find own orders for highlight while we are at it...
            bool ownOrder = false;
            if (theView != null)
            {
                DataRowView[] foundRows = theView.FindRows(theUpdate.Item.OrderId);
                if (foundRows.Length != 0)
                {
                    newRow["Highlight"] = theTable == Asks ? "R" : "B";
                    ownOrder = true;
                }
            }
            return ownOrder;
        }

        /// <summary>
        /// Rebuilds the aggregate rows only for the price levels touched since the last pass, then
        /// empties the set of touched prices.
        /// </summary>
        private static void DoFilter(Dictionary<double, double> interestingPrices, DataTable depthTable, DataTable aggTable)
        {
            aggTable.BeginLoadData();

            //Use a set delete and reinsert (and reorder) for each interesting price level, this is much faster than checking to see if a row already exists in the right place
            // Iterate through our table of interesting prices.
            foreach (double price in interestingPrices.Keys)
            {
                //Look for row with matching price
                string priceMatch = $"Price = '{price}'";
                // The price is matched through its string form, so a level is found only when the
                // double formats and parses back to the same value.
                DataRow[] priceRowsDepth = depthTable.Select(priceMatch, "Time ASC, Seqn ASC");
                DataRow[] priceRowsAgg = aggTable.Select(priceMatch);

                // Remove any rows from our aggregate table with this matching price.
                foreach (DataRow rowAgg in priceRowsAgg)
                {
                    // All rows at this price are dropped and rebuilt, which keeps the order within
                    // the level right without locating rows one by one.
                    aggTable.Rows.Remove(rowAgg);
                }

                //arrgg is keyed off two things, all own order rows are unique (same logic from before) as is every new price level, so this code now becomes...
                // iterate through our depth rows for this price.
                for (int curRow = 0, priceRowsDepthLength = priceRowsDepth.Length; curRow < priceRowsDepthLength;)
                {
                    // Load this row from our depth table.
                    DataRow rowFromDepthForAgg = priceRowsDepth[curRow];
                    // Own orders and rows whose Agg is not a number are copied one-to-one; only
                    // runs of plain numeric rows collapse into one line.
                    DataRow thisAggregate;

                    // If highlight (Own order) is not empty
                    if (!string.IsNullOrEmpty((string)rowFromDepthForAgg["Highlight"]))
                    {
                        // Create a new row
                        thisAggregate = aggTable.NewRow();
                        // Set the column values.
                        thisAggregate["OrderID"] = rowFromDepthForAgg["OrderID"];
                        thisAggregate["Price"] = rowFromDepthForAgg["Price"];
                        thisAggregate["Volume"] = rowFromDepthForAgg["Volume"];
                        thisAggregate["Agg"] = rowFromDepthForAgg["Agg"];
                        thisAggregate["TimeStamp"] = DateTime.Now;
                        thisAggregate["Highlight"] = rowFromDepthForAgg["Highlight"];
                        // AggConstant records the row's position within its price level.
                        thisAggregate["AggConstant"] = curRow;
                        thisAggregate["Time"] = rowFromDepthForAgg["Time"];
                        thisAggregate["Seqn"] = rowFromDepthForAgg["Seqn"];
                        // Add the row to our agg table.
                        aggTable.Rows.Add(thisAggregate);
                        curRow++;
                        continue;
                    }

                    // If the value of Column Agg for this row in our depth table is not numeric
                    if (!long.TryParse(((string)rowFromDepthForAgg["Agg"]), out long count))
                    {
                        // Create a new row
                        thisAggregate = aggTable.NewRow();
                        // Set the column values.
                        thisAggregate["OrderID"] = rowFromDepthForAgg["OrderID"];
                        thisAggregate["Price"] = rowFromDepthForAgg["Price"];
                        thisAggregate["Volume"] = rowFromDepthForAgg["Volume"];
                        thisAggregate["Agg"] = rowFromDepthForAgg["Agg"];
                        thisAggregate["TimeStamp"] = DateTime.Now;
                        thisAggregate["Highlight"] = rowFromDepthForAgg["Highlight"];
                        thisAggregate["AggConstant"] = curRow;
                        thisAggregate["Time"] = rowFromDepthForAgg["Time"];
                        thisAggregate["Seqn"] = rowFromDepthForAgg["Seqn"];
                        // Add the row to our agg table.
                        aggTable.Rows.Add(thisAggregate);
                        curRow++;
                        continue;
                    }

                    // If our row is "Numeric"

                    // Create a new row.
                    thisAggregate = aggTable.NewRow();
                    // The count starts at this row. For example, three plain rows of volume 100,
                    // 200 and 50 in a row give Agg "3" and Volume 350.
                    long agg = 1;
                    // Set the column values.
                    thisAggregate["OrderID"] = "";
                    thisAggregate["Price"] = rowFromDepthForAgg["Price"];
                    thisAggregate["Volume"] = rowFromDepthForAgg["Volume"];
                    // Volume is aggregated as we add each row to this one.
                    thisAggregate["Agg"] = Convert.ToString(agg);
                    thisAggregate["TimeStamp"] = DateTime.Now;
                    thisAggregate["Highlight"] = "";
                    thisAggregate["AggConstant"] = curRow;
                    thisAggregate["Time"] = rowFromDepthForAgg["Time"];
                    thisAggregate["Seqn"] = rowFromDepthForAgg["Seqn"];

                    // Iterate through each of the rows which match this price level in our depth table
                    curRow++;
                    // The run stops at the first own order or non-numeric Agg, and that row starts
                    // the next line, so a level can show several aggregate lines split by own
                    // orders.
                    if (curRow < priceRowsDepthLength)
                    {
                        rowFromDepthForAgg = priceRowsDepth[curRow];
                        // While the row in our depth has no highlight, and is numeric and we have not reached the last row in our depth table.
                        while (curRow < priceRowsDepthLength && string.IsNullOrEmpty((string)rowFromDepthForAgg["Highlight"]) && long.TryParse(((string)rowFromDepthForAgg["Agg"]), out count))
                        {
                            // Add one to our counter
                            agg++;
                            // Aggregate the volume
                            thisAggregate["Volume"] = (double)thisAggregate["Volume"] + (double)rowFromDepthForAgg["Volume"];
                            // Agg number set
                            thisAggregate["Agg"] = Convert.ToString(agg);
                            curRow++;
                            if (curRow < priceRowsDepthLength)
                            {
                                rowFromDepthForAgg = priceRowsDepth[curRow];
                            }
                        }
                    }

                    // Add the new aggregated row to our agg table.
                    aggTable.Rows.Add(thisAggregate);
                }
            }
            // Load of rows from depth done
            aggTable.EndLoadData();
            // Accepting changes clears row states so the next merge does not see these rebuilt
            // rows as pending edits.
            aggTable.AcceptChanges();

            // We have done with our interesting prices, clean them out.
            interestingPrices.Clear();
        }

        protected override void PopulateCols()
        {
            Asks.Columns.Add("OrderID", typeof(string));
            Bids.Columns.Add("OrderID", typeof(string));
            // OrderID is the key, so each order id appears at most once per side.
            Asks.PrimaryKey = new[] { Asks.Columns["OrderID"] };
            Bids.PrimaryKey = new[] { Bids.Columns["OrderID"] };
            Asks.Columns.Add("Price", typeof(double));
            Asks.Columns.Add("Volume", typeof(double));
            Asks.Columns.Add("Agg", typeof(string));
            Asks.Columns.Add("Highlight", typeof(String));
            // Time and Seqn break ties within a price, so earlier orders sort first.
            Asks.Columns.Add("Time", typeof(long)); //for behaviour on sets
            Asks.Columns.Add("Seqn", typeof(long));
            Asks.Columns.Add("QuoteType", typeof (int));

            Bids.Columns.Add("Agg", typeof(string));
            Bids.Columns.Add("Volume", typeof(double));
            Bids.Columns.Add("Price", typeof(double));
            Bids.Columns.Add("Highlight", typeof(String));
            Bids.Columns.Add("Time", typeof(long));
            Bids.Columns.Add("Seqn", typeof(long));
            Bids.Columns.Add("QuoteType", typeof(int));
            // Each row is timestamped whenever its line is rebuilt.
            Asks.Columns.Add("TimeStamp", typeof(DateTime)); //stop us from sorting the table again every frame
            Bids.Columns.Add("TimeStamp", typeof(DateTime)); //stop us from sorting the table again every frame
            //Ask DefaultView.Sort = Price Asc
            Asks.DefaultView.Sort = "Price ASC, Time ASC, Seqn ASC";
            //Bids DefaultView.Sort = Price Desc
            Bids.DefaultView.Sort = "Price DESC, Time ASC, Seqn ASC";


            //WholeDepth DataTable - The final aggregated table
            WholeDepth.Columns.Add(Common.BID_ORDERID_COL_NAME, typeof(String));
            WholeDepth.Columns.Add(Common.ASK_ORDERID_COL_NAME, typeof(String));
            WholeDepth.Columns.Add(Common.BID_AGGVOL_COL_NAME, typeof(string));
            WholeDepth.Columns.Add(Common.BID_VOL_COL_NAME, typeof(decimal));
            WholeDepth.Columns.Add(Common.BID_AMEND_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.BID_PRICE_COL_NAME, typeof(double));
            WholeDepth.Columns.Add(Common.DELETE_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.ASK_PRICE_COL_NAME, typeof(double));
            WholeDepth.Columns.Add(Common.ASK_AMEND_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.ASK_VOL_COL_NAME, typeof(decimal));
            WholeDepth.Columns.Add(Common.ASK_AGGVOL_COL_NAME, typeof(string));
            WholeDepth.Columns.Add("BidHighlight", typeof(string));
            WholeDepth.Columns.Add("AskHighlight", typeof(string));
            WholeDepth.Columns.Add("BidTimeStamp", typeof(DateTime));
            WholeDepth.Columns.Add("AskTimeStamp", typeof(DateTime));
            WholeDepth.Columns.Add("AskQuoteType", typeof(int));
            WholeDepth.Columns.Add("BidQuoteType", typeof(int));

            _aggBidTable.Columns.Add("OrderID", typeof(String));
            _aggBidTable.Columns.Add("Agg", typeof(string));
            _aggBidTable.Columns.Add("Volume", typeof(double));
            _aggBidTable.Columns.Add("Price", typeof(double));
            _aggBidTable.Columns.Add("Highlight", typeof(String));
            _aggBidTable.Columns.Add("TimeStamp", typeof(DateTime));
            // Records the row's position within its price level.
            _aggBidTable.Columns.Add("AggConstant", typeof(long)); //force the sort
            _aggBidTable.Columns.Add("Time", typeof(long)); //for behaviour on sets
            _aggBidTable.Columns.Add("Seqn", typeof(long));
            _aggBidTable.Columns.Add("QuoteType", typeof(int));
            _aggBidTable.DefaultView.Sort = "Price DESC, Time ASC, Seqn ASC";

            _aggAskTable.Columns.Add("OrderID", typeof(String));
            _aggAskTable.Columns.Add("Agg", typeof(string));
            _aggAskTable.Columns.Add("Volume", typeof(double));
            _aggAskTable.Columns.Add("Price", typeof(double));
            _aggAskTable.Columns.Add("Highlight", typeof(String));
            _aggAskTable.Columns.Add("TimeStamp", typeof(DateTime));
            _aggAskTable.Columns.Add("AggConstant", typeof(long));
            _aggAskTable.Columns.Add("Time", typeof(long)); //for behaviour on sets
            _aggAskTable.Columns.Add("Seqn", typeof(long));
            _aggAskTable.Columns.Add("QuoteType", typeof(int));
            _aggAskTable.DefaultView.Sort = "Price ASC, Time ASC, Seqn ASC";
        }

        protected override bool CustomBidWholeDataSetAddition(DataRowView theBidRow, DataRow theWholeRow)
        {
            //Aggregate count change
            if (!Equals(theBidRow["Agg"], theWholeRow[Common.BID_AGGVOL_COL_NAME]))
            {
                theWholeRow[Common.BID_AGGVOL_COL_NAME] = theBidRow["Agg"];
                return true;
            }

            return false;
        }

        protected override void AddSpecialisedCols(DataRow newRow)
        {
            // "x" fills the count cells of a new whole-depth row before any value is merged in.
            newRow[Common.ASK_AGGVOL_COL_NAME] = "x";
            newRow[Common.BID_AGGVOL_COL_NAME] = "x";
        }

        protected override bool CustomAskWholeDataSetAddition(DataRowView theAskRow, DataRow theWholeRow)
        {
            //Aggregate count change
            if (!Equals(theAskRow["Agg"], theWholeRow[Common.ASK_AGGVOL_COL_NAME]))
            {
                theWholeRow[Common.ASK_AGGVOL_COL_NAME] = theAskRow["Agg"];
                return true;
            }

            return false;
        }

        protected override void CleanDataStructures()
        {
            // The base tables and the aggregate state are cleared under the same lock so a filter
            // pass never sees half-cleared data.
            lock (Padlock)
            {
                base.CleanDataStructures();
                _aggAskTable.Clear();
                _aggBidTable.Clear();
                _askInterestingPrices.Clear();
                _bidInterestingPrices.Clear();
            }
        }

        /// <summary>
        /// Intentionally empty.
        /// </summary>
        protected override void SetupDataView(string filterForTradeBook) { }

        protected override void CustomCreate(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow newRow)
        {
            CheckForMO(theTable, newRow);
            CheckViewForOwnOrder(theTable, theUpdate, newRow);
            // A MarketMaker value, when present, is put in Agg; since it is not numeric, that
            // order is never merged with others.
            newRow["Agg"] = string.IsNullOrEmpty(theUpdate.Item.MarketMaker) ? "1" : theUpdate.Item.MarketMaker;
            if (theTable == Bids)
            {
                // Each create, update, delete or status change records the row's price so the next
                // filter pass rebuilds that level.
                if (!_bidInterestingPrices.ContainsKey((double)newRow["Price"]))
                {
                    _bidInterestingPrices.Add((double)newRow["Price"], 0);
                }
            }
            else
            {
                if (!_askInterestingPrices.ContainsKey((double)newRow["Price"]))
                {
                    _askInterestingPrices.Add((double)newRow["Price"], 0);
                }
            }
        }

        protected override DataTable GetBidTableToUseForFinalMerge()
        {
            if (Aggregate)
            {
                return _aggBidTable;
            }
            return Bids;
        }

        protected override DataTable GetAskTableToUseForFinalMerge()
        {
            if (Aggregate)
            {
                return _aggAskTable;
            }
            return Asks;
        }

        protected override void DoFilter()
        {
            DoFilter(_askInterestingPrices, Asks, _aggAskTable);
            DoFilter(_bidInterestingPrices, Bids, _aggBidTable);
        }

        /// <summary>
        /// The price before the update is recorded so the level the order leaves is rebuilt too, in
        /// case the price changes.
        /// </summary>
        protected override void CustomBeforeUpdate(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow updateRow)
        {
            if (theTable == Bids)
            {
                if (!_bidInterestingPrices.ContainsKey((double)updateRow["Price"]))
                {
                    _bidInterestingPrices.Add((double)updateRow["Price"], 0);
                }
            }
            else
            {
                if (!_askInterestingPrices.ContainsKey((double)updateRow["Price"]))
                {
                    _askInterestingPrices.Add((double)updateRow["Price"], 0);
                }
            }
        }

        protected override void CustomUpdate(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow updateRow)
        {
            //look for High Impact Orders
            CheckForMO(theTable, updateRow);

            if (theTable == Bids)
            {
                if (!_bidInterestingPrices.ContainsKey((double)updateRow["Price"]))
                {
                    _bidInterestingPrices.Add((double)updateRow["Price"], 0);
                }
            }
            else
            {
                if (!_askInterestingPrices.ContainsKey((double)updateRow["Price"]))
                {
                    _askInterestingPrices.Add((double)updateRow["Price"], 0);
                }
            }
        }

        protected override void CustomDelete(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow updateRow)
        {
            if (theTable == Bids)
            {
                if (!_bidInterestingPrices.ContainsKey((double)updateRow["Price"]))
                {
                    _bidInterestingPrices.Add((double)updateRow["Price"], 0);
                }
            }
            else
            {
                if (!_askInterestingPrices.ContainsKey((double)updateRow["Price"]))
                {
                    _askInterestingPrices.Add((double)updateRow["Price"], 0);
                }
            }
        }

        protected override void ProcessTradeBookOrder(DataView theView, int index)
        {
            // Declare and set to empty the Order ID string
            string orderID = "";

            // Load our row from the data view.
            DataRowView dataRowView = theView[index];

            // Both branches read the same column, so the order id comes from the same field for
            // child orders and other orders.
            if (theView.Table is TradeBookDataSet.ChildOrdersDataTable)
            {
                string cell = dataRowView["inv_Iceberg_Public"] as string;
                if (cell != null)
                {
                    orderID = cell;
                }
            }
            else
            {
                string cell = dataRowView["inv_Iceberg_Public"] as string;
                if (cell != null)
                {
                    orderID = cell;
                }

            }


            string buyOrSell;
            string status;

            try
            {
                // Any non-string cell (for example DBNull) skips the row instead of throwing
                // later.
                if ((dataRowView["v_Buy_Sell"] is string) &&
                (dataRowView["v_Status"] is string) &&
                (dataRowView["v_Price"] is string) &&
                (dataRowView["v_Size"] is string))
                {
                    // This can throw exceptions (sometimes).
                    buyOrSell = (string)dataRowView["v_Buy_Sell"];
                    status = (string)dataRowView["v_Status"];
                    
                }
                else
                {
                    return;
                }
            }
            catch (RowNotInTableException)
            {
                // Better to catch Ex rather than on every cell load, do the loads and then ignore the row on Ex.
                if (Logger.IsDebugEnabled())
                {
                    Logger.Log(LogLevel.Debug, "ActiveDepthDataSetSETS::ProcessTradeBookOrder - RowNotInTableException");
                }

                return;
            }
            catch (InvalidCastException)
            {
                if (Logger.IsDebugEnabled())
                {
                    Logger.Log(LogLevel.Debug, "ActiveDepthDataSetSETS::ProcessTradeBookOrder - InvalidCastException");
                }
                return;
            }
            catch (Exception ex)
            {
                if (Logger.IsDebugEnabled())
                {
                    Logger.Log(LogLevel.Debug, "ActiveDepthDataSetSETS::ProcessTradeBookOrder - General Exception " + ex.Message);
                }

                return;
                // Ignore the exception, ignore the row.
            }

            // Quotes are doubled so an id containing an apostrophe does not break the Select
            // expression.
            string filterString = "OrderID = '" + orderID.Replace("'", "''") + "'";
            DataTable sideTable;
            // Any side other than exactly "SELL" is treated as a buy.
            if (string.Compare(buyOrSell, "SELL") == 0)
            {
                //THIS IS A SELL
                sideTable = Asks;
            }
            else
            {
                //we are a buy
                sideTable = Bids;
            }

            //see if we have an order of this id...
            bool filter = false;
            // The lock covers both the highlight edits and the filter pass so the aggregate tables
            // are rebuilt from a consistent state.
            lock (Padlock)
            {
                DataRow[] foundRows = sideTable.Select(filterString);
                if (foundRows.Length != 0)
                {
                    sideTable.BeginLoadData();
                    //yes we do, change the status to partially filled
                    foreach (DataRow foundRow in foundRows)
                    {
                        //don't do anything if it won't change the line's displayed state, this could happen
                        //quite a lot and slow things down
                        if (status == "PARTIAL FILL" || status == "WORKING")
                        {
                            //need to make sure my order is highlighted (will happen if it has been changed)
                            if (string.Compare((string)foundRow["Highlight"], sideTable == Asks ? "R" : "B") != 0)
                            {
                                // Rows are edited only when the highlight actually changes, so no
                                // rebuild or merge happens when nothing changes.
                                filter = true;
                                foundRow.BeginEdit();
                                foundRow["Highlight"] = sideTable == Asks ? "R" : "B";
                                foundRow.EndEdit();
                            }
                        }
                        else
                        {
                            //order is either denied, cancelled, pending etc. and if it is coloured in our grid we should un-colour it
                            if (!string.IsNullOrEmpty((string)foundRow["Highlight"]))
                            {
                                filter = true;
                                foundRow.BeginEdit();
                                foundRow["Highlight"] = "";
                                foundRow.EndEdit();
                            }
                        }

                        //throw in our columns data to the appropriate table so we can filter it later
                        if (sideTable == Asks)
                        {
                            if (!_askInterestingPrices.ContainsKey((double)foundRow["Price"]))
                            {
                                _askInterestingPrices.Add((double)foundRow["Price"], 0);
                            }
                        }
                        else
                        {
                            if (!_bidInterestingPrices.ContainsKey((double)foundRow["Price"]))
                            {
                                _bidInterestingPrices.Add((double)foundRow["Price"], 0);
                            }
                        }
                    }

                    sideTable.EndLoadData();
                    sideTable.AcceptChanges(); //this flushes our entire row state flags and great for performance and avoiding repetitive refreshes
                }
                if (filter)
                {
                    DoFilter();
                }
            }

            //should only ever do this once due to threading but run it outside the lock for performance
            if (filter)
            {
                // The merge runs outside the lock to keep the lock short.
                DoMergeChanges();
            }
        }
    }
}
