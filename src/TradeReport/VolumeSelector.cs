using System;
using System.Globalization;
using System.Windows.Forms;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// Size box: a size is never negative, so typing "+" or "-" raises PlusEntered or MinusEntered
    /// (the owner picks buy or sell) instead of entering the sign.
    /// </summary>
    public class VolumeSelector : NumericSelector
    {
        private bool _showTrailingZeros;

        public VolumeSelector() : base(false)
        {
        }

        public event EventHandler PlusEntered;
        public event EventHandler MinusEntered;

        /// <summary>Shows the zeros after the decimal point, e.g. 10.50 rather than 10.5.</summary>
        public bool ShowTrailingZeros
        {
            get { return _showTrailingZeros; }
            set
            {
                _showTrailingZeros = value;
                UpdateEditText();
            }
        }

        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            if (e.KeyChar == '+' || e.KeyChar == '-')
            {
                e.Handled = true;
                EventHandler handler = e.KeyChar == '+' ? PlusEntered : MinusEntered;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
                return;
            }
            base.OnTextBoxKeyPress(source, e);
        }

        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (!_showTrailingZeros && !ParsingTypedText && Text.Contains(separator))
            {
                string text = Text.TrimEnd('0').TrimEnd(separator.ToCharArray());
                // An unchanged text raises no TextChanged to clear the flag, so only a change sets it.
                ChangingText = Text != text;
                Text = text;
            }
        }
    }
}
