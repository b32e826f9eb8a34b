// Stand-in for the instrument service of L2.Business (InstrumentDefinitionService,
// InstrumentDefinition_Handler and the instrument definitions), which can't be had: the
// instruments come from the stand-in data, and their tick matrix, decimal places and price
// formats are computed from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.InstrumentDefinition;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.AccountManagement;
using L2.Business.Instruments;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary;
using L2.StandIn;

namespace L2.Business.InstrumentDefinition
{
    /// <summary>Tick sizes by price band: each band starts at FromPrice and steps by its tick size.</summary>
    public class TickMatrix
    {
        private readonly SortedList<decimal, decimal> _bands = new SortedList<decimal, decimal>();

        public void AddBand(decimal fromPrice, decimal tickSize)
        {
            _bands[fromPrice] = tickSize;
        }

        public decimal GetTickSize(decimal price)
        {
            decimal tickSize = 0;
            foreach (KeyValuePair<decimal, decimal> band in _bands)
            {
                if (band.Key > price) break;
                tickSize = band.Value;
            }
            return tickSize;
        }

        /// <summary>The next valid price above the price.</summary>
        public decimal Increment(decimal price)
        {
            decimal tickSize = GetTickSize(price);
            if (tickSize <= 0) return price;
            return (Math.Floor(price / tickSize) + 1) * tickSize;
        }

        /// <summary>The next valid price below the price.</summary>
        public decimal Decrement(decimal price)
        {
            decimal tickSize = GetTickSize(price);
            if (tickSize <= 0) return price;
            decimal below = (Math.Ceiling(price / tickSize) - 1) * tickSize;
            decimal lowerTick = GetTickSize(below);
            return lowerTick > 0 && lowerTick < tickSize ? price - lowerTick : below;
        }
    }

    /// <summary>The exchange an instrument trades on.</summary>
    public class ExchangeDefinition
    {
        public string ExchangeID { get; set; }
        public string Name { get; set; }
        /// <summary>The exchange takes orders (the data's tradable="false" says it doesn't).</summary>
        public bool Tradable { get; set; } = true;
        /// <summary>The smallest part of a unit that can be dealt (1: whole units).</summary>
        public double FractionalSize { get; set; } = 1;

        /// <summary>
        /// The order types the exchange takes, as identifier and name: the OTC desk (which also
        /// deals a Dordalix user's orders on a Dordalix exchange) deals at quote, at market or by
        /// working limit and stop orders; an exchange takes market, limit, stop and stop-limit orders.
        /// </summary>
        public DisplayList GetOrderTypes()
        {
            bool desk = ExchangeID == "OTC" || (UserManager.Instance.IsDordalixUser && L2.Business.InstrumentDefinition.Core.Misc.InstrumetHelperCls.IsDordaLixExchange(ExchangeID));
            string[] ids = desk
                ? new[] { OrderType_AtQuote.Type, OrderType_Market.Type, OrderType_LimitOTC.Type, OrderType_StopOTC.Type }
                : new[] { OrderType_Market.Type, OrderType_Limit.Type, OrderType_Stop.Type, OrderType_StopLimit.Type };
            var list = new DisplayList();
            foreach (string id in ids) list.Add(id, OrderType.Create(id, null, double.NaN).Name);
            return list;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? ExchangeID : ExchangeID + " - " + Name;
        }
    }
}

namespace L2.Business.InstrumentDefinition.InstrumentTypes
{
    /// <summary>An instrument of the London Stock Exchange.</summary>
    public class InstrumentDefinitionLSE : L2.Business.InstrumentDefinitionDMA
    {
    }
}

namespace L2.Business.Instruments
{
    /// <summary>One instrument found by a symbol search.</summary>
    public class SymbolSearchResultElement
    {
        public SymbolSearchResultElement(L2.Business.InstrumentDefinitionClass instrument)
        {
            Instrument = instrument;
        }

        public L2.Business.InstrumentDefinitionClass Instrument { get; private set; }

        public string Symbol
        {
            get { return Instrument.Symbol; }
        }

        public string Name
        {
            get { return Instrument.Name; }
        }

        /// <summary>The suffix of the symbol: its exchange.</summary>
        public string SymSfx
        {
            get { return Instrument.SymbolSfx; }
        }

