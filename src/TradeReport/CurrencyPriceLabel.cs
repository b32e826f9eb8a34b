/*
 * Label that shows "Price (ISO code)" for the currency of the assigned instrument, or for a
 * currency set directly.
 */
using System.Windows.Forms;

namespace L2.CommonControls.TradeReport
{
    using Business;
    using GeneralFunctionLibrary;

    internal class CurrencyPriceLabel : Label
    {
        private Currency _currency;
        public InstrumentDefinitionClass Instrument
        {
            set
            {
                // A null instrument is ignored, and its currency is only forwarded when it differs
                // from the stored one.
                if (((InstrumentDefinitionFields)value)?.Currency != _currency && value != null)
                {
                    Currency = ((InstrumentDefinitionFields)value).Currency;
                }
            }
        }

        public Currency Currency
        {
            get => _currency;
            set
            {
                // Null and unchanged currencies leave the text as it is, so the label keeps
                // showing the last currency accepted.
                if (value != _currency && value != null)
                {
                    _currency = value;
                    Text = string.Format("Price ({0})", value.IsoCode);
                }
            }
        }
    }
}
