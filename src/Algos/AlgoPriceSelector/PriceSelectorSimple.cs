/*
 * A NumericUpDown that ignores the mouse wheel and lets callers replace the up and down steps
 * through two delegates. When a delegate is set, the button applies it to the current value and
 * resets DecimalPlaces to the result's count. Otherwise it uses the standard step.
 */
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Algos.AlgoPriceSelector
{
    public class PriceSelectorSimple : NumericUpDown
    {
        public ValueChangeDel ValueChangeUp;
        public ValueChangeDel ValueChangeDown;

        public PriceSelectorSimple()
        {
            MouseWheel += (sender, e) =>
            {
                var handledMouseEventArgs = e as HandledMouseEventArgs;
                // Marking the wheel event handled stops the base control from changing the value.
                if (handledMouseEventArgs != null) handledMouseEventArgs.Handled = true;
            };
        }

        public override void UpButton()
        {
            if (ValueChangeUp != null)
            {
                // The delegate's result must lie within Minimum and Maximum, or setting Value
                // throws.
                Value = ValueChangeUp(Value);
                DecimalPlaces = MathsHelper.NumberDecimalPlaces(Value);
            }
            else
            {
                base.UpButton();
            }
        }

        public override void DownButton()
        {
            if (ValueChangeDown != null)
            {
                Value = ValueChangeDown(Value);
                DecimalPlaces = MathsHelper.NumberDecimalPlaces(Value);
            }
            else
            {
                base.DownButton();
            }
        }
    }
}