        public bool IsOTC
        {
            get { return Instrument is L2.Business.InstrumentDefinitionOTC; }
        }

        public bool IsEquity
        {
            get { return Instrument is InstrumentDefinitionLSE; }
        }

        public bool IsBetting
        {
            get { return Instrument.IsBetting; }
        }

        public bool IsCFD
        {
            get { return Instrument.IsCFD; }
        }

        public bool IsPhysical
        {
            get { return Instrument.IsPhysical; }
        }

        /// <summary>The site types it is dealt on, joined by '+' (for example "C+M").</summary>
        public string SiteType
        {
            get { return string.Join("+", (Instrument.SiteTypes ?? string.Empty).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)); }
        }

        /// <summary>The instrument's fields joined by '#': name, type, currency, site types, period (the fifth).</summary>
        public string StrategyDescription
        {
            get { return string.Join("#", Instrument.Name, Instrument.Type, Instrument.Currency, Instrument.SiteTypes, Instrument.Period); }
        }
    }
}

namespace L2.Business
{
    public enum InstrumentDefinitionType
    {
        L2,
        OTC
    }

    /// <summary>The identifying fields of an instrument.</summary>
    public class InstrumentDefinitionFields
    {
        public string Symbol { get; set; }
        public string SymbolSfx { get; set; }
        public string Name { get; set; }

        public string DisplaySymbol
        {
            get { return Symbol; }
        }

        /// <summary>The currency the instrument is priced in.</summary>
        public Currency Currency
        {
            get { return CurrencyMappingFactory.Instance.GetCurrency(((InstrumentDefinitionClass)this).Currency); }
        }
    }

    public class InstrumentDefinitionClass : InstrumentDefinitionFields
    {
        public InstrumentDefinitionType Type { get; set; }
        public InstrumentDefinitionClass AltInstrument { get; set; }
        public string MTFTicker { get; set; }
        public string SecurityDescription { get; set; }
        public new string Currency { get; set; }
        public string Isin { get; set; }
        public ExchangeDefinition Exchange { get; set; }

        /// <summary>The exchange the instrument is listed on.</summary>
        public string SecurityExchange
        {
            get { return Exchange == null ? null : Exchange.ExchangeID; }
        }
        public string Country { get; set; }
        public string Segment { get; set; }
        public string Sector { get; set; }
        public string Crest { get; set; }
        public string MinimumReserveOrderValue { get; set; }
        public string ExchangeMarketSize { get; set; }
        public string AverageDailyTurnover { get; set; }
        /// <summary>The smart order routing group: the instruments of one stock on its venues share it.</summary>
        public string SOR_Value { get; set; }
        /// <summary>Traded on several venues at once.</summary>
        public bool Hybrid { get; set; }
        public TickMatrix TickMatrix { get; set; }
        /// <summary>The dealing period of an OTC instrument (DFB or a month "yyyyMM").</summary>
        public string Period { get; set; }
        /// <summary>The site types (AccountSiteType abbreviations) the instrument is dealt on.</summary>
        public string SiteTypes { get; set; }
        /// <summary>The site types it is dealt on (SiteTypes); empty for none.</summary>
        public string SiteType
        {
            get { return SiteTypes; }
        }
        /// <summary>A knockout: the deal closes when the price reaches the order's knockout level.</summary>
        public bool IsKnockout { get; set; }
        /// <summary>The premium of a guaranteed stop on it (the data's premiumFactor), or null; and its unit (premiumUnit, else points).</summary>
        public double? LRPremiumFactor { get; set; }
        public LimitedRiskPremiumFactorUnit LRPremiumFactorUnit { get; set; }

        /// <summary>The denominator of the price's fractional part (FX pips), as text.</summary>
        public string TickDenominator { get; set; }

        /// <summary>
        /// The level a stop (or, for the order threshold, a limit) reaches at the distance from the
        /// price: a buyer's stop lies below the price, by the distance and any guaranteed-stop
        /// premium; a buyer's limit above it; the other way round for a seller.
        /// </summary>
        public double CalculateEstimatedCRPLevel(double price, double distance, double premium, L2.GeneralFunctionLibrary.EnumTypes.TradeDirection direction, L2.Business.TradeBook.DataModel.PriceThresholds type)
        {
            int below = direction == L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Buy ? -1 : 1;
            return type == L2.Business.TradeBook.DataModel.PriceThresholds.OrderPriceThreshold
                ? price - below * distance
                : price + below * (distance + premium);
        }

