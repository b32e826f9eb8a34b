/*
 * Binds a stop box and a limit box to an OTC order, in both directions.
 * InitialiseControlsWithOrder passes the order to the stop type and trailing step controls and the
 * instrument to both boxes, then ShowOrderValues copies the order's values into the boxes. When
 * the user edits a box, ReadValue turns an empty box into NaN, and the StopValue or LimitValue
 * setter stores it. The setter picks the distance field or the absolute level field by
 * AbsoluteStopLimit, and GlobalValidateOrder follows. The L2OrderFix setter moves the SideChanged
 * subscription to whichever order is current.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The stop and limit attached to an OTC order: the stop type, the stop and limit distances in
    /// points from the order's level, and the step of a trailing stop.
    /// </summary>
    public class StopsAndLimitsPanelOTC : StopsAndLimitsPanelBase
    {
        #region Fields

        /// <summary>
        /// True only while ShowOrderValues fills the boxes. The ValueChanged handlers return early
        /// then, so the values just read from the order aren't written back and validation doesn't
        /// run for each box.
        /// </summary>
        private bool _updating;

        /// <summary>The pop-up of the instrument's distance rules.</summary>
        protected readonly StopDistanceRulesForm _stopDistanceRulesForm = new StopDistanceRulesForm();

        #endregion

        #region Construction

        public StopsAndLimitsPanelOTC()
        {
            InitializeComponent();
            // The step box and its label are registered with the stop type control before any
            // order is set.
            stopType.AddTrailingStepControl(trailingStep);
            stopType.AddTrailingStepControl(labelStep);
        }

        #endregion

        #region Properties

        /// <summary>The message under the stops and limits, e.g. a distance rule that is broken.</summary>
        public MessagePanel MessagePanel
        {
            get { return _messagePanel; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override L2Order_Fix L2OrderFix
        {
            get { return base.L2OrderFix; }
            set
            {
                // Unsubscribing from the old order before subscribing to the new one keeps a
                // replaced order from raising OrderSideChanged here. Setting the same order twice
                // still leaves exactly one subscription.
                if (base.L2OrderFix != null)
                {
                    base.L2OrderFix.SideChanged -= OrderSideChanged;
                }
                base.L2OrderFix = value;
                if (value != null)
                {
                    value.SideChanged += OrderSideChanged;
                }
            }
        }

        /// <summary>
        /// Null when there is no order or the order isn't an OTC one. In that case both values read
        /// NaN, both setters do nothing, and ValidateOrder passes.
        /// </summary>
        private L2Order_OTC OrderOTC
        {
            get { return L2OrderFix as L2Order_OTC; }
        }

        /// <summary>The stop distance, or the stop level while the order's stop and limit are absolute levels.</summary>
        public override double StopValue
        {
            // With AbsoluteStopLimit false and StopDistance 20, this reads 20; with it true, it
            // reads AbsStopDistance instead.
            get { return OrderOTC == null ? double.NaN : OrderOTC.AbsoluteStopLimit ? OrderOTC.AbsStopDistance : OrderOTC.StopDistance; }
            set
            {
                // NaN from an empty box is stored as it is, which leaves the order without a stop.
                if (OrderOTC == null) return;
                if (OrderOTC.AbsoluteStopLimit) OrderOTC.AbsStopDistance = value;
                else OrderOTC.StopDistance = value;
                StopDisplayValue = value;
            }
        }

        /// <summary>The limit distance, or the limit level while the order's stop and limit are absolute levels.</summary>
        public override double LimitValue
        {
            get { return OrderOTC == null ? double.NaN : OrderOTC.AbsoluteStopLimit ? OrderOTC.AbsLimitDistance : OrderOTC.LimitDistance; }
            set
            {
                if (OrderOTC == null) return;
                if (OrderOTC.AbsoluteStopLimit) OrderOTC.AbsLimitDistance = value;
                else OrderOTC.LimitDistance = value;
                LimitDisplayValue = value;
            }
        }

        #endregion

        #region Methods

        protected override void DoTranslations()
        {
            labelStopType.Text = Translator.Instance.GetWord("StopType");
            labelStop.Text = Translator.Instance.GetWord("Stop");
            labelLimit.Text = Translator.Instance.GetWord("Limit");
            labelStep.Text = Translator.Instance.GetWord("Step");
        }

        protected override void InitialiseControlsWithOrder()
        {
            // Returns without binding anything when the process has no managed entry assembly.
            if (Assembly.GetEntryAssembly() == null) return;

            stopType.L2OrderFix = L2OrderFix;
            trailingStep.L2OrderFix = L2OrderFix;
            // With no order, both boxes get a null instrument.
            InstrumentDefinitionClass instrument = L2OrderFix == null ? null : L2OrderFix.Instrument;
            stopSelector.Instrument = instrument;
            limitSelector.Instrument = instrument;
            ShowOrderValues();
        }

        /// <summary>Shows the order's stop and limit distances; a distance the order hasn't got shows empty.</summary>
        private void ShowOrderValues()
        {
            _updating = true;
            ShowValue(stopSelector, StopValue);
            ShowValue(limitSelector, LimitValue);
            _updating = false;
        }

        /// <summary>
        /// A NaN value clears the box's text instead of being written into Value, so an order
        /// without a stop shows an empty box.
        /// </summary>
        private static void ShowValue(PriceSelector selector, double value)
        {
            if (double.IsNaN(value))
            {
                selector.Text = string.Empty;
            }
            else
            {
                selector.Value = value;
            }
        }

        /// <summary>An empty box takes the stop or limit off the order.</summary>
        private static double ReadValue(PriceSelector selector)
        {
            // The reverse of ShowValue: empty text reads as NaN, so clearing a box and refilling
            // it from the order round-trips.
            return string.IsNullOrEmpty(selector.Text) ? double.NaN : selector.Value;
        }

        private void StopSelectorValueChanged(object sender, EventArgs e)
        {
            // Skips the values ShowOrderValues writes itself.
            if (_updating) return;
            StopValue = ReadValue(stopSelector);
            GlobalValidateOrder();
        }

        private void LimitSelectorValueChanged(object sender, EventArgs e)
        {
            if (_updating) return;
            LimitValue = ReadValue(limitSelector);
            GlobalValidateOrder();
        }

        protected virtual void StopTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalValidateOrder();
        }

        /// <summary>Called on the order's thread after the order's side changed.</summary>
        protected virtual void OrderSideChanged(object sender, SideChangedEventArgs e)
        {
        }

        /// <summary>Names the stop box, e.g. a distance or a level.</summary>
        protected void StopDisplayLabel(string text)
        {
            labelStop.Text = text;
        }

        /// <summary>Names the limit box, e.g. a distance or a level.</summary>
        protected void LimitDisplayLabel(string text)
        {
            labelLimit.Text = text;
        }

        /// <summary>A distance can't be below zero, and a trailing stop needs its step.</summary>
        public override bool ValidateOrder()
        {
            if (OrderOTC == null) return true;
            // NaN (no stop) and 0 both pass, while -5 fails. A trailing stop also needs
            // trailingStep.IsValid, which isn't checked when TrailingStop is false.
            bool stopValid = double.IsNaN(StopValue) || StopValue >= 0;
            bool limitValid = double.IsNaN(LimitValue) || LimitValue >= 0;
            return stopValid && limitValid && (!OrderOTC.TrailingStop || trailingStep.IsValid);
        }

        public override void ResetTicket()
        {
            base.ResetTicket();
            // After the base reset, the boxes are filled again from the order.
            ShowOrderValues();
        }

        public override void SubAccountChanged(string subAccount)
        {
            // Only clears the message; the order's stop and limit stay as they were.
            _messagePanel.HideMessage();
        }

        #endregion

        #region Component Designer generated code

        private Label labelStop;
        private Label labelLimit;
        private Label labelStep;
        protected DynamicOrderPriceSelector stopSelector;
        protected DynamicOrderPriceSelector limitSelector;
        protected TrailingStepSelector trailingStep;
        protected MessagePanel _messagePanel;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The rules pop-up is created with the panel rather than added to components, so it is
            // disposed here on its own.
            if (disposing)
            {
                _stopDistanceRulesForm.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// labelStopType and stopType aren't created here, only placed and wired. Both price boxes
        /// report through the same message panel and message delegate, but the stop uses
        /// SmartDistance thresholds and the limit uses Distance.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStop = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.stopSelector = new L2.CommonControls.DealTicket.DynamicOrderPriceSelector();
            this.limitSelector = new L2.CommonControls.DealTicket.DynamicOrderPriceSelector();
            this.trailingStep = new L2.CommonControls.DealTicket.TrailingStepSelector();
            this._messagePanel = new L2.CommonControls.MessagePanel();
            ((System.ComponentModel.ISupportInitialize)(this.stopSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trailingStep)).BeginInit();
            this.SuspendLayout();
            // 
            // labelStopType
            // 
            this.labelStopType.Location = new System.Drawing.Point(4, 8);
            // 
            // stopType
            // 
            this.stopType.Location = new System.Drawing.Point(68, 5);
            this.stopType.SelectedIndexChanged += new System.EventHandler(this.StopTypeSelectedIndexChanged);
            // 
            // labelStep
            // 
            this.labelStep.BackColor = System.Drawing.Color.Transparent;
            this.labelStep.Location = new System.Drawing.Point(190, 8);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(40, 14);
            this.labelStep.Text = "Step";
            this.labelStep.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trailingStep
            // 
            this.trailingStep.Location = new System.Drawing.Point(234, 5);
            this.trailingStep.Name = "trailingStep";
            this.trailingStep.Size = new System.Drawing.Size(70, 22);
            this.trailingStep.TabIndex = 1;
            // 
            // labelStop
            // 
            this.labelStop.BackColor = System.Drawing.Color.Transparent;
            this.labelStop.Location = new System.Drawing.Point(4, 36);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(60, 14);
            this.labelStop.Text = "Stop";
            this.labelStop.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // stopSelector
            // 
            this.stopSelector.DoNotScaleOTC = true;
            this.stopSelector.GetMessageDetails = new L2.CommonControls.DealTicket.DynamicOrderPriceSelector.OrderPriceValidationDelegate(this.PriceThresholdSelectorMessage);
            this.stopSelector.IsLimitHighInvalid = true;
            this.stopSelector.Location = new System.Drawing.Point(68, 33);
            this.stopSelector.MessagePanelControl = this._messagePanel;
            this.stopSelector.Name = "stopSelector";
            this.stopSelector.Size = new System.Drawing.Size(110, 22);
            this.stopSelector.TabIndex = 2;
            this.stopSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.SmartDistance;
            this.stopSelector.ValueChanged += new System.EventHandler(this.StopSelectorValueChanged);
            // 
            // labelLimit
            // 
            this.labelLimit.BackColor = System.Drawing.Color.Transparent;
            this.labelLimit.Location = new System.Drawing.Point(190, 36);
            this.labelLimit.Name = "labelLimit";
            this.labelLimit.Size = new System.Drawing.Size(40, 14);
            this.labelLimit.Text = "Limit";
            this.labelLimit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // limitSelector
            // 
            this.limitSelector.DoNotScaleOTC = true;
            this.limitSelector.GetMessageDetails = new L2.CommonControls.DealTicket.DynamicOrderPriceSelector.OrderPriceValidationDelegate(this.PriceThresholdSelectorMessage);
            this.limitSelector.IsLimitHighInvalid = true;
            this.limitSelector.Location = new System.Drawing.Point(234, 33);
            this.limitSelector.MessagePanelControl = this._messagePanel;
            this.limitSelector.Name = "limitSelector";
            this.limitSelector.Size = new System.Drawing.Size(110, 22);
            this.limitSelector.TabIndex = 3;
            this.limitSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.Distance;
            this.limitSelector.ValueChanged += new System.EventHandler(this.LimitSelectorValueChanged);
            // 
            // _messagePanel
            // 
            this._messagePanel.Location = new System.Drawing.Point(4, 60);
            this._messagePanel.Name = "_messagePanel";
            this._messagePanel.Size = new System.Drawing.Size(395, 0);
            this._messagePanel.Visible = false;
            // 
            // StopsAndLimitsPanelOTC
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.labelStep);
            this.Controls.Add(this.trailingStep);
            this.Controls.Add(this.labelStop);
            this.Controls.Add(this.stopSelector);
            this.Controls.Add(this.labelLimit);
            this.Controls.Add(this.limitSelector);
            this.Controls.Add(this._messagePanel);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "StopsAndLimitsPanelOTC";
            this.Size = new System.Drawing.Size(403, 61);
            ((System.ComponentModel.ISupportInitialize)(this.stopSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trailingStep)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
