// Stand-in for the price distance rules of L2.Business.OrderManager.PriceDistanceRules (which
// warn when an order's level or notional value is too far from the market), L2.Business'
// currency map and converter, the OTC instrument types and the remote logger's message types,
// which can't be had. The rules' limits and the exchange rates come from the stand-in data:
// the PriceDistanceRules element, an OTC instrument's priceDistance/maxNotional and Currencies.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.StandIn;

namespace L2.Business.OrderManager.PriceDistanceRules
{
    /// <summary>A rule set: how far an order's level may be from the market, and its largest notional value.</summary>
    public interface IPriceDistanceRules
    {
        /// <summary>The market price the level is measured from.</summary>
        double MarketPrice { get; set; }

        /// <summary>The limit the last failed check broke, as the warning shows it ("5%", "EUR 1,000,000").</summary>
        string DistanceText { get; }

        bool IsPriceInRange(double price);

        bool IsNotionalInRange(decimal notionalInEuro);
    }

    /// <summary>
    /// A level is in range within MaxPercent of the market price; a notional value up to
    /// MaxNotional euros. A limit the data doesn't give (NaN, or a notional of 0) always passes.
    /// </summary>
    public abstract class PriceDistanceRulesBase : IPriceDistanceRules
    {
        protected PriceDistanceRulesBase(double maxPercent, decimal maxNotional)
        {
            MaxPercent = maxPercent;
            MaxNotional = maxNotional;
        }

        public double MarketPrice { get; set; }
        public double MaxPercent { get; private set; }
        public decimal MaxNotional { get; private set; }
        public string DistanceText { get; private set; }

        public bool IsPriceInRange(double price)
        {
            DistanceText = MaxPercent.ToString(CultureInfo.InvariantCulture) + "%";
            return double.IsNaN(MaxPercent) || Math.Abs(price - MarketPrice) <= Math.Abs(MarketPrice) * MaxPercent / 100;
        }

        public bool IsNotionalInRange(decimal notionalInEuro)
        {
            DistanceText = "EUR " + MaxNotional.ToString("N0", CultureInfo.InvariantCulture);
            return MaxNotional <= 0 || notionalInEuro <= MaxNotional;
        }
    }

    /// <summary>A named set of limits from the data's PriceDistanceRules element.</summary>
    public class DistanceRulesValues
    {
        private DistanceRulesValues(string name)
        {
            XElement rules = StandInData.Document.Root.Element("PriceDistanceRules");
            string percent = rules == null ? null : StandInData.Attribute(rules, name);
            MaxPercent = percent == null ? double.NaN : double.Parse(percent, CultureInfo.InvariantCulture);
        }

        public double MaxPercent { get; private set; }

        /// <summary>Equities during an auction or while the book is crossed.</summary>
        public static DistanceRulesValues AuctionPeriodValues
        {
            get { return new DistanceRulesValues("auction"); }
        }

        public static DistanceRulesValues EquityValues
        {
            get { return new DistanceRulesValues("equity"); }
        }

        internal static DistanceRulesValues NonEquityValues
        {
            get { return new DistanceRulesValues("nonEquity"); }
        }

        internal static DistanceRulesValues USAccountValues
        {
            get { return new DistanceRulesValues("usAccount"); }
        }
    }

    public class EquityPriceDistanceRules : PriceDistanceRulesBase
    {
        public EquityPriceDistanceRules(DistanceRulesValues values) : base(values.MaxPercent, 0)
        {
        }
    }

    public class NonEquityPriceDistanceRules : PriceDistanceRulesBase
    {
        public NonEquityPriceDistanceRules() : base(DistanceRulesValues.NonEquityValues.MaxPercent, 0)
        {
        }
    }

    /// <summary>The rules for a client's US account.</summary>
    public class USAccountPriceDistanceRules : PriceDistanceRulesBase
    {
        public USAccountPriceDistanceRules() : base(DistanceRulesValues.USAccountValues.MaxPercent, 0)
        {
        }
    }

    /// <summary>
    /// A Dordalix user's rules for one OTC instrument: its priceDistance (percent; the non-equity
    /// value when it has none) and maxNotional (euros) in the data.
    /// </summary>
    public class DordalixDistanceRules : PriceDistanceRulesBase
    {
        public const string NotionalWarningText = "Notional value more than {0}. \nProceed?";

