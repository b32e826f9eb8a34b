/*
 * Builds the FX order book tables and, on demand, a volume-weighted view of each side. After a
 * side is updated, PostUpdateProcessingForSide walks that side's sorted default view and refills a
 * separate aggregated table with one row per fixed target volume, each holding the average price
 * to fill that volume. The Aggregate flag then decides whether the final merge into WholeDepth
 * reads the raw per-order Bids and Asks or these aggregated tables; changing the flag clears
 * WholeDepth and merges again. Volumes come from the update's VolumeAlt and are stored as Double,
 * unlike the Decimal volume columns in WholeDepth.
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
    using System.Windows.Forms;
    using global::L2.Business.Pricing.Level2;
    using DevExpress.XtraEditors;

    public class ActiveDepthDataSetFX : ActiveDepthDataSet
    {
        /// <summary>
        /// These aggregated tables are rebuilt from scratch after each update of the matching side.
        /// </summary>
        private DataTable aggBidTable = new DataTable("AggBidTable");
        private DataTable aggAskTable = new DataTable("AggAskTable");
        private bool aggregate = false;
        /// <summary>
        /// Fixed trade sizes, in ascending order, for which an average fill price is computed. Each
        /// side's aggregated table gets exactly one row per entry, ten in all.
        /// </summary>
        private double[] targetVolumeArray = new double[] { 20, 50, 100, 150, 200, 250, 350, 500, 750, 1000 };

        public ActiveDepthDataSetFX()
            : base()
        {
            // Makes string comparisons case-sensitive for any sorting, filtering or Select run on
            // the aggregated tables.
            if (!aggAskTable.CaseSensitive)
                aggAskTable.CaseSensitive = true;

            if (!aggBidTable.CaseSensitive)
                aggBidTable.CaseSensitive = true;
        }

        /// <summary>
        /// set/get the aggregate flag so we aggregate or not in the final output
        /// </summary>
        public bool Aggregate
        {
            get { return aggregate; }
            set 
            {
                // With a live window handle, the change is posted to the host control's UI thread,
                // so the clear, the flag change and the re-merge all run there. BeginInvoke
                // returns at once, so the getter can still return the old value just after a set.
                if (HostControl != null && HostControl.IsHandleCreated)
                {
                    HostControl.BeginInvoke((MethodInvoker)(() =>
                    {
                        // WholeDepth is emptied before the flag changes so that the re-merge
                        // rebuilds every row from the newly chosen source tables instead of mixing
                        // raw and aggregated rows.
                        this.WholeDepth.Clear();
                        aggregate = value;
                        MergeChangesToWholeDataTable();
                    }));
                }
                else
                {
                    WholeDepth.Clear();
                    aggregate= value;
                    MergeChangesToWholeDataTable();
                }


            }
        }

        /// <summary>
        /// Picks the source for the bid half of the final merge: the aggregated rows when Aggregate
        /// is set, and the per-order Bids otherwise. The ask method below mirrors this.
        /// </summary>
        protected override DataTable GetBidTableToUseForFinalMerge()
        {
            if (Aggregate)
            {
                return this.aggBidTable;
            }
            else
            {
                return Bids;
            }
        }

        protected override DataTable GetAskTableToUseForFinalMerge()
        {
            if (Aggregate)
            {
                return this.aggAskTable;
            }
            else
            {
                return Asks;
            }
        }

        protected override void CleanDataStructures()
        {
            // Clears the base structures and both aggregated tables under the same Padlock, so the
            // whole reset happens in one locked step.
            lock(Padlock)
            {
                base.CleanDataStructures();
                aggAskTable.Clear();
                aggBidTable.Clear();
            }  
        }

        protected override void PopulateCols()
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


            // The aggregated tables reuse the Volume, Price, Time and Seqn names but have no
            // QuoteType column and no primary key. OrderID and Highlight only ever receive the
            // placeholder "x" from PostUpdateProcessingForSide.
            aggBidTable.Columns.Add("OrderID", typeof(string));
            aggBidTable.Columns.Add("Volume", typeof(Double));
            aggBidTable.Columns.Add("Price", typeof(Double));
            aggBidTable.Columns.Add("Highlight", typeof(String));
            aggBidTable.Columns.Add("TimeStamp", typeof(DateTime));
            aggBidTable.Columns.Add("Time", typeof(long));
            aggBidTable.Columns.Add("Seqn", typeof(long));
            // Both aggregated sides sort by Volume ascending, so the smallest target size shows
            // first on either side.
            aggBidTable.DefaultView.Sort = "Volume ASC, Time ASC, Seqn ASC";//Bids Vol Ascending by default, Time is a secondary sort after

            aggAskTable.Columns.Add("OrderID", typeof(string));
            aggAskTable.Columns.Add("Volume", typeof(Double));
            aggAskTable.Columns.Add("Price", typeof(Double));
            aggAskTable.Columns.Add("Highlight", typeof(String));
            aggAskTable.Columns.Add("TimeStamp", typeof(DateTime));
            aggAskTable.Columns.Add("Time", typeof(long));
            aggAskTable.Columns.Add("Seqn", typeof(long));
            aggAskTable.DefaultView.Sort = "Volume ASC, Time ASC, Seqn ASC";//Asks Vol Ascending by default, Time is a secondary sort after

        }
             
        protected override void PostUpdateProcessingForSide(DataTable theTable, List<PriceDepthItemUpdate> priceUpdatesForSide)
        {
            // Any table that is not Asks is treated as the bid side.
            DataTable aggTable = (theTable == Asks) ? aggAskTable : aggBidTable;

            // BeginLoadData suspends notifications, index upkeep and constraints while the table
            // is cleared and refilled. EndLoadData restores them, and AcceptChanges leaves every
            // new row in the Unchanged state.
            aggTable.BeginLoadData();
            aggTable.Clear();


            // Time and Seqn stay null on these rows, so the Volume sort alone orders them.
            foreach (var targetVol in targetVolumeArray)
            {
                double price = GetBestPriceForVolumeFromPriceList(targetVol, theTable);

                DataRow newrow = aggTable.NewRow();
                newrow["OrderID"] = "x";
                newrow["Price"] = price;
                newrow["Volume"] = targetVol;
                newrow["Highlight"] = "x";
                newrow["TimeStamp"] = DateTime.Now;
                aggTable.Rows.Add(newrow);
            }

            aggTable.EndLoadData();
            aggTable.AcceptChanges();
        }

        /// <summary>
        /// Returns the volume-weighted average price of filling targetVol, walking the side's
        /// default view from the best price outwards. For example, with asks of 30 at 1.10 and 40
        /// at 1.11 and a target of 50, it takes 30 (turnover 33, 20 left) and then 20 of the next
        /// level (turnover 55.2), giving 55.2/50 = 1.104. An empty view returns 0.
        /// </summary>
        private double GetBestPriceForVolumeFromPriceList(double targetVol, DataTable theTable)
        {
            double volLeft = targetVol;

            int pos = 0;
            double Turnover = 0;

            if (theTable.DefaultView.Count == 0)
                return 0;

            // These casts need the Volume and Price cells to hold Double values, which the FX
            // schema provides; a null cell would throw on unboxing.
            double volume = (double)theTable.DefaultView[pos]["Volume"];
            double price = (double)theTable.DefaultView[pos]["Price"];

            while (volLeft > 0)
            {
                if (volLeft <= volume)
                {
                    Turnover += volLeft * price;
                    volLeft = 0;
                }
                else
                {
                    pos++;
                    Turnover += volume * price;
                    volLeft -= volume;

                    // Reached the end of the list without filling the target. Incomplete depth?
                    if (pos == theTable.Rows.Count)
                    {
                        break;
                    }
                        
                    volume = (double)theTable.DefaultView[pos]["Volume"];
                    price = (double)theTable.DefaultView[pos]["Price"];
                }
            }

            // When depth runs out, volLeft is still positive, so the divisor is only the volume
            // actually filled. With the same two asks and a target of 100, turnover 77.4 over 70
            // gives about 1.1057.
            double VWAP = (Turnover / Math.Abs(targetVol - volLeft));

            return VWAP;
        }

        /// <summary>
        /// FX rows take the item's VolumeAlt as their volume.
        /// </summary>
        protected override void VolumeAssignment(PriceDepthItemUpdate theUpdate, DataRow newRow)
        {
            newRow["Volume"] = theUpdate.Item.VolumeAlt;
        }

        /// <summary>
        /// Returns true only when the volume equals the PriceDepthRow.EmptyRowNumVal value that
        /// marks a blank row.
        /// </summary>
        protected override bool RowIsSetAsBlank(decimal theVol)
        {
            if (theVol != PriceDepthRow.EmptyRowNumVal)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Writes VolumeAlt only when it differs from the stored value, compared as Decimal, so an
        /// unchanged volume leaves the row unmodified.
        /// </summary>
        protected override void UpdateVolume(PriceDepthItemUpdate theUpdate, DataRow row)
        {
            if (Convert.ToDecimal(row["Volume"]) != theUpdate.Item.VolumeAlt)
            {
                row["Volume"] = theUpdate.Item.VolumeAlt;
            }
        }
    }




}
