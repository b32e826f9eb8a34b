using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.Level2;
using L2.Business.TradeBook;
using L2.Business.TradeBook.DataModel;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// The depth engine: keeps one instrument's level-two book in a bid and an ask table (one row
    /// per order, the user's own working orders highlighted) and merges both sides into
    /// WholeDepth, one line per level with the bid and the ask side by side, for the depth grids.
    /// A line with no order on one side is empty there.
    /// Subclasses give the columns (PopulateCols) and the hooks below.
    /// </summary>
    public class ActiveDepthDataSet : IDisposable
    {
        #region Fields

        protected readonly object Padlock = new object();
        private PriceHandlerL2 _priceHandler;
        private string _symbol;
        private long _seqn;

        #endregion

        #region Constructors

        public ActiveDepthDataSet()
        {
            PopulateCols();
        }

        #endregion

        #region Properties

        public DataTable Asks { get; } = new DataTable("Asks");

        public DataTable Bids { get; } = new DataTable("Bids");

        /// <summary>
        /// The merged table the grids show; it is changed on the host control's thread once the
        /// host has a handle.
        /// </summary>
        public DataTable WholeDepth { get; } = new DataTable("WholeDepth");

        public Control HostControl { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Empties the book and subscribes to the level-two feed of the instrument (null: none).
        /// </summary>
        public void Subscribe(InstrumentDefinitionClass instrument)
        {
            Unsubscribe();
            CleanDataStructures();
            _symbol = instrument == null ? null : instrument.Symbol;
            if (_symbol == null) return;
            SetupDataView(_symbol);
            _priceHandler = new PriceHandlerL2(L2PriceUpdateCallback);
            _priceHandler.AddInterest(instrument.Symbol, instrument.SymbolSfx);
        }

        public void Dispose()
        {
            Unsubscribe();
        }

        #endregion

        #region Merge

        /// <summary>
        /// Runs the merge on the host control's thread when called from another one.
        /// </summary>
        protected void DoMergeChanges()
        {
            if (HostControl != null && HostControl.IsHandleCreated && HostControl.InvokeRequired)
            {
                HostControl.BeginInvoke(new MethodInvoker(MergeChangesToWholeDataTable));
            }
            else
            {
                MergeChangesToWholeDataTable();
            }
        }

        /// <summary>
        /// Line i of WholeDepth takes the i-th bid and the i-th ask of the sorted sides; a side's
        /// time stamp is renewed when its part of the line changes, so the grid flashes it.
        /// </summary>
        protected void MergeChangesToWholeDataTable()
        {
            lock (Padlock)
            {
                DataView bids = GetBidTableToUseForFinalMerge().DefaultView;
                DataView asks = GetAskTableToUseForFinalMerge().DefaultView;
                int lines = Math.Max(bids.Count, asks.Count);
                while (WholeDepth.Rows.Count > lines)
                {
                    WholeDepth.Rows.RemoveAt(WholeDepth.Rows.Count - 1);
                }
                for (int i = 0; i < lines; i++)
                {
                    DataRow line;
                    if (i < WholeDepth.Rows.Count)
                    {
                        line = WholeDepth.Rows[i];
                    }
                    else
                    {
                        line = WholeDepth.NewRow();
                        AddSpecialisedCols(line);
                        WholeDepth.Rows.Add(line);
                    }
                    bool bidChanged = MergeSide(i < bids.Count ? bids[i] : null, line, "Bid", Common.BID_ORDERID_COL_NAME, Common.BID_PRICE_COL_NAME, Common.BID_VOL_COL_NAME);
                    if (i < bids.Count && CustomBidWholeDataSetAddition(bids[i], line)) bidChanged = true;
                    if (bidChanged) line["BidTimeStamp"] = DateTime.Now;
                    bool askChanged = MergeSide(i < asks.Count ? asks[i] : null, line, "Ask", Common.ASK_ORDERID_COL_NAME, Common.ASK_PRICE_COL_NAME, Common.ASK_VOL_COL_NAME);
                    if (i < asks.Count && CustomAskWholeDataSetAddition(asks[i], line)) askChanged = true;
                    if (askChanged) line["AskTimeStamp"] = DateTime.Now;
                }
                WholeDepth.AcceptChanges();
            }
        }

        /// <summary>
        /// Copies one side's order (or the blank-row values when there is none) into the line;
        /// true when a value changed.
        /// </summary>
        private static bool MergeSide(DataRowView order, DataRow line, string side, string idCol, string priceCol, string volCol)
        {
            bool changed = false;
            changed |= SetIfChanged(line, idCol, order == null ? DBNull.Value : order["OrderID"]);
            changed |= SetIfChanged(line, priceCol, order == null ? DBNull.Value : order["Price"]);
            changed |= SetIfChanged(line, volCol, order == null ? DBNull.Value : order["Volume"]);
            changed |= SetIfChanged(line, side + "Highlight", order == null ? "" : order["Highlight"]);
            if (line.Table.Columns.Contains(side + "QuoteType") && order != null && order.Row.Table.Columns.Contains("QuoteType"))
            {
                SetIfChanged(line, side + "QuoteType", order["QuoteType"]);
            }
            return changed;
        }

        private static bool SetIfChanged(DataRow line, string column, object value)
        {
            if (Equals(line[column], value) || (line[column] != DBNull.Value && value != DBNull.Value && Convert.ToString(line[column]) == Convert.ToString(value))) return false;
            line[column] = value;
            return true;
        }

        #endregion

        #region Feed

        private void Unsubscribe()
        {
            if (_priceHandler != null)
            {
                _priceHandler.Dispose();
                _priceHandler = null;
            }
        }

        private void L2PriceUpdateCallback(List<PriceUpdateL2> prices)
        {
            foreach (PriceUpdateL2 price in prices)
            {
                if (price.Symbol != _symbol) continue;
                lock (Padlock)
                {
                    UpdateSide(Bids, price.Bids);
                    UpdateSide(Asks, price.Asks);
                    DoFilter();
                }
                DoMergeChanges();
            }
        }

        private void UpdateSide(DataTable theTable, List<PriceDepthItemUpdate> updates)
        {
            if (updates.Count == 0) return;
            foreach (PriceDepthItemUpdate update in updates)
            {
                DataRow row = theTable.Rows.Find(update.Item.OrderId);
                if (update.Action == PriceDepthItemUpdateAction.Delete)
                {
                    if (row == null) continue;
                    CustomDelete(theTable, update, row);
                    theTable.Rows.Remove(row);
                }
                else if (row == null)
                {
                    DataRow newRow = theTable.NewRow();
                    newRow["OrderID"] = update.Item.OrderId;
                    newRow["Price"] = update.Item.Price;
                    VolumeAssignment(update, newRow);
                    newRow["Highlight"] = "";
                    newRow["Time"] = DateTime.Now.Ticks;
                    newRow["Seqn"] = ++_seqn;
                    newRow["TimeStamp"] = DateTime.Now;
                    if (!RowIsSetAsBlank(update.Item.Volume)) CustomCreate(theTable, update, newRow);
                    theTable.Rows.Add(newRow);
                }
                else
                {
                    CustomBeforeUpdate(theTable, update, row);
                    row["Price"] = update.Item.Price;
                    UpdateVolume(update, row);
                    row["TimeStamp"] = DateTime.Now;
                    if (!RowIsSetAsBlank(update.Item.Volume)) CustomUpdate(theTable, update, row);
                }
            }
            theTable.AcceptChanges();
            PostUpdateProcessingForSide(theTable, updates);
        }

        #endregion

        #region Own orders and market orders

        /// <summary>
        /// The user's orders in the instrument, or none when the trade book can't be read.
        /// </summary>
        protected List<BaseOrder> SafeBaseOrderList()
        {
            try
            {
                return TradeBook.Instance.Repository.OrderPredicateGetList(_symbol, null);
            }
            catch (Exception)
            {
                return new List<BaseOrder>();
            }
        }

        /// <summary>
        /// A market order comes with a price of 0; on the bid side it takes the bid market-order
        /// price (999999) so it sorts first there too. The grids show both as "MO".
        /// </summary>
        protected void CheckForMO(DataTable theTable, DataRow row)
        {
            if (theTable == Bids && Convert.ToDouble(row["Price"]) == 0)
            {
                row["Price"] = 999999;
            }
        }

        #endregion

        #region Hooks

        protected virtual void PopulateCols()
        {
        }

        /// <summary>
        /// Called with the instrument's symbol before the subscription; the base reads the own
        /// orders through SafeBaseOrderList and keeps no view of the trade book.
        /// </summary>
        protected virtual void SetupDataView(string filterForTradeBook)
        {
        }

        protected virtual void CleanDataStructures()
        {
            lock (Padlock)
            {
                Asks.Clear();
                Bids.Clear();
                WholeDepth.Clear();
            }
        }

        protected virtual DataTable GetBidTableToUseForFinalMerge()
        {
            return Bids;
        }

        protected virtual DataTable GetAskTableToUseForFinalMerge()
        {
            return Asks;
        }

        protected virtual void VolumeAssignment(PriceDepthItemUpdate theUpdate, DataRow newRow)
        {
            newRow["Volume"] = theUpdate.Item.Volume;
        }

        protected virtual void UpdateVolume(PriceDepthItemUpdate theUpdate, DataRow row)
        {
            if (Convert.ToDecimal(row["Volume"]) != theUpdate.Item.Volume)
            {
                row["Volume"] = theUpdate.Item.Volume;
            }
        }

        /// <summary>
        /// A blank row holds no order: it gets no own-order or market-order marking.
        /// </summary>
        protected virtual bool RowIsSetAsBlank(decimal theVol)
        {
            return theVol == PriceDepthRow.EmptyRowNumVal;
        }

        /// <summary>
        /// Marks a market order, and an order of the user's own working orders with "R" (ask) or
        /// "B" (bid).
        /// </summary>
        protected virtual void CustomCreate(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow newRow)
        {
            CheckForMO(theTable, newRow);
            foreach (BaseOrder order in SafeBaseOrderList())
            {
                if (order.OrderId == theUpdate.Item.OrderId)
                {
                    newRow["Highlight"] = theTable == Asks ? "R" : "B";
                }
            }
        }

        protected virtual void CustomBeforeUpdate(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow updateRow)
        {
        }

        protected virtual void CustomUpdate(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow updateRow)
        {
            CheckForMO(theTable, updateRow);
        }

        protected virtual void CustomDelete(DataTable theTable, PriceDepthItemUpdate theUpdate, DataRow updateRow)
        {
        }

        protected virtual void PostUpdateProcessingForSide(DataTable theTable, List<PriceDepthItemUpdate> priceUpdatesForSide)
        {
        }

        /// <summary>
        /// Rebuilds derived tables (collapsed levels) before the merge.
        /// </summary>
        protected virtual void DoFilter()
        {
        }

        /// <summary>
        /// A change of an own order in a variant's data view of the trade book.
        /// </summary>
        protected virtual void ProcessTradeBookOrder(DataView theView, int index)
        {
        }

        protected virtual void AddSpecialisedCols(DataRow newRow)
        {
        }

        /// <summary>
        /// Copies a variant's extra bid values into the line; true when one changed.
        /// </summary>
        protected virtual bool CustomBidWholeDataSetAddition(DataRowView theBidRow, DataRow theWholeRow)
        {
            return false;
        }

        protected virtual bool CustomAskWholeDataSetAddition(DataRowView theAskRow, DataRow theWholeRow)
        {
            return false;
        }

        #endregion
    }
}
