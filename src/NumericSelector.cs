using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls
{
    /// <summary>
    /// Numeric field that checks its value against soft limits (LimitLow/LimitHigh) inside the hard
    /// Minimum/Maximum, and reports the result as a RangeError and through IValidatable.
    /// </summary>
    public class NumericSelector : NumericUpDown, IValidatable
    {
        #region Private Data Members

        private readonly bool _useWheel;
        private IRangeError _rangeError = new NoRangeError();
        private decimal _limitHigh = decimal.MaxValue;
        private decimal _limitLow = decimal.MinValue;
        private decimal _defaultValue;
        private decimal _quantumSize;
        private Color _backColorWhenValid = SystemColors.Window;

        #endregion

        #region Construction

        public NumericSelector(bool useWheel)
        {
            _useWheel = useWheel;
            // Mono docks the text box over the whole field, under the spin buttons, which hid a
            // right-aligned value: brought to the front, it docks last, beside the buttons.
            if (Type.GetType("Mono.Runtime") != null) Controls[1].BringToFront();
        }

        #endregion

        #region Events

        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

        #endregion

        #region Properties

        /// <summary>Above this value the field is in error, when IsLimitHighInvalid is set.</summary>
        public decimal LimitHigh
        {
            get { return _limitHigh; }
            set { _limitHigh = value; CheckRange(); }
        }

        /// <summary>Below this value the field is in error.</summary>
        public decimal LimitLow
        {
            get { return _limitLow; }
            set { _limitLow = value; CheckRange(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        public bool IsLimitHighInvalid { get; set; }

        /// <summary>The quantum, e.g. a lot: a value that is not a whole number of quanta is in error (0: any value).</summary>
        public decimal QuantumSize
        {
            get { return _quantumSize; }
            set { _quantumSize = value; CheckRange(); }
        }

        public bool ZeroIsError { get; set; }

        public bool EmptyIsError { get; set; }

        /// <summary>The field is always valid, whatever its value.</summary>
        public bool AlwaysValid { get; set; }

        /// <summary>The owner has accepted the value: the field is valid even with a range error.</summary>
        public bool ValidOverride { get; set; }

        /// <summary>The range check colours the background; otherwise the owner sets it.</summary>
        public bool AllowBackgroundSetting { get; set; }

        /// <summary>The spin buttons step to whole multiples of Increment.</summary>
        public bool AlignSpinStep { get; set; }

        public bool SelectContentOnFocus { get; set; }

        /// <summary>A disabled field shows DefaultValue.</summary>
        public bool IfDisabledDisplayDefaultValue { get; set; }

        public Color BackColorWhenValid
        {
            get { return _backColorWhenValid; }
            set { _backColorWhenValid = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IRangeError RangeError
        {
            get { return _rangeError; }
            set
            {
                bool wasValid = IsValid;
                _rangeError = value ?? new NoRangeError();
                if (AllowBackgroundSetting)
                {
                    BackColor = _rangeError is NoRangeError ? BackColorWhenValid : _rangeError.BackColor;
                }
                if (wasValid != IsValid && ValidationChanged != null)
                {
                    ValidationChanged(this, IsValid);
                }
            }
        }

        [Browsable(false)]
        public virtual bool IsValid
        {
            get { return AlwaysValid || ValidOverride || !(_rangeError is RangeErrorDefault); }
        }

        #endregion

        #region Range Checking

        /// <summary>Tells the listeners the current validity, for a check a derived class has rerun.</summary>
        protected void FireValidationChanged()
        {
            var handler = ValidationChanged;
            if (handler != null)
            {
                handler(this, IsValid);
            }
        }

        /// <summary>
        /// A value outside the limits, a zero (ZeroIsError), an empty field (EmptyIsError) or a value
        /// off the quantum is a range error; otherwise a previous error is cleared and a warning set
        /// by a derived check is kept.
        /// </summary>
        protected virtual void CheckRange()
        {
            decimal value = Value;
            bool inError = (ZeroIsError && value == 0)
                           || (EmptyIsError && string.IsNullOrEmpty(Text))
                           || value < _limitLow
                           || (IsLimitHighInvalid && value > _limitHigh)
                           || (_quantumSize > 0 && value % _quantumSize != 0);
            if (inError)
            {
                RangeError = new RangeErrorDefault();
            }
            else if (!(RangeError is RangeWarningDefault))
            {
                RangeError = new NoRangeError();
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            CheckRange();
            base.OnValueChanged(e);
        }

        private int _parsingTypedText;

        /// <summary>The value is being taken from what the user types: the text stays as typed.</summary>
        protected bool ParsingTypedText
        {
            get { return _parsingTypedText > 0; }
        }

        /// <summary>
        /// While the user types, reading Value takes in the text without writing it back, so the
        /// text and the caret stay where the user left them.
        /// </summary>
        protected override void ValidateEditText()
        {
            if (!ContainsFocus)
            {
                base.ValidateEditText();
                return;
            }
            // Reading Value while the value changes parses again, so the calls nest.
            _parsingTypedText++;
            try
            {
                ParseEditText();
            }
            finally
            {
                _parsingTypedText--;
            }
        }

        protected override void UpdateEditText()
        {
            if (ParsingTypedText) return;
            base.UpdateEditText();
        }

        #endregion

        #region Spin Buttons, Wheel and Focus

        public override void UpButton()
        {
            if (AlignSpinStep && Increment > 0)
            {
                Value = Math.Min(Maximum, (Math.Floor(Value / Increment) + 1) * Increment);
                return;
            }
            base.UpButton();
        }

        public override void DownButton()
        {
            if (AlignSpinStep && Increment > 0)
            {
                Value = Math.Max(Minimum, (Math.Ceiling(Value / Increment) - 1) * Increment);
                return;
            }
            base.DownButton();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_useWheel)
            {
                base.OnMouseWheel(e);
            }
            else
            {
                HandledMouseEventArgs handled = e as HandledMouseEventArgs;
                if (handled != null) handled.Handled = true;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (SelectContentOnFocus)
            {
                Select(0, Text.Length);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!Enabled && IfDisabledDisplayDefaultValue)
            {
                Text = DefaultValue.ToString("F" + DecimalPlaces);
            }
        }

        #endregion
    }
}
