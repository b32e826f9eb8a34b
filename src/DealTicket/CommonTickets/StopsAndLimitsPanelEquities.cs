/*
 * Supplies the stop-distance and limit-distance inputs of an equities deal ticket on top of the
 * shared stops-and-limits panel. Both distance selectors report to one message panel, and each
 * edit triggers validation of the whole order. The limit selector is enabled only for orders whose
 * time in force is FOK or IOC. Setters move values onto the UI thread, and the Reset and Reinstate
 * methods stash the two values in fields and later restore them.
 */
using System;


using System.ComponentModel;

using System.Drawing;




using System.Windows.Forms;



using L2.Business;

using L2.Business.OrderManager;






using L2.GeneralFunctionLibrary;

using L2.GeneralFunctionLibrary.EnumTypes;






using L2.GeneralFunctionLibrary.Translator;



namespace L2.CommonControls.DealTicket.CommonTickets

{
    public class StopsAndLimitsPanelEquities : StopsAndLimitsPanelBase

    {

        #region Private Members



        /// <summary>
        /// Set by ParentOrderSelected; while true it keeps the whole panel disabled and forces the
        /// limit selector off, whatever the order's time in force.
        /// </summary>
        private bool _alwaysDisabled = false;

        /// <summary>
        /// Filled by ResetStopDetails and read back by ReinstateStopDetails; both fields start at
        /// 0, so reinstating without a prior reset writes zeros.
        /// </summary>
        private double _stopPrice; //helper for StopAndLimitsPage

        private double _limitPrice; //helper for StopAndLimitsPage



        #endregion



        public StopsAndLimitsPanelEquities()

        {

            InitializeComponent();



            // Runs after InitializeComponent, so it replaces the designer's large negative minimum
            // and keeps distances from going below zero.
            this.stopSelector.Minimum = 0M;

            this.limitSelector.Minimum = 0M;



            this.stopSelector.MessagePanelControl = this._messagePanel;

            this.limitSelector.MessagePanelControl = this._messagePanel;



            this.stopSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.TradingPriceThreshold;

            this.limitSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.OrderPriceThreshold;

            // Both selectors share this delegate and the one message panel, so their threshold
            // messages appear in the same place.
            this.stopSelector.GetMessageDetails = new DynamicOrderPriceSelector.OrderPriceValidationDelegate(this.PriceThresholdSelectorMessage);

            this.limitSelector.GetMessageDetails = new DynamicOrderPriceSelector.OrderPriceValidationDelegate(this.PriceThresholdSelectorMessage);

        }



        protected override void DoTranslations()

        {

            base.DoTranslations();

            this.labelLimitDistance.Text = Translator.Instance.GetWord("LimitDistanceAbbreviated");

            this.labelStopDistance.Text = Translator.Instance.GetWord("StopDistanceAbbreviated");

            this.labelStopType.Text = Translator.Instance.GetWord("StopType");

        }



        public override void ResetTicket()

        {

            // Zeroes the selectors before the base reset runs.
            this.stopSelector.Value = 0;

            this.limitSelector.Value = 0;

            base.ResetTicket();

        }



        protected override void InitialiseControlsWithOrder()

        {

            base.InitialiseControlsWithOrder();

            // Runs after the base initialisation so the selectors get the same order object the
            // panel now holds.
            this.stopSelector.L2OrderFix = this.L2OrderFix;

            this.limitSelector.L2OrderFix = this.L2OrderFix;

        }



        protected override void InitialiseControlStates()

        {

            // An amend, a Cancel action or a GiveUpExternalOrder action disables the whole panel,
            // and so does a missing order.
            this.Enabled = this.L2OrderFix != null &&

                            this.L2OrderFix.IsAmend == false && this.L2OrderFix.ActionMode != EActionModes.Cancel &&

                            this.L2OrderFix.ActionMode != EActionModes.GiveUpExternalOrder;



            // Calls OrderChanged directly so the limit selector's enabled state follows the new
            // order at once.
            this.OrderChanged(this.L2OrderFix);

        }



