/*
 * Keeps the level-2 orders of one instrument in a dictionary keyed by order id and splits them
 * across two binding lists for a left and a right grid. Setting Instrument moves the
 * PriceHandlerL2 subscription to the new symbol and clears everything. Each price callback applies
 * adds, updates and deletes under _dictionaryLock. When anything changed, it schedules
 * RebuildBindingList on the parent control's thread. All work is skipped when GetEntryAssembly
 * returns null, in which case no handler or parent is ever set. Dispose sets a flag that the
 * locked paths check before they touch the dictionary or lists.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using L2.Business;
using L2.Business.Pricing;
using L2.Business.Pricing.Level2;


namespace L2.CommonControls.RSP
{
    public class RSPLevel2Manager : IDisposable
    {
        private Boolean _disposed = false;
        /// <summary>
        /// Guards the dictionary and both binding lists across the price callback thread and the
        /// parent control's thread.
        /// </summary>
        private Object _dictionaryLock = new Object();
        private BindingList<RSPDisplayEntry> _bindingListLeft = new BindingList<RSPDisplayEntry>();
        private BindingList<RSPDisplayEntry> _bindingListRight = new BindingList<RSPDisplayEntry>();
        /// <summary>
        /// Sorted by order id with the default string comparer, so rows are split and shown in id
        /// order, not price order.
        /// </summary>
        private SortedDictionary<String,RSPLevel2Entry> _level2Dictionary = new SortedDictionary<String, RSPLevel2Entry>();
        private InstrumentDefinitionClass _instrument = null;
        private PriceHandlerL2 _priceHandler = null;
        /// <summary>
        /// Used only to marshal clearing and rebuilding onto its thread once its handle exists.
        /// </summary>
        private System.Windows.Forms.Control _parent = null;

        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                // With no entry assembly, _priceHandler was never created, so returning here
                // avoids calling into a null handler.
                if (System.Reflection.Assembly.GetEntryAssembly() == null)
                {
                    return;
                }
                
                if (_instrument == value)
                {
                    return;
                }
                if (_instrument != null)
                {
                    // Interest is dropped on the old symbol before the field changes; otherwise
                    // that subscription would stay open.
                    _priceHandler.RemoveInterest(_instrument.Symbol);
                }
                _instrument = value;
                // Cleared after the new value is stored, so orders from the previous instrument
                // never show under the new one.
                InternalClearGrid();
                if (_instrument != null)
                {
                    _priceHandler.AddInterest(_instrument.Symbol, _instrument.SymbolSfx);
                }
            }
        }
        private void InternalClearGrid()
        {
            if (System.Reflection.Assembly.GetEntryAssembly() == null || _parent == null)
            { 
                return;
            }

            if (_parent.IsHandleCreated)
            {
                // Invoke waits for the clear, so it is finished before interest in the new symbol
                // is added.
                _parent.Invoke(new System.Windows.Forms.MethodInvoker(ClearGrid));
            }
            else
            {
                ClearGrid();
            }
        }

        public void ClearGrid()
        {
            lock (_dictionaryLock)
            {
                _level2Dictionary.Clear();
                RSPBindingListLeft.Clear();
                RSPBindingListRight.Clear();
            }
        }

        public RSPLevel2Manager(System.Windows.Forms.Control parent)
        {
            if (System.Reflection.Assembly.GetEntryAssembly() != null)
            {
                _parent = parent;
                _priceHandler = new PriceHandlerL2(new L2PriceUpdateDelegate(PriceUpdateCallback));
            }
        }
        public BindingList<RSPDisplayEntry> RSPBindingListLeft
        {
            get { return _bindingListLeft; }
        }

        public BindingList<RSPDisplayEntry> RSPBindingListRight
        {
            get { return _bindingListRight; }
        }
        private void PriceUpdateCallback(List<PriceUpdateL2> priceUpdates)
        {
            foreach (PriceUpdateL2 update in priceUpdates)
            {
                // Updates for other symbols, or any update while no instrument is set, are
                // dropped.
                if (_instrument != null && _instrument.Symbol == update.Symbol)
                {
                    HandleUpdate(update);
                }
            }
        }

        private void HandleUpdate(PriceUpdateL2 update)
        {
            bool changes = false;
            // Instruments of type InstrumentDefinitionSetsQX read the alternate Asks/Bids lists
            // instead of the plain ones.
            bool isInstrumetSet = Instrument is InstrumentDefinitionSetsQX;

            lock (_dictionaryLock)
            {
                // After Dispose the dictionary is null; this check inside the lock stops a late
                // callback from using it.
                if (_disposed)
                {
                    return;
                }
                // update ask side
                foreach (PriceDepthItemUpdate priceUpdate in isInstrumetSet ? update.AsksAlt : update.Asks)
                {
                    if (priceUpdate.Action == PriceDepthItemUpdateAction.Delete)
                    {
                        // A delete for an unknown id is ignored. Removal goes by id alone, so an
                        // entry is deleted whichever side created it.
                        if (_level2Dictionary.ContainsKey(priceUpdate.Item.OrderId))
                        {
                            _level2Dictionary.Remove(priceUpdate.Item.OrderId);
                            changes = true;
                        }
                    }
                    else
                    {
                        // An id not yet seen creates a sell-side entry; a known id is updated on
                        // its ask fields even if it was created from a bid, so one entry can carry
                        // both sides.
                        if (!_level2Dictionary.ContainsKey(priceUpdate.Item.OrderId))
                        {
                            // add it
                            RSPLevel2Entry entry = new RSPLevel2Entry(Instrument, priceUpdate.Item, Side.Sell);
                            _level2Dictionary.Add(entry.OrderID, entry);
                            changes = true;
                        }
                        else
                        {
                            // update it
                            RSPLevel2Entry entry = _level2Dictionary[priceUpdate.Item.OrderId];
                            entry.UpdateAskEntries(priceUpdate.Item);
                            // Any non-delete item counts as a change, even if every value matches,
                            // so a rebuild is scheduled anyway.
                            changes = true;
                        }
                    }
                }

                // update bid side
                foreach (PriceDepthItemUpdate priceUpdate in isInstrumetSet ? update.BidsAlt : update.Bids)
                {
                    if (priceUpdate.Action == PriceDepthItemUpdateAction.Delete)
                    {
                        if (_level2Dictionary.ContainsKey(priceUpdate.Item.OrderId))
                        {
                            _level2Dictionary.Remove(priceUpdate.Item.OrderId);
                            changes = true;
                        }
                    }
                    else
                    {
                        if (!_level2Dictionary.ContainsKey(priceUpdate.Item.OrderId))
                        {
                            // add it
                            RSPLevel2Entry entry = new RSPLevel2Entry(Instrument, priceUpdate.Item, Side.Buy);
                            _level2Dictionary.Add(entry.OrderID, entry);
                            changes = true;
                        }
                        else
                        {
                            // update it
                            RSPLevel2Entry entry = _level2Dictionary[priceUpdate.Item.OrderId];
                            entry.UpdateBidEntries(priceUpdate.Item);
                            changes = true;
                        }
                    }
                }
            }

            if (System.Reflection.Assembly.GetEntryAssembly() != null && changes && _parent != null)
            {
                if (_parent.IsHandleCreated)
                {
                    // BeginInvoke does not wait, so several callbacks can queue several rebuilds.
                    // Each rebuild reads the dictionary afresh under the lock.
                    _parent.BeginInvoke(new System.Windows.Forms.MethodInvoker(RebuildBindingList));
                }
                else
                {
                    RebuildBindingList();
                }
            }
        }

        private void RebuildBindingList()
        {
            lock (_dictionaryLock)
            {
                if (_disposed)
                {
                    return;
                }
                // Half rounds up, so the left list gets the extra row; for example 5 entries give
                // half 3, placing entries 1-3 on the left and 4-5 on the right, and 0 entries
                // leave both lists empty.
                int half = (1 + _level2Dictionary.Count) / 2;
                int count = 0;

                RSPBindingListLeft.Clear();
                RSPBindingListRight.Clear();
                foreach (RSPLevel2Entry entry in _level2Dictionary.Values)
                {
                    // New display objects are made on every rebuild, so rows bound earlier are
                    // replaced, not reused.
                    RSPDisplayEntry display = new RSPDisplayEntry(entry);
                    if (++count > half)
                    {
                        RSPBindingListRight.Add(display);

                    }
                    else
                    {
                        RSPBindingListLeft.Add(display);
                    }
                }
            }
        }

        #region IDisposable

        public void Dispose()
        {
            // Repeat calls do nothing, because the _disposed flag is checked first.
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The flag is set before the lock is taken; a callback already inside the lock
                // finishes before the fields below are nulled, and later callbacks see the flag
                // and return.
                _disposed = true;
                if (_priceHandler != null)
                {
                    _priceHandler.Dispose();
                    _priceHandler = null;
                }

                lock (_dictionaryLock)
                {
                    if (_bindingListLeft != null)
                    {
                        _bindingListLeft = null;
                    }

                    if (_bindingListRight != null)
                    {
                        _bindingListRight = null;
                    }

                    if (_level2Dictionary != null)
                    {
                        _level2Dictionary = null;
                    }
                }
            }
        }

        ~RSPLevel2Manager()
        {
            // If Dispose has already run, the _disposed flag makes this call do nothing.
            Dispose(false);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
