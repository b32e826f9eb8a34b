/*
 * Hosts either an internal or a client trade-report control and forwards instrument, order price,
 * size, side, Nullify and SetupPrices directly to it. The choice is made once, in the constructor,
 * and the chosen control is docked to fill the panel. Event forwarding is attached when the window
 * handle is created and detached when it is destroyed. OrderChanged, InstrumentChanged and, for
 * the client form only, DefaultAccountChanged therefore reach subscribers only while the panel has
 * a handle. Dispose also disposes the hosted control, once.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.TradeReport
{
    internal class TradeReportControl : Panel
    {
        private readonly bool _isInternalUser;

        /// <summary>
        /// Each implementation created in the constructor is also a Control; the constructor casts
        /// it to dock it and add it to Controls.
        /// </summary>
        private ITradeReportInternalControl _internalControl;

        public ITradeReportInternalControl InternalControl
        {
            get => _internalControl;
            set => _internalControl = value;
        }

        public InstrumentDefinitionClass Instrument
        {
            get => _internalControl.Instrument;
            set => _internalControl.Instrument = value;
        }

        public double OrderPrice
        {
            get => _internalControl.OrderPrice;
            set => _internalControl.OrderPrice = value;
        }

        public int OrderSize
        {
            get => _internalControl.OrderSize;
            set => _internalControl.OrderSize = value;
        }

        public TradeDirection OrderSide
        {
            get => _internalControl.OrderSide;
            set => _internalControl.OrderSide = value;
        }

        public L2Order_Fix Order => _internalControl.Order;

        public bool IsInternalUser => _isInternalUser;

        public event MethodInvoker DefaultAccountChanged;

        public event MethodInvoker OrderChanged;

        public event MethodInvoker InstrumentChanged;

        /// <summary>
        /// Uses the UserManager singleton; the overload below accepts any IUserManager instead.
        /// </summary>
        public TradeReportControl() : this(UserManager.Instance)
        {
        }

        public TradeReportControl(IUserManager userManager)
        {
            // Holding Control or Shift while the control is built forces the client form even when
            // TorsaTor is true.
            _isInternalUser = (ModifierKeys & (Keys.Control | Keys.Shift)) == Keys.None && userManager.TorsaTor;
            // ModifierKeys is read only here, so the internal or client choice is fixed for the
            // life of this panel.
            if (_isInternalUser)
            {
                _internalControl = new InternalTradeReportControl();
            }
            else
            {
                _internalControl = new ClientTradeReportControl();
            }

            Control internalControlAsControl = (Control)_internalControl;
            // Filling makes the hosted control take the whole panel area.
            internalControlAsControl.Dock = DockStyle.Fill;

            Controls.Add(internalControlAsControl);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // These subscriptions are paired with the removals in OnHandleDestroyed, so a
            // recreated handle subscribes again without leaving duplicate handlers.
            InternalControl.OrderChanged += TradeReportInternalControlOnOrderChanged;
            InternalControl.InstrumentChanged += TradeReportInternalControlOnInstrumentChanged;
            // Only the client control is given a DefaultAccountChanged handler, so internal users
            // stop here.
            if (IsInternalUser)
                return;

            if (InternalControl is ClientTradeReportControl clientTradeReportControl)
            {
                clientTradeReportControl.DefaultAccountChanged += ClientTradeReportControlOnDefaultAccountChanged;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Mirrors OnHandleCreated step for step so that every handler added there is removed.
            InternalControl.OrderChanged -= TradeReportInternalControlOnOrderChanged;
            InternalControl.InstrumentChanged -= TradeReportInternalControlOnInstrumentChanged;
            if (IsInternalUser)
                return;

            if (InternalControl is ClientTradeReportControl clientTradeReportControl)
            {
                clientTradeReportControl.DefaultAccountChanged -= ClientTradeReportControlOnDefaultAccountChanged;
            }
        }

        private bool _isDisposed = false;
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The flag makes a repeated Dispose call skip disposing the hosted control a second
            // time.
            if (_isDisposed)
                return;

            // The managed hosted control is touched only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                _internalControl.Dispose();
            }

            _isDisposed = true;
        }

        /// <summary>
        /// Re-raises the inner control's event so that subscribers depend only on this panel and
        /// not on which form was chosen.
        /// </summary>
        private void TradeReportInternalControlOnOrderChanged()
        {
            OrderChanged?.Invoke();
        }

        private void TradeReportInternalControlOnInstrumentChanged()
        {
            InstrumentChanged?.Invoke();
        }

        private void ClientTradeReportControlOnDefaultAccountChanged()
        {
            DefaultAccountChanged?.Invoke();
        }

        public void Nullify()
        {
            // Passes straight to the hosted control, which holds the pricing state.
            _internalControl.Nullify();
        }

        public void SetupPrices()
        {
            // Passes straight to the hosted control; this panel keeps no price state of its own.
            _internalControl.SetupPrices();
        }
    }
}