        #region Helper

        public void InitFromTouch(double value, TradeDirection direction)

        {

            // Sets stop and limit to the same touched price.
            this.StopValue = this.LimitValue = value;

        }

        #endregion Helper



        #region Properties



        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public override double StopValue

        {

            get

            {

                return this.stopSelector.Value;

            }

            set

            {

                // Called off the UI thread, the value is queued, so a getter read just after may
                // still return the old value.
                if (this.InvokeRequired)

                {

                    this.BeginInvoke(new MethodInvoker(delegate { this.stopSelector.Value = value; }));

                }

                else

                {

                    this.stopSelector.Value = value;

                }

            }

        }



        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public override double LimitValue

        {

            get

            {

                return this.limitSelector.Value;

            }

            set

            {

                if (this.InvokeRequired)

                {

                    this.BeginInvoke(new MethodInvoker(delegate { this.limitSelector.Value = value; }));

                }

                else

                {

                    this.limitSelector.Value = value;

                }

            }

        }



        public MessagePanel MessagePanel { get { return _messagePanel; } }

        #endregion



        public override bool ValidateOrder()

        {

            // The base check runs first, and the selectors are consulted only if it passes.
            return base.ValidateOrder() && this.limitSelector.IsValid && this.stopSelector.IsValid;

        }



        #region Control Events



        private void stopSelector_ValueChanged(object sender, EventArgs e)

        {

            this.GlobalValidateOrder();

        }



        private void limitSelector_ValueChanged(object sender, EventArgs e)

        {

            this.GlobalValidateOrder();

        }

        protected override void OrderChanged(L2.Business.L2Order param)

        {

            // Without a window handle the BeginInvoke in RefreshLimitSelectorEnabled cannot run,
            // so changes that come before the handle exists are skipped.
            if (!this.IsHandleCreated) return;



            RefreshLimitSelectorEnabled();

        }



        #endregion Control Events



        private void RefreshLimitSelectorEnabled()

        {

            // The null checks come first so the time-in-force comparison never dereferences a
            // missing order, type or time in force. For example, a FOK order gives enabled, a GTC
            // order gives disabled, and any order gives disabled while _alwaysDisabled is set.
            var disabled = this._alwaysDisabled || !((this.L2OrderFix != null) && (this.L2OrderFix.Type != null) && (this.L2OrderFix.Type.TimeInForce != null)) || ((this.L2OrderFix.Type.TimeInForce.Type != TimeInForce<TimeInForceTypeFOK>.StaticType) && (this.L2OrderFix.Type.TimeInForce.Type != TimeInForce<TimeInForceTypeIOC>.StaticType));

            // The update is queued even on the UI thread, so it applies after the current message
            // finishes.
            this.BeginInvoke((MethodInvoker)(() =>

            {

                this.limitSelector.DisableControl = disabled;

                //If the control if to be disabled then let's null 

                //its value as the user has no control over it.

                if (disabled == true)

                {

                    this.limitSelector.Value = 0;

                }

            }));

        }



        public void ResetStopDetails()

        {

            // Stores the current values before zeroing them. Called twice in a row on the UI
            // thread, the second call stashes the zeros left by the first.
            this._stopPrice = this.StopValue;

            this._limitPrice = this.LimitValue;

            this.StopValue = 0;

            this.LimitValue = 0;

        }



        public void ReinstateStopDetails()

        {

            this.StopValue = this._stopPrice;

            this.LimitValue = this._limitPrice;

        }



        public void ClearStopDetails()

        {

            // Clears both the on-screen values and the stash, so a later ReinstateStopDetails also
            // gives zeros.
            this.StopValue = this.LimitValue = this._stopPrice = this._limitPrice = 0;

        }



        internal void ParentOrderSelected(bool parentOrderSelected)

