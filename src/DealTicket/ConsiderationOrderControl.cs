/*
 * Wraps a ConsiderationPriceSelector and a currency label into an amount-entry control. Key-up and
 * value-changed events from the selector both call OnConsiderationChanged. That method copies the
 * selector value into Consideration as an invariant-culture string, marks zero or negative amounts
 * invalid and raises ConsiderationChanged. Clicking the selector's buttons instead asks the
 * injected ISelectorIncrement for a step size based on the current value and direction. The file
 * also defines SoftStopLimitRangeError, an IRangeError that carries a warning message and a fixed
 * background colour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using L2.CommonControls.DealTicket.ConsiderationOrders;
using L2.Business;
using L2.CommonControls.Utils;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary.Extension;

namespace L2.CommonControls.DealTicket
{
    public class ConsiderationOrderControl : UserControl
    {
        private string _consideration;
        private string _currency;
        private bool _enabled;
        /// <summary>
        /// Supplies the step size for the selector's increment buttons and is queried on every
        /// button click.
        /// </summary>
        private readonly ISelectorIncrement _selectorIncrement;
        /// <summary>
        /// Written by OnConsiderationChanged and ConsiderationIncrement. Callers can also overwrite
        /// it through IsValid.
        /// </summary>
        private bool _isValid;

        public event MethodInvoker ConsiderationChanged;

        #region Constructors

        /// <summary>
        /// Abstracting the concept of considerations for trade orders, so the UI does not really worry about the
        /// concept, and server side operational complexity of it.
        /// </summary>
        /// <param name="selectorIncrement">An instance of a selector increment, defining how selectors that have buttons for incremental adjustment work</param>
        public ConsiderationOrderControl(ISelectorIncrement selectorIncrement)
        {
            InitializeComponent();
            _selectorIncrement = selectorIncrement;
            priceSelector.OnButtonClick += PriceSelector_OnButtonClick;
        }

        #endregion

        #region Public properties

        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return priceSelector.Instrument;
            }
            set
            {
                priceSelector.Instrument = value;
            }
        }

        /// <summary>
        /// The setter only stores the string and does not update the selector. The next selector
        /// key-up or value change overwrites it.
        /// </summary>
        public string Consideration
        {
            get { return _consideration; }
            set
            {
                _consideration = value;
            }
        }

        public string Currency
        {
            get { return _currency; }
            set
            {
                // The label is rewritten only when the currency actually changes. Assigning the
                // same value again leaves Text and Enabled untouched.
                if (_currency != value)
                {
                    _currency = value;
                    lblCurrency.Text = _currency;
                    lblCurrency.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Hides Control.Enabled, so the getter returns the last value set through this property
        /// rather than the inherited state. The selector is toggled explicitly as well.
        /// </summary>
        public new bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                priceSelector.Enabled = _enabled;
                base.Enabled = _enabled;
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        #endregion
        #region Events

        private void OnConsiderationChanged()
        {
            _isValid = true;
            // Invariant culture keeps "." as the decimal separator whatever the user's locale; for
            // example, a value of 1500.5 becomes "1500.5".
            _consideration = priceSelector.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Zero or negative amounts are invalid. A value of 0 sets IsValid to false, but
            // ConsiderationChanged is still raised.
            if (priceSelector.Value <= 0)
            {
                _isValid = false;
            }

            // Copying the delegate before the null check keeps the call safe from a handler being
            // removed between the check and the call.
            MethodInvoker considerationChanged = ConsiderationChanged;
            if (considerationChanged != null) { considerationChanged(); }
        }

        private void ConsiderationIncrement()
        {
            _isValid = true;
            // Sets the step the selector uses for its buttons, computed from the current value and
            // the button's direction. The returned step is converted to decimal for Increment.
            priceSelector.Increment = _selectorIncrement.GetIncrement(priceSelector.Value, priceSelector.IsUpDirection).ToDecimal();
            // A non-positive value is clamped to 0 and marked invalid. This method does not raise
            // ConsiderationChanged itself.
            if (priceSelector.Value <= 0)
            {
                priceSelector.Value = 0;
                _isValid = false;
            }
        }

        /// <summary>
        /// Clears the selector's text and Consideration but leaves IsValid and Currency as they
        /// were.
        /// </summary>
        public void ResetControl()
        {
            priceSelector.ResetText();
            _consideration = string.Empty;
        }
        #endregion

        #region Event handlers

        private void PriceSelectorKeyUp(object sender, KeyEventArgs e)
        {
            OnConsiderationChanged();
        }

        private void PriceSelector_OnButtonClick()
        {
            ConsiderationIncrement();
        }

        private void PriceSelectorValueChanged(object sender, EventArgs e)
        {
            OnConsiderationChanged();
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            RangeErrorDefault rangeErrorDefault1 = new RangeErrorDefault();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.priceSelector = new L2.CommonControls.DealTicket.ConsiderationPriceSelector();
            ((System.ComponentModel.ISupportInitialize)(this.priceSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrency
            // 
            this.lblCurrency.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrency.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency.ForeColor = System.Drawing.Color.White;
            this.lblCurrency.Location = new System.Drawing.Point(1, 3);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(10, 14);
            this.lblCurrency.TabIndex = 1;
            // 
            // priceSelector
            // 
            this.priceSelector.AlignSpinStep = false;
            this.priceSelector.AllowBackgroundSetting = false;
            this.priceSelector.AlwaysValid = false;
            this.priceSelector.BackColor = System.Drawing.Color.LightCoral;
            this.priceSelector.BackColorWhenValid = System.Drawing.Color.White;
            this.priceSelector.DefaultValue = 0D;
            this.priceSelector.DoNotScaleOTC = false;
            this.priceSelector.EmptyIsError = true;
            this.priceSelector.IfDisabledDisplayDefaultValue = false;
            this.priceSelector.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.priceSelector.IsLimitHighInvalid = false;
            this.priceSelector.LimitHigh = 2147483647D;
            this.priceSelector.LimitLow = 0D;
            this.priceSelector.Location = new System.Drawing.Point(12, 0);
            this.priceSelector.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.priceSelector.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.priceSelector.Name = "priceSelector";
            this.priceSelector.RangeError = rangeErrorDefault1;
            this.priceSelector.SelectContentOnFocus = false;
            this.priceSelector.Size = new System.Drawing.Size(68, 20);
            this.priceSelector.TabIndex = 147;
            this.priceSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.priceSelector.TickSizeCheck = false;
            this.priceSelector.ValidOverride = false;
            this.priceSelector.Value = 0D;
            this.priceSelector.ZeroIsError = true;
            this.priceSelector.ValueChanged += new System.EventHandler(this.PriceSelectorValueChanged);
            this.priceSelector.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PriceSelectorKeyUp);
            // 
            // ConsiderationOrderControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.priceSelector);
            this.Controls.Add(this.lblCurrency);
            this.Name = "ConsiderationOrderControl";
            this.Size = new System.Drawing.Size(80, 20);
            ((System.ComponentModel.ISupportInitialize)(this.priceSelector)).EndInit();
            this.ResumeLayout(false);

        }

        private ConsiderationPriceSelector priceSelector;

        #endregion
        private System.Windows.Forms.Label lblCurrency;

    }

    /// <summary>
    /// Error message to display if the stop level is out of range.
    /// Background colour derived from <see cref="L2.CommonControls.VisualStyle.PreDefinedColours.L2ScreenColours.L2ControlBackground"/>
    /// </summary>
    public sealed class SoftStopLimitRangeError : IRangeError
    {
        /// <summary>
        /// Message supplied at construction, exposed unchanged through SoftWarnMessage.
        /// </summary>
        private readonly string _softWarnMessage;
        
        public SoftStopLimitRangeError(string softWarnMessage)
        {
            _softWarnMessage = softWarnMessage;
        }
        
        public Color BackColor
        {
            // Every instance returns the same shared control background colour.
            get { return L2.CommonControls.VisualStyle.PreDefinedColours.L2ScreenColours.L2ControlBackground; }
        }

        public string SoftWarnMessage
        {
            get { return _softWarnMessage; }
        }
    }
}
