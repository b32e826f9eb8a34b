/*
 * Supplies the shared plumbing of a stop-and-limit panel: it holds the order, hears its changes,
 * and exposes virtual hooks, which are empty here, for subclasses to fill. Assigning L2OrderFix
 * moves the change subscription to the new order, runs InitialiseControlsWithOrder at once and,
 * when the handle exists, queues InitialiseControlStates. OnLoad runs DoTranslations and then
 * InitialiseControlStates. Subclasses call GlobalValidateOrder, which raises
 * GlobalValidateOrderEvent for the host. The class also builds the warning text for a stop or
 * limit distance beyond its threshold.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Base of the panels that attach a stop and a limit to the ticket's order.
    /// </summary>
    public class StopsAndLimitsPanelBase : UserControl, ICommonDealTicketControl, IStopLimitPanel
    {
        #region Fields

        private L2Order_Fix _l2OrderFix;

        #endregion

        #region Construction

        public StopsAndLimitsPanelBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with no arguments by GlobalValidateOrder. Nothing happens when no handler is
        /// attached.
        /// </summary>
        public event MethodInvoker GlobalValidateOrderEvent;

        #endregion

        #region Properties

        /// <summary>The host of the ticket.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DealTicketHostControl Parent { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                // Unhooks the old order first, so a replaced order no longer reaches OrderChanged
                // on this panel. Assigning the same order again unhooks it and hooks it again.
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
                }
                _l2OrderFix = value;
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent;
                }
                // Control setup runs at once on the caller's thread. State setup is queued through
                // BeginInvoke to run later on the UI thread, or is left to OnLoad when no handle
                // exists yet.
                InitialiseControlsWithOrder();
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(InitialiseControlStates));
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double StopValue { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double LimitValue { get; set; }

        /// <summary>
        /// StopDisplayValue and LimitDisplayValue are plain stores, separate from StopValue and
        /// LimitValue. ResetTicket clears only StopValue and LimitValue.
        /// </summary>
        public double StopDisplayValue { get; set; }

        public double LimitDisplayValue { get; set; }

        public string Account
        {
            // Account and Volume accept a value and discard it.
            set { }
        }

        public int Volume
        {
            set { }
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without a managed entry assembly the hooks are skipped, but base.OnLoad has already
            // run.
            if (Assembly.GetEntryAssembly() == null) return;
            DoTranslations();
            InitialiseControlStates();
        }

        protected virtual void DoTranslations()
        {
        }

        protected virtual void InitialiseControlsWithOrder()
        {
        }

        protected virtual void InitialiseControlStates()
        {
        }

        /// <summary>Called on the order's thread after a field of the order changed.</summary>
        protected virtual void OrderChanged(L2Order order)
        {
        }

        /// <summary>Asks the host to validate the whole ticket again.</summary>
        protected void GlobalValidateOrder()
        {
            // Does nothing when no handler is attached.
            if (GlobalValidateOrderEvent != null) GlobalValidateOrderEvent();
        }

        public virtual bool ValidateOrder()
        {
            return true;
        }

        public virtual void ResetTicket()
        {
            // Zeroes both values through their virtual setters, so an override sees the reset.
            StopValue = LimitValue = 0;
        }

        public virtual void AccountChanged()
        {
        }

        public virtual void SubAccountChanged(string subAccount)
        {
        }

        public virtual void HandlePriceUpdate(IPriceUpdateL1 update)
        {
        }

        public virtual void HandleValidationChanged(bool valid)
        {
        }

        public virtual void HandleParentOrderUpdate(L2Order param)
        {
        }

        public virtual void HandleBaseOrderUpdate(L2Order param)
        {
        }

        private void L2OrderFixOrderChangedEvent(L2Order order)
        {
            // Forwards to the virtual hook on whatever thread the order raises its event.
            OrderChanged(order);
        }

        /// <summary>
        /// The message for a stop or limit distance beyond its threshold set: a distance may reach
        /// the set's percent of the order's market price. Empty within it, or with no price to
        /// measure from.
        /// </summary>
        protected string PriceThresholdSelectorMessage(double value, PriceThresholds thresholdsType)
        {
            double percent = PriceThresholdValues.MaxPercent(thresholdsType);
            // With MidPrice 200 and a set whose MaxPercent is 5, maxDistance is 10: a value of 12
            // gets the message, while 10 or 8 gets an empty string. With no order, maxDistance is
            // NaN and any comparison with NaN is false, so the negated test returns empty. A NaN
            // value returns empty the same way.
            double maxDistance = L2OrderFix == null ? double.NaN : L2OrderFix.MidPrice * percent / 100;
            if (!(value > maxDistance)) return string.Empty;
            // The translated format receives the percent and the threshold distance, formatted as
            // a price of the instrument.
            return string.Format(Translator.Instance.GetWord("PriceThresholdExceeded"), percent,
                                 L2OrderFix.Instrument.FormatPriceAsString(maxDistance));
        }

        #endregion

        #region Component Designer generated code

        protected System.Windows.Forms.Label labelStopType;
        protected OTCStopTypeComboBox stopType;

        /// <summary>
        /// Creates only the stop type label and drop-down list. Both are protected so subclasses
        /// can use them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStopType = new System.Windows.Forms.Label();
            this.stopType = new L2.CommonControls.OTCStopTypeComboBox();
            this.SuspendLayout();
            // 
            // labelStopType
            // 
            this.labelStopType.BackColor = System.Drawing.Color.Transparent;
            this.labelStopType.Location = new System.Drawing.Point(62, 63);
            this.labelStopType.Name = "labelStopType";
            this.labelStopType.Size = new System.Drawing.Size(60, 14);
            this.labelStopType.Text = "Stop Type";
            this.labelStopType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // stopType
            // 
            this.stopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopType.Location = new System.Drawing.Point(126, 59);
            this.stopType.Name = "stopType";
            this.stopType.Size = new System.Drawing.Size(110, 22);
            this.stopType.TabIndex = 0;
            // 
            // StopsAndLimitsPanelBase
            // 
            this.Controls.Add(this.labelStopType);
            this.Controls.Add(this.stopType);
            this.Name = "StopsAndLimitsPanelBase";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
