/*
 * Wraps a level-1 price handler for one instrument at a time and relays its updates to a callback
 * on the parent control's UI thread. The pricing side stores the latest update and clears a valid
 * flag under a lock, then posts UpdateLevel1 with BeginInvoke. UpdateLevel1 sets the flag again
 * before calling the callback, so several posts collapse into one delivery. Setting Instrument
 * swaps the symbol subscription and seeds the latest update from it. While the parent has no
 * handle, delivery waits for its HandleCreated event.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary.Logger;
using System.Reflection;

namespace L2.CommonControls.MiniInstrument.PricingWrappers
{
    public class Level1PricingControl: IDisposable
    {
        public delegate void L1PriceCallback(IPriceUpdateL1 update);

        private IPriceHandlerL1 _PricingL1 = null;
        private L1PriceCallback _callback;

        private IPriceUpdateL1 _latestUpdate;
        private InstrumentDefinitionClass _instrument;
		
        private System.Windows.Forms.Control _parent;
        private bool m_bValid = false;
        private Object _Level1PadLock = new object();

        public Level1PricingControl(Control parent, L1PriceCallback callback) 
        {
            _parent = parent; _callback = callback;

            // With no managed entry assembly, no handler is created and HandleCreated is not
            // hooked, so no updates are ever delivered.
            if (Assembly.GetEntryAssembly() == null) return;

            _PricingL1 = new PriceHandlerL1(_Level1PriceUpdates);

            if (_parent != null)
            {
                _parent.HandleCreated += new EventHandler(parent_HandleCreated);
            }
        }

        void parent_HandleCreated(object sender, EventArgs e)
        {
            UpdateLevel1();
        }

        ~Level1PricingControl()
        {
            Dispose(false);
        }

        private void _Level1PriceUpdates(System.Collections.Generic.List<IPriceUpdateL1> Updates)
        {
            lock (_Level1PadLock)
            {
                // Only the last update in each batch is kept, and earlier ones are dropped. An
                // empty list fails here, before the try block.
                _latestUpdate = Updates[Updates.Count - 1];
                m_bValid = false;
            }

            try
            {
                // Without a handle the update stays stored and marked undelivered, and
                // parent_HandleCreated delivers it once the handle exists.
                if (_parent != null && _parent.IsHandleCreated)
                {
                    _parent.BeginInvoke(new MethodInvoker(UpdateLevel1));
                }
                else
                {
                    //  don't do anything for now while the form isn't ready to receive updates
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("_Level1PriceUpdates ex: " + ex.Message);
            }
        }

        private void UpdateLevel1()
        {
            lock (_Level1PadLock)
            {
                // This makes a queued call after delivery a no-op. For example, three batches
                // arriving before the UI thread runs post three calls, but only the first invokes
                // the callback, and it gets the third batch's update.
                if (!m_bValid)
                {
                    m_bValid = true;
                    try
                    {
                        if (_callback != null)
                        {
                            // The callback runs while the lock is held, so the pricing thread's
                            // next store waits until it returns.
                            _callback(_latestUpdate);
                        }
                    } catch(Exception ex) {
                        Logger.LogError("Error pushing prices", ex );
                    }
                }
            }
        }


        public IPriceUpdateL1 LatestUpdate
        {
            get
            {
                return _latestUpdate;
            }
        }

        public virtual InstrumentDefinitionClass Instrument
        {
            set
            {
                if (_instrument != null)
                {
                    _PricingL1.RemoveInterest(_instrument.Symbol);

                    _instrument = null;
                }


                _instrument = value;



                if (_instrument != null)
                {
                    // AddInterest returns the current price for the new symbol. It is marked
                    // undelivered so it reaches the callback at once if the handle exists, or on
                    // HandleCreated otherwise. Assigning null only drops the old interest and
                    // leaves the last update in place.
                    lock (_Level1PadLock)
                    {
                        _latestUpdate = _PricingL1.AddInterest(_instrument.Symbol, _instrument.SymbolSfx);
                        m_bValid = false;

                        if (_parent != null && _parent.IsHandleCreated)
                        {
                            _parent.BeginInvoke(new MethodInvoker(UpdateLevel1));
                        }
                    }
                }
            }
            get
            {
                return _instrument;
            }
        }

        private bool disposed = false;

        #region Dispose & Finalization methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ///Using Dispose(bool disposing) to implement the Dispose pattern. 
        ///This way we can provide you with the ability to clean up resources 
        ///deterministically but not have to implement a finalizer 
        protected void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops. Both the Dispose and finalizer paths unhook
            // the parent event and dispose the handler.
            if (disposed == false)
            {
                disposed = true;
                if (_parent != null) 
                {
                    _parent.HandleCreated -= new System.EventHandler(parent_HandleCreated);
                }
                if (_PricingL1 != null)
                {
                    _PricingL1.Dispose();
                }
                
            }
        }

        #endregion
    }
}
