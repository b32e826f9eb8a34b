// Stand-in for the share holdings of the L2.Business position keeper (PortfolioDefinition, the
// filter interface of L2.Business.Positions.Decorators) and for the SOR holdings lookup service
// (L2.Business.SORLookupService), which can't be had. A physical account's positions in the
// stand-in data are the holdings of its portfolio: their cost is the opening level times the size
// and their market value the current bid (from the price feed) times the size.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.Positions.XMLBinding;
using L2.StandIn;

namespace L2.Business
{
    /// <summary>A holding of a physical account's portfolio, as the position keeper serves it.</summary>
    public class PortfolioDefinition : OpenPositionDefinition
    {
        private PortfolioDefinition(XElement element)
            : base(element)
        {
            Instrument = InstrumentDefinitionService.Instance.GetInstrument(Symbol);
        }

        /// <summary>A position of a physical account is a holding of its portfolio; any other is an open position.</summary>
        internal static OpenPositionDefinition Create(XElement element)
        {
            string account = StandInData.Attribute(element, "account");
            bool physical = AccountManager.Instance.SubAccounts.Any(a => a.Account == account && a.IsPhysicalAccount);
            return physical ? new PortfolioDefinition(element) : new OpenPositionDefinition(element);
        }

        public InstrumentDefinitionClass Instrument { get; private set; }

        public string ISIN
        {
            get { return Instrument == null ? null : Instrument.Isin; }
        }

        /// <summary>The ISO code of the currency the holding is kept in.</summary>
        public string Currency
        {
            get { return OrderCurrency.IsoCode; }
        }

        /// <summary>The shares held; a short holding counts negative.</summary>
        public decimal OpenSizeDecimal
        {
            get { return Direction == "-" ? -Size : Size; }
        }

        /// <summary>The average price paid: the opening level.</summary>
        public decimal PriceDecimal
        {
            get { return decimal.Parse(OpenLevel, CultureInfo.InvariantCulture); }
        }

        public decimal BookCostDecimal
        {
            get { return OpenSizeDecimal * PriceDecimal; }
        }

        /// <summary>The market value at the current bid; with no price the holding is valued at its cost.</summary>
        public decimal Consideration
        {
            get
            {
                var prices = PriceFeed.Snapshot(Symbol).L1;
                return prices != null && prices.BestBid > 0 ? OpenSizeDecimal * (decimal)prices.BestBid : BookCostDecimal;
            }
        }

        public decimal ProfitLoss
        {
            get { return Consideration - BookCostDecimal; }
        }

        public decimal ProfitLossPerc
        {
            get { return BookCostDecimal == 0 ? 0 : ProfitLoss / Math.Abs(BookCostDecimal) * 100; }
        }
    }
}

namespace L2.Business.Positions.Decorators
{
    /// <summary>Decides which entries of the position keeper a view takes; FilterUpdated asks it to filter again.</summary>
    public interface IPosKeeperFilter
    {
        event Action FilterUpdated;
        bool Pass(PosKeeperEntry position);
    }
}

namespace L2.Business.SORLookupService
{
    /// <summary>
    /// The SOR holdings lookup: shares dealt through smart order routing on any venue are held
    /// under the ISIN their routing group shares.
    /// </summary>
    public class SORLookup
    {
        private static readonly SORLookup _instance = new SORLookup();

        public static SORLookup Instance
        {
            get { return _instance; }
        }

        /// <summary>The instrument an OTC market is priced from (its alternative instrument), else the market itself.</summary>
        public InstrumentDefinitionClass GetOTCParentInstrument(InstrumentDefinitionClass instrument)
        {
            InstrumentDefinitionClass parent = instrument.AltInstrument ?? instrument;
            StandInData.Print("SORLookup", "OTC parent of {0}: {1}", instrument.Symbol, parent.Symbol);
            return parent;
        }

        /// <summary>The ISIN under which holdings of the routed instrument are kept, or null.</summary>
        public string GetParent(string symbol)
        {
            InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(symbol);
            string parent = instrument == null || string.IsNullOrEmpty(instrument.SOR_Value) ? null : instrument.Isin;
            StandInData.Print("SORLookup", "parent of {0}: {1}", symbol, parent ?? "none");
            return parent;
        }
    }
}