        {

            // The flag is set before the refresh so the limit selector sees it. Deselecting a
            // parent re-enables the panel but does not restore stashed values.
            this._alwaysDisabled = parentOrderSelected;

            this.Enabled = !this._alwaysDisabled;

            this.RefreshLimitSelectorEnabled();

            if (this._alwaysDisabled)

                this.ResetStopDetails();

        }



        #region Windows Form Designer generated code



        /// <summary> 

        /// Clean up any resources being used.

        /// </summary>

        protected override void Dispose(bool disposing)

        {

            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        private void InitializeComponent()

        {
            NoRangeError range1 = new NoRangeError();
            NoRangeError range2 = new NoRangeError();
            stopSelector = new DynamicOrderPriceSelector();
            labelStopDistance = new Label();
            labelLimitDistance = new Label();
            limitSelector = new DynamicOrderPriceSelector();
            _messagePanel = new MessagePanel();
            ((ISupportInitialize)stopSelector).BeginInit();
            ((ISupportInitialize)limitSelector).BeginInit();
            SuspendLayout();
            // 
            // stopType
            // 
            this.stopType.Enabled = false;
            this.stopType.Size = new Size(80, 22);
            this.stopType.TabIndex = 5;
            // 
            // labelStopType
            // 
            this.labelStopType.Enabled = false;
            this.labelStopType.TabIndex = 4;
            // 
            // stopSelector
            // 
            this.stopSelector.AlignSpinStep = false;
            this.stopSelector.AllowBackgroundSetting = false;
            this.stopSelector.AlwaysValid = false;
            this.stopSelector.BackColor = Color.White;
            this.stopSelector.BackColorWhenValid = Color.White;
            this.stopSelector.ClearValueWhenDisabled = false;
            this.stopSelector.DefaultValue = 0D;
            this.stopSelector.DisableControl = false;
            this.stopSelector.DisableOverride = false;
            this.stopSelector.DistanceMode = true;
            this.stopSelector.DoNotScaleOTC = true;
            this.stopSelector.EmptyIsError = false;
            this.stopSelector.IfDisabledDisplayDefaultValue = false;
            this.stopSelector.Increment = 1M;
            this.stopSelector.IsLimitHighInvalid = false;
            this.stopSelector.LimitHigh = 2147483647D;
            this.stopSelector.LimitLow = 0D;
            this.stopSelector.Location = new Point(126, 7);
            this.stopSelector.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
            this.stopSelector.MinimalDecimalPlaces = true;
            this.stopSelector.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            int.MinValue});
            this.stopSelector.Name = "stopSelector";
            this.stopSelector.OrderPropertyName = "StopDistance";
            this.stopSelector.PriceFormatValueProperty = "MidPrice";
            this.stopSelector.RangeError = range1;
            this.stopSelector.SelectContentOnFocus = false;
            this.stopSelector.Size = new Size(80, 20);
            this.stopSelector.TabIndex = 1;
            this.stopSelector.TextAlign = HorizontalAlignment.Right;
            this.stopSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.TradingPriceThreshold;
            this.stopSelector.TickSizeCheck = false;
            this.stopSelector.ValidOverride = false;
            this.stopSelector.Value = 0D;
            this.stopSelector.ZeroIsError = false;
            this.stopSelector.ValueChanged += this.stopSelector_ValueChanged;
            labelStopDistance.AutoSize = true;
            labelStopDistance.BackColor = Color.Transparent;
            labelStopDistance.Location = new Point(69, 11);
            labelStopDistance.Name = "labelStopDistance";
            labelStopDistance.Size = new Size(53, 14);
            labelStopDistance.TabIndex = 0;
            labelStopDistance.Text = "Stop Dist.";

            labelLimitDistance.AutoSize = true;
            labelLimitDistance.BackColor = Color.Transparent;
            labelLimitDistance.Location = new Point(69, 37);
            labelLimitDistance.Name = "labelLimitDistance";
            labelLimitDistance.Size = new Size(52, 14);
            labelLimitDistance.TabIndex = 2;
            labelLimitDistance.Text = "Limit Dist.";