        public bool IsCFD
        {
            get { return (SiteTypes ?? string.Empty).Contains(AccountSiteType.SiteTypeCfdAbr); }
        }

        public bool IsBetting
        {
            get { return (SiteTypes ?? string.Empty).Contains(AccountSiteType.SiteTypeBettingAbr); }
        }

        /// <summary>Retail service providers quote it; its book is an order book or a quote book.</summary>
        public bool IsEnabledForRSP { get; set; }
        public bool IsOrderBook { get; set; }
        public bool IsQuoteBook { get; set; }

        public bool IsPhysical
        {
            get { return (SiteTypes ?? string.Empty).Contains(AccountSiteType.SiteTypePhysicalAbr); }
        }

        /// <summary>What a deal's size counts: an amount per point (OTC), contracts (futures) or shares.</summary>
        public L2.Business.OrderManager.SizeUnitType SizeUnitType
        {
            get
            {
                return this is InstrumentDefinitionOTC ? L2.Business.OrderManager.SizeUnitType.AmountPerPoint
                       : this is InstrumentDefinitionFuture ? L2.Business.OrderManager.SizeUnitType.Contracts
                       : L2.Business.OrderManager.SizeUnitType.Shares;
            }
        }

        public InstrumentIdentifier Identifier
        {
            get { return new InstrumentIdentifier(Type); }
        }

        /// <summary>The decimal places of the tick size at that price.</summary>
        public int DecimalPlaces(double price)
        {
            if (TickMatrix == null || double.IsNaN(price) || double.IsInfinity(price)) return 0;
            decimal tickSize = TickMatrix.GetTickSize(Convert.ToDecimal(price));
            return BitConverter.GetBytes(decimal.GetBits(tickSize / 1.000000000000000000000000000000000m)[3])[2];
        }

        /// <summary>The price with the decimal places of its tick size; no price (NaN) shows empty.</summary>
        public string FormatPriceAsString(double price)
        {
            if (double.IsNaN(price)) return string.Empty;
            return price.ToString("N" + DecimalPlaces(price), CultureInfo.InvariantCulture);
        }

        /// <summary>The price as FormatPriceAsString shows it; the base definition applies no scale factor.</summary>
        public string FormatPriceAsStringNoScaling(double price)
        {
            return FormatPriceAsString(price);
        }

        /// <summary>The price as FormatPriceAsStringNoScaling shows it, with or without thousands separators.</summary>
        public string FormatPriceAsStringNoScaling(double price, bool thousandsSeparator)
        {
            string text = FormatPriceAsString(price);
            return thousandsSeparator ? text : text.Replace(",", string.Empty);
        }

        /// <summary>Formats the order sizes: OTC sizes are amounts per point to two places, exchange sizes whole shares or contracts.</summary>
        public IVolumeFormatter CreateVolumeFormatter()
        {
            return new VolumeFormatter(this is InstrumentDefinitionOTC ? 2 : 0);
        }

        public override string ToString()
        {
            return Symbol;
        }
    }

    public class InstrumentDefinitionOTC : InstrumentDefinitionClass
    {
        public decimal ScaleFactor { get; set; }
        /// <summary>The size of one contract (the data's lotSize).</summary>
        public decimal LotSize { get; set; }

        /// <summary>The dealing period as the market shows it: the period, else DFB (daily funded).</summary>
        public string DisplayPeriod
        {
            get { return string.IsNullOrEmpty(Period) ? "DFB" : Period; }
        }

        /// <summary>The kind of market, e.g. SHARES, INDICES or EQUITY_OPTION.</summary>
        public string InstrumentType { get; set; }

        /// <summary>The last day the market is dealt (the data's expires), or none.</summary>
        public DateTime? ExpireDate { get; set; }

        public bool IsShare
        {
            get { return InstrumentType == "SHARES"; }
        }

        /// <summary>The desk takes market orders on it (the data's marketOrders="true").</summary>
        public bool IsMarketOrderAllowed { get; set; }