        public DordalixDistanceRules(InstrumentDefinitionOTC instrument)
            : base(Limit(instrument, "priceDistance", DistanceRulesValues.NonEquityValues.MaxPercent), (decimal)Limit(instrument, "maxNotional", 0))
        {
        }

        /// <summary>The limit the instrument's record in the data gives, or the fallback.</summary>
        private static double Limit(InstrumentDefinitionOTC instrument, string name, double fallback)
        {
            XElement list = StandInData.Document.Root.Element("Instruments");
            XElement element = instrument == null || list == null ? null
                : list.Elements("Instrument").FirstOrDefault(e => StandInData.Attribute(e, "symbol") == instrument.Symbol);
            string value = element == null ? null : StandInData.Attribute(element, name);
            return value == null ? fallback : double.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Runs a rule set's checks on an order's level and notional value.</summary>
    public static class DistanceRulesInjector
    {
        public static bool CheckPriceDistanceForInstrument(IPriceDistanceRules rules, double price, double marketPrice)
        {
            rules.MarketPrice = marketPrice;
            return rules.IsPriceInRange(price);
        }

        /// <summary>The notional value (level times quantity) in euros against the rules; a currency without a rate passes.</summary>
        public static bool CheckNotionalValue(IPriceDistanceRules rules, double price, decimal quantity, string currency)
        {
            Currency from = CurrencyMap.Instance.GetCurrencyByName(currency);
            Currency euro = CurrencyMap.Instance.GetCurrencyByName("EUR");
            if (from == null || euro == null) return true;
            return rules.IsNotionalInRange(new CurrencyConverter(from, euro, 0).Convert((decimal)price * quantity));
        }
    }
}

namespace L2.Business
{
    /// <summary>The currencies the data's Currencies element lists, by ISO code.</summary>
    public class CurrencyMap
    {
        private static readonly CurrencyMap _instance = new CurrencyMap();

        public static CurrencyMap Instance
        {
            get { return _instance; }
        }

        /// <summary>The currency with that ISO code, or null when the data doesn't list it.</summary>
        public Currency GetCurrencyByName(string isoCode)
        {
            return Rate(isoCode) == 0 ? null : new Currency { IsoCode = isoCode };
        }

        /// <summary>How many units of the currency one euro buys (0 when unknown).</summary>
        internal static decimal Rate(string isoCode)
        {
            XElement list = StandInData.Document.Root.Element("Currencies");
            XElement element = list == null || isoCode == null ? null
                : list.Elements("Currency").FirstOrDefault(e => StandInData.Attribute(e, "iso") == isoCode);
            return element == null ? 0 : decimal.Parse(StandInData.Attribute(element, "perEuro"), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Converts amounts between two currencies at the data's rates; the style is how the real one formats them.</summary>
    public class CurrencyConverter : ICurrencyConverter
    {
        private readonly Currency _from;
        private readonly Currency _to;

        public CurrencyConverter(Currency from, Currency to, int style)
        {
            _from = from;
            _to = to;
        }

        public decimal Convert(decimal amount)
        {
            return amount / CurrencyMap.Rate(_from.IsoCode) * CurrencyMap.Rate(_to.IsoCode);
        }

        /// <summary>Units of the target currency per unit of the source, when the data lists both.</summary>
        public double Rate
        {
            get { return IsRateValid ? (double)Convert(1m) : 0; }
        }

        public bool IsRateValid
        {
            get { return _from != null && _to != null && CurrencyMap.Rate(_from.IsoCode) != 0 && CurrencyMap.Rate(_to.IsoCode) != 0; }
        }

        /// <summary>The data's rates are fixed: a new listener is told of the rate at once.</summary>
        public event EventHandler ExchangeRateUpdate
        {
            add { value(this, EventArgs.Empty); }
            remove { }
        }
    }
}

namespace L2.Business.InstrumentDefinition.InstrumentTypes
{
    /// <summary>Kinds of instrument an OTC instrument's InstrumentType names.</summary>
    public enum InstrumentTypeEnum
    {
        EQUITY
    }
}

namespace L2.Messaging.RemoteLogging
{
    public enum MessageType
    {
        Information
    }
}