            // 
            // limitSelector
            // 
            this.limitSelector.AlignSpinStep = false;
            this.limitSelector.AllowBackgroundSetting = false;
            this.limitSelector.AlwaysValid = false;
            this.limitSelector.BackColor = Color.White;
            this.limitSelector.BackColorWhenValid = Color.White;
            this.limitSelector.ClearValueWhenDisabled = false;
            this.limitSelector.DefaultValue = 0D;
            this.limitSelector.DisableControl = false;
            this.limitSelector.DisableOverride = false;
            this.limitSelector.DistanceMode = true;
            this.limitSelector.DoNotScaleOTC = true;
            this.limitSelector.EmptyIsError = false;
            this.limitSelector.IfDisabledDisplayDefaultValue = false;
            this.limitSelector.Increment = 1M;
            this.limitSelector.IsLimitHighInvalid = false;
            this.limitSelector.LimitHigh = 2147483647D;
            this.limitSelector.LimitLow = 0D;
            this.limitSelector.Location = new Point(126, 33);
            this.limitSelector.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
            this.limitSelector.MinimalDecimalPlaces = true;
            this.limitSelector.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            int.MinValue});
            this.limitSelector.Name = "limitSelector";
            this.limitSelector.OrderPropertyName = "LimitDistance";
            this.limitSelector.PriceFormatValueProperty = "MidPrice";
            this.limitSelector.RangeError = range2;
            this.limitSelector.SelectContentOnFocus = false;
            this.limitSelector.Size = new Size(80, 20);
            this.limitSelector.TabIndex = 3;
            this.limitSelector.TextAlign = HorizontalAlignment.Right;
            this.limitSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.OrderPriceThreshold;
            this.limitSelector.TickSizeCheck = false;
            this.limitSelector.ValidOverride = false;
            this.limitSelector.Value = 0D;
            this.limitSelector.ZeroIsError = false;
            this.limitSelector.ValueChanged += this.limitSelector_ValueChanged;
            this._messagePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._messagePanel.BackColor = Color.FromArgb(224, 128, 64);
            this._messagePanel.BorderColor = Color.FromArgb(224, 128, 64);
            this._messagePanel.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this._messagePanel.BorderThickness = 2U;
            this._messagePanel.GradientBackground = false;
            this._messagePanel.Location = new Point(10, 11);
            this._messagePanel.Margin = new Padding(0);
            this._messagePanel.Name = "_messagePanel";
            this._messagePanel.Padding = new Padding(2);
            this._messagePanel.Size = new Size(19, 16);
            this._messagePanel.TabIndex = 6;
            this._messagePanel.Visible = false;
            // 
            // StopsAndLimitsPanelEquities
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            Controls.Add(_messagePanel);
            Controls.Add(limitSelector);
            Controls.Add(labelLimitDistance);
            Controls.Add(labelStopDistance);
            Controls.Add(stopSelector);
            Name = "StopsAndLimitsPanelEquities";
            this.Controls.SetChildIndex(this.labelStopType, 0);
            this.Controls.SetChildIndex(this.stopSelector, 0);
            this.Controls.SetChildIndex(this.stopType, 0);
            this.Controls.SetChildIndex(this.labelStopDistance, 0);
            this.Controls.SetChildIndex(this.labelLimitDistance, 0);
            this.Controls.SetChildIndex(this.limitSelector, 0);
            this.Controls.SetChildIndex(this._messagePanel, 0);
            ((ISupportInitialize)stopSelector).EndInit();
            ((ISupportInitialize)limitSelector).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }



        #endregion



        private IContainer components = null;

        private DynamicOrderPriceSelector stopSelector;

        private Label labelStopDistance;

        private Label labelLimitDistance;

        private DynamicOrderPriceSelector limitSelector;

        /// <summary>
        /// Protected so subclasses can use it; also exposed read-only through MessagePanel.
        /// </summary>
        protected MessagePanel _messagePanel;

    }

}