        /// <summary>Its positions may carry a trailing stop (the data's trailingStops="true").</summary>
        public bool TraillingStopsEnabled { get; set; }
    }

    /// <summary>An exchange instrument dealt directly on its order book or quotes.</summary>
    public class InstrumentDefinitionDMA : InstrumentDefinitionClass
    {
    }

    /// <summary>A SETSqx instrument: its book is read from the alternative (quantity) lists.</summary>
    public class InstrumentDefinitionSetsQX : InstrumentDefinitionLSE
    {
    }

    public class InstrumentDefinitionOTCBinary : InstrumentDefinitionOTC
    {
    }

    public class InstrumentDefinitionFuture : InstrumentDefinitionClass
    {
    }

    public class InstrumentDefinitionIGMTF : InstrumentDefinitionClass
    {
    }

    /// <summary>An instrument that the service has found, changed or deleted.</summary>
    public class InstrumentDefinitionUpdate : IUpdate
    {
        public InstrumentDefinitionClass Instrument { get; set; }
        public bool Deleted { get; set; }
    }

    /// <summary>The instrument service as its clients hold it.</summary>
    public interface IInstrumentDefinitionService
    {
        bool IsEuropeanInstrument(string symbol);
    }

    /// <summary>The instrument service: the instruments of the stand-in data, by symbol.</summary>
    public class InstrumentDefinitionService : IInstrumentDefinitionService
    {
        private static readonly InstrumentDefinitionService _instance = new InstrumentDefinitionService();
        private Dictionary<string, InstrumentDefinitionClass> _instruments;

        private InstrumentDefinitionService()
        {
            StandInData.Loaded += (sender, e) => _instruments = null;
        }

        public static InstrumentDefinitionService Instance
        {
            get { return _instance; }
        }

        private Dictionary<string, InstrumentDefinitionClass> Instruments
        {
            get { return _instruments ?? (_instruments = Read()); }
        }

        /// <summary>The instrument with the symbol, or null.</summary>
        public InstrumentDefinitionClass GetInstrument(string symbol)
        {
            InstrumentDefinitionClass instrument;
            return symbol != null && Instruments.TryGetValue(symbol, out instrument) ? instrument : null;
        }

        /// <summary>The instrument with the symbol, else the first (the reference listing) of the routing group of that name.</summary>
        public bool GetInstrument(string symbol, out InstrumentDefinitionClass instrument)
        {
            instrument = GetInstrument(symbol) ?? Instruments.Values.OrderBy(i => i.Symbol).FirstOrDefault(i => symbol != null && i.SOR_Value == symbol);
            return instrument != null;
        }

        /// <summary>The instrument trades on a European exchange (the data's Config europeanExchanges lists it).</summary>
        public bool IsEuropeanInstrument(string symbol)
        {
            InstrumentDefinitionClass instrument = GetInstrument(symbol);
            XElement config = StandInData.Document.Root.Element("Config");
            string exchanges = config == null ? null : StandInData.Attribute(config, "europeanExchanges");
            return instrument != null && exchanges != null && exchanges.Split(' ').Contains(instrument.Exchange.ExchangeID);
        }

        /// <summary>The instruments are read from the data at once, so the download is always complete.</summary>
        public bool DownloadComplete
        {
            get { return true; }
        }

        /// <summary>Raised when the instrument download completes; the stand-in's never waits.</summary>
        public event Action OnDownloadComplete
        {
            add { }
            remove { }
        }

        /// <summary>The first instrument of that kind whose symbol, ISIN or routing group is the key.</summary>
        public bool GetInstrument(string key, InstrumentDefinitionType type, out InstrumentDefinitionClass instrument)
        {
            instrument = Instruments.Values.OrderBy(i => i.Symbol)
                .FirstOrDefault(i => i.Type == type && key != null && (i.Symbol == key || i.Isin == key || i.SOR_Value == key));
            return instrument != null;
        }

