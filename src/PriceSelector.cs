/*
 * Price entry control that stores its value, limits and default in the base NumericSelector in
 * scaled units and exposes them as doubles in instrument units, dividing by the factor
 * ScaleFactorToApply returns. Setting Instrument, a value change and the up and down buttons each
 * refresh DecimalPlaces from the stored value and the instrument. When TickSizeCheck is on,
 * CheckRange marks a price that is not a multiple of the instrument's tick size with a warning
 * colour and tooltip before the base range check runs.
 */
using System;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Extension;
using InstrumentDefinitionClass = L2.Business.InstrumentDefinitionClass;
using InstrumentDefinitionOTC = L2.Business.InstrumentDefinitionOTC;
using System.ComponentModel;

namespace L2.CommonControls
{
    public class PriceSelector : NumericSelector
    {
       private InstrumentDefinitionClass _instrument;


        protected readonly ToolTip toolTip1;
        private bool _tickSizeCheck;

        /// <summary>
        /// Hidden from the property grid and from designer-generated code. Assigning the same
        /// instance again skips the decimal-place refresh.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                if (_instrument != value)
                {
                    _instrument = value;
                    UpdateDecimalPlaces();    
                }
            }
        }

        /// <summary>
        /// The check works on the unscaled Value: with tick size 0.25, a price of 1.30 leaves 1.30
        /// % 0.25 = 0.05 and sets a warning, while 1.25 clears both the warning and the tooltip. A
        /// tick size of 0 or less counts as valid. Without TickSizeCheck, an instrument or a tick
        /// matrix, RangeError is left as it was.
        /// </summary>
        protected override void CheckRange()
        {
            if (TickSizeCheck && Instrument != null && Instrument.TickMatrix != null)
            {
                decimal tickSize = Instrument.TickMatrix.GetTickSize(Value.ToDecimal());
                if (tickSize > 0 && Value.ToDecimal() % tickSize != 0)
                {
                    RangeError = new RangeWarningDefault();
                    toolTip1.SetToolTip(this, "Invalid price increment");
                }
                else
                {
                    toolTip1.RemoveAll();
                    RangeError = new NoRangeError();   
                }
            }
            base.CheckRange();
        }

        public bool TickSizeCheck
        {
            get { return _tickSizeCheck; }
            set { _tickSizeCheck = value; }
        }

        /// <summary>
        /// Never returns zero: a null or non-OTC instrument, DoNotScaleOTC set, or an OTC
        /// ScaleFactor of 0 all give 1.
        /// </summary>
        public static decimal ScaleFactorToApply(InstrumentDefinitionClass instrument, bool doNotScaleOTC)
        {
            InstrumentDefinitionOTC instrumentOTC = instrument as InstrumentDefinitionOTC;
            if (instrumentOTC != null && !doNotScaleOTC)
            {
                if (instrumentOTC.ScaleFactor != 0)
                    return instrumentOTC.ScaleFactor;
            }

            return 1.0M;
        }
        public virtual bool DoNotScaleOTC { get; set; }

        /// <summary>
        /// Hides rather than overrides the base member, so code holding a NumericSelector reference
        /// sees the scaled decimal. With ScaleFactor 100, setting 1.5 stores 150 and the getter
        /// returns 1.5; the setter then reruns CheckRange.
        /// </summary>
        public double Value
        {
            get
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    return Convert.ToDouble(base.Value / sFtoApply);
                }
                return Convert.ToDouble(base.Value);
            }
            set
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    base.Value = value.ToDecimal() * sFtoApply;
                }
                else
                {
                    base.Value = value.ToDecimal();
                }
                CheckRange();
            }
        }

        /// <summary>
        /// Scaled the same way as Value, but setting a limit does not rerun CheckRange.
        /// </summary>
        public double LimitHigh
        {
            get
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    return Convert.ToDouble(base.LimitHigh/sFtoApply);
                }
                return Convert.ToDouble(base.LimitHigh);
            }
            set
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    base.LimitHigh = value.ToDecimal() * sFtoApply;
                }
                else
                {
                    base.LimitHigh = value.ToDecimal();
                }
            }
        }

        public double LimitLow
        {
            get
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    return Convert.ToDouble(base.LimitLow/sFtoApply);
                }
                return Convert.ToDouble(base.LimitLow);
            }
            set
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    base.LimitLow = value.ToDecimal() * sFtoApply;
                }
                else
                {
                    base.LimitLow = value.ToDecimal();
                }
            }
        }

        public double DefaultValue
        {
            get
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    return Convert.ToDouble(base.DefaultValue/sFtoApply);
                }
                return Convert.ToDouble(base.DefaultValue);
            }
            set
            {
                decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
                if (sFtoApply != 0)
                {
                    base.DefaultValue = value.ToDecimal() * sFtoApply;
                }
                else
                {
                    base.DefaultValue = value.ToDecimal();
                }
            }
        }
        
        /// <summary>
        /// Minimum starts at decimal.MinValue, so negative prices are accepted until a caller
        /// raises it.
        /// </summary>
        public PriceSelector(bool useWheel = false) : base(useWheel)
        {
            Minimum = decimal.MinValue;
            ZeroIsError = true;
            toolTip1 = new ToolTip();
        }

        /// <summary>
        /// Without a tick matrix, stepping is left to the base. Otherwise a zero Value with a
        /// non-zero DefaultValue starts from the default, the matrix increments in instrument
        /// units, and the result is capped at Maximum divided by the scale factor because Maximum
        /// is held in scaled units: Maximum 1000 with ScaleFactor 100 caps at 10.
        /// </summary>
        public override void UpButton()
        {
            if (_instrument == null || _instrument.TickMatrix == null)
            {
                base.UpButton();
                return;
            }

            decimal value = Math.Abs(DefaultValue - 0) > double.Epsilon && Math.Abs(Value - 0) < double.Epsilon
                            ? DefaultValue.ToDecimal()
                            : Value.ToDecimal();
            value = _instrument.TickMatrix.Increment(value);
            decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
            if (value > Maximum / sFtoApply)
            {
                value = Maximum / sFtoApply;
            }
            Value = Convert.ToDouble(value);
            UpdateDecimalPlaces();
        }

        /// <summary>
        /// Mirrors UpButton but compares the scaled result with Minimum, so with ScaleFactor 100
        /// and Minimum 50 any step below 0.5 is raised to 0.5.
        /// </summary>
        public override void DownButton()
        {
            if (_instrument == null || _instrument.TickMatrix == null)
            {
                base.DownButton();
                return;
            }

            decimal value = Math.Abs(DefaultValue - 0) > double.Epsilon && Math.Abs(Value - 0) < double.Epsilon
                                ? DefaultValue.ToDecimal()
                                : Value.ToDecimal();
            value = _instrument.TickMatrix.Decrement(value);
            decimal sFtoApply = ScaleFactorToApply(Instrument, DoNotScaleOTC);
            if (value * sFtoApply < Minimum)
            {
                value = Minimum / sFtoApply;
            }

            Value = Convert.ToDouble(value);
            UpdateDecimalPlaces();
        }

        /// <summary>
        /// Does nothing without an instrument. Off the UI thread it reposts itself with
        /// BeginInvoke, so DecimalPlaces changes later rather than before the call returns.
        /// </summary>
        protected virtual void UpdateDecimalPlaces()
        {
            if (_instrument != null)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(UpdateDecimalPlaces));
                }
                else
                {
                    DecimalPlaces = NumberDecimalPlaces(base.Value);   
                }
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            UpdateDecimalPlaces();
        }

        /// <summary>
        /// Counts the digits after a '.' in the decimal's text, so trailing zeros kept in its scale
        /// count: 12.340 gives 6 - 3 = 3. With no '.' found, IndexOf gives -1 and the count stays
        /// 0. The result is raised to the instrument's own decimal places when an instrument is
        /// set; decimal.MinValue, the starting Minimum, returns 0.
        /// </summary>
        private int NumberDecimalPlaces(decimal dec)
        {
            if (dec == decimal.MinValue) return 0;

            string formattedNumber = dec.ToString();
            int digits = formattedNumber.IndexOf(".") + 1;
            if (digits > 1)
            {
                digits = formattedNumber.Length - digits;
            }
            if (_instrument != null)
            {
                return Math.Max(_instrument.DecimalPlaces(Convert.ToDouble(dec)), digits);
            }
            return digits;
        }
    }
}
