/*
 * Wraps an inner trade report amend control in a panel that it fills, and exposes that control's
 * order, instrument and price fields as pass-through properties. The constructor picks the inner
 * control, subscribes to its change events, and re-raises them as this panel's own events, so
 * callers need not know the inner type. The default-account event is forwarded only when IGUser is
 * false and the inner control is a ClientTradeReportControl. Subscriptions are removed when the
 * window handle is destroyed, and the inner control is disposed with the panel.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.TradeReport
{ 
    public class TradeReportAmendControl : Panel
    {
        #region Privates variables
        /// <summary>
        /// Read once from the user manager's IGUser flag at construction, and used to decide
        /// whether the default-account event is wired.
        /// </summary>
        private readonly bool _isInternalUser;
        private ITradeReportInternalAmendControl _internalControl;
        private bool _isDisposed = false;
        #endregion
        #region Properties
        /// <summary>
        /// Setting this changes the target of every pass-through property, but it does not move the
        /// event subscriptions or the child control made for the previous inner control.
        /// </summary>
        public ITradeReportInternalAmendControl InternalControl
        {
            get { return _internalControl; }
            set { _internalControl = value; }
        }

        /// <summary>
        /// Every property from here down reads and writes straight through to the inner control, so
        /// each one throws if that control is null.
        /// </summary>
        public InstrumentDefinitionClass Instrument
        {
            get { return _internalControl.Instrument; }
            set { _internalControl.Instrument = value; }
        }

        public bool IsTradeReport
        {
            get { return _internalControl.IsTradeReport; }
            set { _internalControl.IsTradeReport = value; }
        }

        public double OrderPrice
        {
            get { return _internalControl.OrderPrice; }
            set { _internalControl.OrderPrice = value; }
        }

        public int Settlement
        {
            get { return _internalControl.Settlement; }
            set { _internalControl.Settlement = value; }
        }

        public int OrderSize
        {
            get { return _internalControl.OrderSize; }
            set { _internalControl.OrderSize = value; }
        }

        public TradeDirection OrderSide
        {
            get { return _internalControl.OrderSide; }
            set { _internalControl.OrderSide = value; }
        }

        public DateTime OrderDateTime
        {
            get { return _internalControl.OrderDateTime; }
            set { _internalControl.OrderDateTime = value; }
        }

        public L2Order_Fix L2OrderFix
        {
            get { return _internalControl.Order; }
            set { _internalControl.Order = value; }
        }

        public bool IsInternalUser
        {
            get { return _isInternalUser; }
        }
        #endregion

        #region Events
        public event MethodInvoker DefaultAccountChanged;
        public event MethodInvoker OrderChanged;
        public event MethodInvoker InstrumentChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Uses the shared UserManager instance, cast to its interface.
        /// </summary>
        public TradeReportAmendControl() : this((IUserManager)UserManager.Instance){}

        public TradeReportAmendControl(IUserManager userManager)
        {
            _isInternalUser = userManager.IGUser;
            _internalControl = new TradeReportAmendOrderControl();
            SetupHandlers();

            // The direct cast needs the default inner control to be a Control, and that control is
            // docked to fill the panel as a child.
            var amendControl = ((Control)_internalControl);
            
            amendControl.Dock = DockStyle.Fill;

            Controls.Add(amendControl);
        }

        public TradeReportAmendControl(IUserManager userManager, ITradeReportInternalAmendControl amendControl)
        {
            _isInternalUser = userManager.IGUser;
            _internalControl = amendControl;
            SetupHandlers();

            // An inner control that is not a Control still has its events forwarded and its
            // properties exposed, but nothing is shown in the panel.
            var ctrl = (_internalControl as Control);

            if (ctrl != null)
            {
                ctrl.Dock = DockStyle.Fill;

                Controls.Add(ctrl);
            }
        }

        #endregion

        #region Handlers and eventHandlers
        /// <summary>
        /// This must run after _internalControl is assigned, because a null inner control throws on
        /// the first subscription.
        /// </summary>
        private void SetupHandlers()
        {
            InternalControl.OrderChanged                += TradeReportInternalControlOnOrderChanged;
            InternalControl.InstrumentChanged           += TradeReportInternalControlOnInstrumentChanged;

            if (IsInternalUser) return;

            var clientControl = InternalControl as ClientTradeReportControl;
            if (clientControl == null) return;

            clientControl.DefaultAccountChanged        += ClientTradeReportControlOnDefaultAccountChanged;
        }

        /// <summary>
        /// Mirrors SetupHandlers step for step, so each subscription made there is removed here
        /// under the same conditions.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            InternalControl.OrderChanged                -= TradeReportInternalControlOnOrderChanged;
            InternalControl.InstrumentChanged           -= TradeReportInternalControlOnInstrumentChanged;

            if (IsInternalUser) return;

            var clientControl = InternalControl as ClientTradeReportControl;
            if (clientControl == null) return;

            clientControl.DefaultAccountChanged        -= ClientTradeReportControlOnDefaultAccountChanged;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The flag ensures that repeated Dispose calls dispose the inner control at most once.
            if (_isDisposed) return;

            if (disposing)
            {
                _internalControl.Dispose();
            }

            _isDisposed = true;
        }


        /// <summary>
        /// The null-conditional invoke makes a re-raise with no subscribers do nothing.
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

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Both public methods pass straight through to the inner control.
        /// </summary>
        public void Nullify()
        {
            _internalControl.Nullify();
        }

        public void SetupPrices()
        {
            _internalControl.SetupPrices();
        }

        #endregion
    }
}
