/*
 * Describes one executed trade against an accepted quote, for display through data binding.
 * Direction, volume, price, instrument and quote are fixed at construction. Consideration,
 * charges, total and identifier start null and can be set only from within the same assembly; each
 * setter raises PropertyChanged so bound views refresh. The currency prefix is looked up from the
 * quote's currency code once, in the constructor.
 */
using System.ComponentModel;
using L2.Business;
using L2.Business.RetailServiceProvider;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.RetailServiceProvider
{
    public class RetailServiceProviderTrade :
        IRetailServiceProviderTrade, INotifyPropertyChanged
    {
        private readonly IRetailServiceProviderAcceptedQuote _quote;
        private readonly TradeDirection _tradedDirection;
        private readonly long _tradedVolume;
        private readonly decimal _tradedPrice;
        private readonly InstrumentDefinitionClass _instrument;

        /// <summary>
        /// These stay null until assembly-internal code assigns them, so a view can show them as
        /// not yet known.
        /// </summary>
        private decimal? _consideration;
        private decimal? _charges;
        private decimal? _total;
        private string _currencyPrefix;
        private RetailServiceProviderIdentifier _identifier;

        public RetailServiceProviderTrade(IRetailServiceProviderAcceptedQuote quote, TradeDirection tradedDirection,
            long tradedVolume, decimal tradedPrice, InstrumentDefinitionClass instrument)
        {
            _quote = quote;
            _tradedDirection = tradedDirection;
            _tradedVolume = tradedVolume;
            _tradedPrice = tradedPrice;
            _instrument = instrument;
            // Reads quote.Currency, so quote must not be null; the prefix is fixed here and
            // CurrencyPrefix never recomputes it.
            _currencyPrefix = GetCurrencyPrefix(quote.Currency);
        }

        // Events

        public event PropertyChangedEventHandler PropertyChanged;

        // Properties

        public IRetailServiceProviderAcceptedQuote Quote => _quote;

        public TradeDirection TradedDirection => _tradedDirection;

        public long TradedVolume => _tradedVolume;

        public decimal TradedPrice => _tradedPrice;

        public InstrumentDefinitionClass Instrument => _instrument;

        public RetailServiceProviderIdentifier Identifier
        {
            get => _identifier;
            internal set
            {
                _identifier = value;
                // The string must match the property name exactly, or bound views will not
                // refresh; the event fires even when the value is unchanged.
                OnPropertyChanged("Identifier");
            }
        }

        public decimal? Consideration
        {
            get => _consideration;
            internal set
            {
                _consideration = value;
                OnPropertyChanged("Consideration");
            }
        }

        public decimal? Charges
        {
            get => _charges;
            internal set
            {
                _charges = value;
                OnPropertyChanged("Charges");
            }
        }

        public decimal? Total
        {
            get => _total;
            internal set
            {
                _total = value;
                OnPropertyChanged("Total");
            }
        }

        public string CurrencyPrefix => _currencyPrefix;

        private string GetCurrencyPrefix(string isoCode)
        {
            // A null or empty code, or one the map does not know, yields an empty prefix rather
            // than an exception.
            if (string.IsNullOrEmpty(isoCode)) return string.Empty;

            Currency currency = CurrencyMap.Instance.GetCurrencyByName(isoCode);
            // Casting to object forces a reference null check, bypassing any overloaded equality
            // operator on Currency.
            if ((object)currency == null) return string.Empty;

            return currency.Prefix;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps an unsubscribe on another thread from nulling
            // it between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