        /// <summary>The instruments whose symbol starts with the text, or whose name contains it.</summary>
        public IList<SymbolSearchResultElement> SearchForSymbolBegining(string text)
        {
            text = text ?? string.Empty;
            List<SymbolSearchResultElement> found = Instruments.Values
                .Where(i => i.Symbol.StartsWith(text, StringComparison.OrdinalIgnoreCase)
                            || (i.Name ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderBy(i => i.Symbol)
                .Select(i => new SymbolSearchResultElement(i))
                .ToList();
            StandInData.Print("Instruments", "search '{0}': {1} found", text, found.Count);
            return found;
        }

        /// <summary>The instruments of one smart order routing group, one per venue.</summary>
        public IList<InstrumentDefinitionClass> GetSORVenues(string sorValue)
        {
            return Instruments.Values.Where(i => !string.IsNullOrEmpty(sorValue) && i.SOR_Value == sorValue).OrderBy(i => i.Symbol).ToList();
        }

        private static Dictionary<string, InstrumentDefinitionClass> Read()
        {
            var instruments = new Dictionary<string, InstrumentDefinitionClass>();
            XElement list = StandInData.Document.Root.Element("Instruments");
            if (list == null) return instruments;

            foreach (XElement element in list.Elements("Instrument"))
            {
                string kind = StandInData.Attribute(element, "kind");
                InstrumentDefinitionClass instrument =
                    kind == "OTC" ? new InstrumentDefinitionOTC { Type = InstrumentDefinitionType.OTC, ScaleFactor = Number(element, "scaleFactor"), IsMarketOrderAllowed = StandInData.Attribute(element, "marketOrders") == "true", TraillingStopsEnabled = StandInData.Attribute(element, "trailingStops") == "true" }
                    : kind == "OTCBinary" ? new InstrumentDefinitionOTCBinary { Type = InstrumentDefinitionType.OTC, ScaleFactor = Number(element, "scaleFactor") }
                    : kind == "FX" ? new InstrumentDefinitionForex()
                    : kind == "HS" ? new InstrumentDefinitionHS()
                    : kind == "Future" ? new InstrumentDefinitionFuture()
                    : kind == "MTF" ? new InstrumentDefinitionIGMTF()
                    : kind == "LSE" ? new InstrumentDefinitionLSE()
                    : kind == "SETSqx" ? new InstrumentDefinitionSetsQX()
                    : new InstrumentDefinitionClass();
                instrument.Symbol = StandInData.Attribute(element, "symbol");
                instrument.SymbolSfx = StandInData.Attribute(element, "suffix");
                instrument.Name = StandInData.Attribute(element, "name");
                instrument.MTFTicker = StandInData.Attribute(element, "mtfTicker");
                instrument.SecurityDescription = StandInData.Attribute(element, "description");
                instrument.Currency = StandInData.Attribute(element, "currency");
                instrument.Isin = StandInData.Attribute(element, "isin");
                instrument.Exchange = new ExchangeDefinition { ExchangeID = StandInData.Attribute(element, "exchange"), Name = StandInData.Attribute(element, "exchangeName"), Tradable = StandInData.Attribute(element, "tradable") != "false" };
                instrument.TickDenominator = StandInData.Attribute(element, "tickDenominator");
                instrument.Country = StandInData.Attribute(element, "country");
                instrument.Segment = StandInData.Attribute(element, "segment");
                instrument.Sector = StandInData.Attribute(element, "sector");
                instrument.Crest = StandInData.Attribute(element, "crest");
                instrument.MinimumReserveOrderValue = StandInData.Attribute(element, "reserve");
                instrument.ExchangeMarketSize = StandInData.Attribute(element, "ems");
                instrument.AverageDailyTurnover = StandInData.Attribute(element, "adt");
                instrument.SOR_Value = StandInData.Attribute(element, "sor");
                instrument.Hybrid = StandInData.Attribute(element, "hybrid") == "true";
                instrument.Period = StandInData.Attribute(element, "period");
                instrument.SiteTypes = StandInData.Attribute(element, "siteTypes");
                instrument.IsKnockout = StandInData.Attribute(element, "knockout") == "true";
                instrument.IsEnabledForRSP = StandInData.Attribute(element, "rsp") == "true";
                instrument.IsOrderBook = StandInData.Attribute(element, "book") == "order";
                instrument.IsQuoteBook = StandInData.Attribute(element, "book") == "quote";
                if (instrument is InstrumentDefinitionOTC) ((InstrumentDefinitionOTC)instrument).InstrumentType = StandInData.Attribute(element, "instrumentType");
                if (instrument is InstrumentDefinitionOTC) ((InstrumentDefinitionOTC)instrument).LotSize = Number(element, "lotSize");
                if (instrument is InstrumentDefinitionOTC && StandInData.Attribute(element, "expires") != null)
                    ((InstrumentDefinitionOTC)instrument).ExpireDate = DateTime.Parse(StandInData.Attribute(element, "expires"), CultureInfo.InvariantCulture);
                instrument.TickMatrix = new TickMatrix();
                foreach (XElement tick in element.Elements("Tick"))
                    instrument.TickMatrix.AddBand(Number(tick, "from"), Number(tick, "size"));
                if (StandInData.Attribute(element, "premiumFactor") != null) instrument.LRPremiumFactor = (double)Number(element, "premiumFactor");
                if (StandInData.Attribute(element, "premiumUnit") != null) instrument.LRPremiumFactorUnit = (LimitedRiskPremiumFactorUnit)Enum.Parse(typeof(LimitedRiskPremiumFactorUnit), StandInData.Attribute(element, "premiumUnit"));
                instruments[instrument.Symbol] = instrument;
            }

            // The alternative instrument is another instrument of the data, named by its symbol.
            foreach (XElement element in list.Elements("Instrument"))
            {
                InstrumentDefinitionClass alt;
                if (instruments.TryGetValue(StandInData.Attribute(element, "alt") ?? string.Empty, out alt))
                    instruments[StandInData.Attribute(element, "symbol")].AltInstrument = alt;
            }
            return instruments;
        }

        private static decimal Number(XElement element, string name)
        {
            return decimal.Parse(StandInData.Attribute(element, name) ?? "0", CultureInfo.InvariantCulture);
        }
    }

    public class DictionaryEntryRetrieverEventArgs : EventArgs
    {
        public DictionaryEntryRetrieverEventArgs(InstrumentDefinitionClass data)
        {
            Data = data;
        }

        public InstrumentDefinitionClass Data { get; private set; }
    }

    /// <summary>Fetches the dictionary entry (the instrument's details) of a symbol and reports it to the handler.</summary>
    public class DictionaryEntryRetriever : IDisposable
    {
        public DictionaryEntryRetriever(string symbol, EventHandler<DictionaryEntryRetrieverEventArgs> handler)
        {
            InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(symbol);
            StandInData.Print("Instruments", "dictionary entry {0}: {1}", symbol, instrument == null ? "not found" : instrument.Name);
            if (instrument != null && handler != null) handler(this, new DictionaryEntryRetrieverEventArgs(instrument));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Asks the instrument service for instruments and reports each one found through InstrumentUpdateEvent.</summary>
    public class InstrumentDefinition_Handler
    {
        public delegate void InstrumentUpdateDelegate(IUpdate update);

        private readonly InstrumentDefinitionService _service;

        public InstrumentDefinition_Handler(InstrumentDefinitionService service)
        {
            _service = service;
        }

        public InstrumentDefinition_Handler(IInstrumentDefinitionService service)
            : this((InstrumentDefinitionService)service)
        {
        }

        public event InstrumentUpdateDelegate InstrumentUpdateEvent;

        private readonly HashSet<string> _symbols = new HashSet<string>();

        /// <summary>The instrument with the symbol, or null when the service has none.</summary>
        public InstrumentDefinitionClass AddInstrument(string symbol)
        {
            lock (_symbols) _symbols.Add(symbol);
            InstrumentDefinitionClass instrument = _service.GetInstrument(symbol);
            StandInData.Print("Instruments", "lookup {0}: {1}", symbol, instrument == null ? "not found" : instrument.Name);
            if (instrument != null && InstrumentUpdateEvent != null)
                InstrumentUpdateEvent(new InstrumentDefinitionUpdate { Instrument = instrument });
            return instrument;
        }

        /// <summary>Stops following the instrument; later updates of it aren't reported.</summary>
        public void RemoveInstrument(string symbol)
        {
            lock (_symbols) _symbols.Remove(symbol);
        }

        /// <summary>Stops following every instrument.</summary>
        public void Dispose()
        {
            lock (_symbols) _symbols.Clear();
        }
    }
}
