/*
 * Builds the futures order book tables and keeps a running cumulative volume per row in an extra
 * AggVol column. After the base update of a side, the recursive CalculateAggregateVolume sums
 * Volume over rows whose OrderID is a position number, working down from the last position. The
 * Custom*WholeDataSetAddition overrides then copy each changed AggVol into the bid or ask
 * aggregate column of WholeDepth. New WholeDepth rows start with a placeholder in those columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace L2.CommonControls.Grids
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class ActiveDepthDataSetFutures : ActiveDepthDataSet
    {
        /// <summary>
        /// The schemas are built in this constructor, after the base constructor has run, rather
        /// than in a PopulateCols override.
        /// </summary>
        public ActiveDepthDataSetFutures() : base()
        {
            Asks.Columns.Add("OrderID", typeof(string));
            Bids.Columns.Add("OrderID", typeof(string));
            Asks.PrimaryKey = new DataColumn[] { Asks.Columns["OrderID"] };
            Bids.PrimaryKey = new DataColumn[] { Bids.Columns["OrderID"] };
            Asks.Columns.Add("Price", typeof(Double));
            Asks.Columns.Add("Volume", typeof(Double));
            Asks.Columns.Add("Highlight", typeof(String));
            Asks.Columns.Add("Time", typeof(long));
            Asks.Columns.Add("Seqn", typeof(long));
            Asks.Columns.Add("QuoteType", typeof(int));

            Bids.Columns.Add("Volume", typeof(Double));
            Bids.Columns.Add("Price", typeof(Double));
            Bids.Columns.Add("Highlight", typeof(String));
            Bids.Columns.Add("Time", typeof(long));
            Bids.Columns.Add("Seqn", typeof(long));
            Bids.Columns.Add("QuoteType", typeof(int));
            Asks.Columns.Add("TimeStamp", typeof(DateTime));
            Bids.Columns.Add("TimeStamp", typeof(DateTime));

            // AggVol holds the cumulative volume written by CalculateAggregateVolume; WholeDepth
            // stores that value as a string.
            Asks.Columns.Add("AggVol", typeof(Double));
            Bids.Columns.Add("AggVol", typeof(Double));

            Asks.DefaultView.Sort = "Price ASC, Time ASC, Seqn ASC";//Asks Price Ascending by default, Time is a secondary sort after
            Bids.DefaultView.Sort = "Price DESC, Time ASC, Seqn ASC";//Bids Price Descending, , Time is a secondary sort after

            WholeDepth.Columns.Add(Common.BID_ORDERID_COL_NAME, typeof(string));
            WholeDepth.Columns.Add(Common.ASK_ORDERID_COL_NAME, typeof(string));
            WholeDepth.Columns.Add(Common.BID_AGGVOL_COL_NAME, typeof(string));
            WholeDepth.Columns.Add(Common.BID_VOL_COL_NAME, typeof(Decimal));
            WholeDepth.Columns.Add(Common.BID_AMEND_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.BID_PRICE_COL_NAME, typeof(Double));
            WholeDepth.Columns.Add(Common.DELETE_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.ASK_PRICE_COL_NAME, typeof(Double));
            WholeDepth.Columns.Add(Common.ASK_AMEND_COL_NAME, typeof(int));
            WholeDepth.Columns.Add(Common.ASK_VOL_COL_NAME, typeof(Decimal));
            WholeDepth.Columns.Add(Common.ASK_AGGVOL_COL_NAME, typeof(string));
            WholeDepth.Columns.Add("BidHighlight", typeof(String));
            WholeDepth.Columns.Add("AskHighlight", typeof(String));
            WholeDepth.Columns.Add("BidTimeStamp", typeof(DateTime));
            WholeDepth.Columns.Add("AskTimeStamp", typeof(DateTime));



        }

        /// <summary>
        /// Compares the two values as strings, so a null cell and a double can be compared without
        /// a cast. It copies the value and returns true only when it changed, and returns false
        /// when WholeDepth already shows it.
        /// </summary>
        protected override bool CustomBidWholeDataSetAddition(DataRowView theBidRow, DataRow theWholeRow)
        {
           if (theBidRow["AggVol"].ToString() != theWholeRow[Common.BID_AGGVOL_COL_NAME].ToString())
            {
                theWholeRow[Common.BID_AGGVOL_COL_NAME] = theBidRow["AggVol"];
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Puts the placeholder "x" in both aggregate columns of a new whole row. Any real AggVol
        /// then differs from it and is copied in by the Custom*WholeDataSetAddition overrides.
        /// </summary>
        protected override void AddSpecialisedCols(DataRow newRow)
        {
            newRow[Common.ASK_AGGVOL_COL_NAME] = "x";
            newRow[Common.BID_AGGVOL_COL_NAME] = "x";

        }

        protected override bool CustomAskWholeDataSetAddition(DataRowView theAskRow, DataRow theWholeRow)
        {
            if (theAskRow["AggVol"].ToString() != theWholeRow[Common.ASK_AGGVOL_COL_NAME].ToString())
            {
                theWholeRow[Common.ASK_AGGVOL_COL_NAME] = theAskRow["AggVol"];
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the cumulative volume of the row whose OrderID is the text of position, plus all
        /// rows for lower positions, and stores that sum in the row's AggVol. For example, with
        /// rows "0" vol 5, "1" vol 3 and "2" vol 4, position 2 gives 4+(3+5)=12 and sets AggVol to
        /// 5, 8 and 12. Recursion stops at -1 or at the first position with no matching row, which
        /// adds 0.
        /// </summary>
        private double CalculateAggregateVolume(DataTable theTable, int position)
        {
            double vol = 0;
            if (position > -1)
            {
                 DataRow[] rows = theTable.Select("OrderID = '" + Convert.ToString(position) + "'");

                if (rows.Length > 0)
                {
                    var calcVal = (double)rows[0]["Volume"] + CalculateAggregateVolume(theTable, position - 1);
                    // TimeStamp is refreshed only when a previous numeric AggVol differs from the
                    // new sum; a first-time value leaves TimeStamp as it was.
                    if (rows[0]["AggVol"] is Double)
                    {
                        if (((double)rows[0]["AggVol"]) != calcVal)
                        {
                            rows[0]["TimeStamp"] = DateTime.Now ;
                        }

                    }
                    rows[0]["AggVol"] = vol = calcVal;
                }

            }
            return vol;
        }

        protected override void PostUpdateProcessingForSide(DataTable theTable, List<L2.Business.Pricing.Level2.PriceDepthItemUpdate> priceUpdatesForSide)
        {
            

            // Runs the base processing first so that Volume values are current before the sums are
            // rebuilt.
            base.PostUpdateProcessingForSide(theTable, priceUpdatesForSide);
            if (theTable.Rows.Count > 0)
            {
                
                // Starts at position Rows.Count - 1, so only OrderIDs "0" up to that number take
                // part. The recursion goes one level deeper for each position found.
                int position = theTable.Rows.Count - 1;
                CalculateAggregateVolume(theTable, position);
            }
        }
    }
}
