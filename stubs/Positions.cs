// Stand-in for the position keeper of L2.Business.Positions (PositionsController, the adapted
// position lists it binds, the open-position entries of its XMLBinding, the adapter interfaces)
// and its server, which can't be had: it serves the open positions of the stand-in data
// (Positions element) by account; a deal that closes positions (an order the order server fills
// with position ids) changes them and every bound list follows. Also the order layer's side and
// order-type change events, the position keeper's currency codes (CurrencyHelper), the date format
// of positions (CommonUtils) and EnumHelper of L2.GeneralFunctionLibrary.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using L2.Business.OrderManager;
using L2.Business.Positions.Binding;
using L2.Business.Positions.Repository;
using L2.Business.Positions.XMLBinding;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.StandIn;

namespace L2.Business.Positions.XMLBinding
{
    /// <summary>An entry of the position keeper; its changes are reported by property name.</summary>
    public abstract class PosKeeperEntry : PositionDefinition, INotifyPropertyChanged
    {
        public string PrimaryKey { get; protected set; }
        public string Account { get; protected set; }
        public string Symbol { get; protected set; }
        /// <summary>"+" long, "-" short (TradeDirectionSymbol).</summary>
        public string Direction { get; protected set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}

namespace L2.Business
{
    /// <summary>
    /// An open position as the position keeper sends it: texts as they come over the wire (sizes
    /// and levels with '.' as the decimal point), Direction "+" for long and "-" for short.
    /// </summary>
    public class OpenPositionDefinition : PosKeeperEntry
    {
        private string _openSize;

        internal OpenPositionDefinition(XElement element)
        {
            DealID = PrimaryKey = StandInData.Attribute(element, "id");
            Account = StandInData.Attribute(element, "account");
            Symbol = StandInData.Attribute(element, "symbol");
            InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(Symbol);
            var otc = instrument as InstrumentDefinitionOTC;
            Direction = L2.GeneralFunctionLibrary.EnumHelper.GetEnumDescription(StandInData.Attribute(element, "direction") == "Sell" ? TradeDirectionSymbol.Sell : TradeDirectionSymbol.Buy);
            _openSize = StandInData.Attribute(element, "size");
            OpenLevel = StandInData.Attribute(element, "level");
            StopLoss = StandInData.Attribute(element, "stop");
            Limit = StandInData.Attribute(element, "limit");
            StopType = StandInData.Attribute(element, "stopType") ?? string.Empty;
            LockingDMAOrder = StandInData.Attribute(element, "lockingOrder");
            IsPositionLocked = StandInData.Attribute(element, "triggered") == "true";
            OrderCurrency = new Currency { IsoCode = instrument == null ? null : instrument.Currency };
            ScaleFactor = otc == null || otc.ScaleFactor == 0 ? 1 : otc.ScaleFactor;
            IsShare = otc == null || otc.IsShare;
            Name = instrument == null ? null : instrument.Name;
            SymbolSfx = instrument == null ? null : instrument.SymbolSfx;
            Period = instrument == null ? null : instrument.Period;
            DateTime opened;
            if (DateTime.TryParse(StandInData.Attribute(element, "opened"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out opened))
            {
                Date = opened.Date;
                OrderTime = opened.TimeOfDay;
            }
        }

        public string DealID { get; private set; }
        public Currency OrderCurrency { get; private set; }
        public string OpenLevel { get; private set; }
        public decimal ScaleFactor { get; private set; }
        public string StopLoss { get; private set; }
        public string Limit { get; private set; }
        public bool IsShare { get; private set; }
        /// <summary>The day the position was opened (UTC).</summary>
        public DateTime? Date { get; private set; }
        public TimeSpan? OrderTime { get; private set; }
        /// <summary>The working order that holds the position, if any.</summary>
        public string LockingDMAOrder { get; private set; }
        /// <summary>A stop or limit of the position has triggered.</summary>
        public bool IsPositionLocked { get; private set; }

        /// <summary>The instrument's name, suffix and period (prompt).</summary>
        public string Name { get; private set; }
        public string SymbolSfx { get; private set; }
        public string Period { get; private set; }
        public override string StopType { get; }

        /// <summary>The opening level.</summary>
        public decimal Price
        {
            get { return decimal.Parse(OpenLevel, CultureInfo.InvariantCulture); }
        }

        public override string Quantity
        {
            get { return OpenSize; }
        }

        public override string StopPrice
        {
            get { return StopLoss; }
        }

        public override string LimitPrice
        {
            get { return Limit; }
        }

        /// <summary>The size still open, unsigned.</summary>
        public string OpenSize
        {
            get { return _openSize; }
            internal set
            {
                _openSize = value;
                RaisePropertyChanged("OpenSize");
            }
        }

        internal decimal Size
        {
            get { return decimal.Parse(_openSize, CultureInfo.InvariantCulture); }
        }
    }
}

namespace L2.Business.Positions.Repository
{
    /// <summary>Makes the row object a bound list shows for an entry of the position keeper.</summary>
    public interface IPositionAdapterFactory<T>
    {
        T GetAdapter(PosKeeperEntry entry);
    }
}

namespace L2.Business.Positions.Binding
{
    /// <summary>A row object that shows one entry of the position keeper.</summary>
    public interface IPositionAdapter
    {
        PosKeeperEntry BaseElement { get; }
        string PrimaryKey { get; }
    }

    /// <summary>Decides which of the bound account's entries a list shows.</summary>
    public interface IPositionServiceFilter
    {
        bool Accept(PosKeeperEntry entry);
    }

    /// <summary>The changes a bound list reports; the stand-in's lists report them all.</summary>
    public enum ListChangedTypeMask
    {
        All
    }

    public delegate void AdaptedItemHandler<T>(T item);

    /// <summary>A list the position keeper has bound, whatever its rows.</summary>
    internal interface IBoundPositionList
    {
        string Account { get; }
        void Post(Action change);
        void Removed(OpenPositionDefinition entry);
    }

    /// <summary>
    /// The adapted rows of the entries the position keeper binds to the list (those its filter
    /// accepts). A row that comes or goes is reported by OnAdpatedItemAdded and OnAdaptedItemRemoved,
    /// on the thread that bound the list; a changed one by ListChanged, as its adapter reports it.
    /// </summary>
    public class AdaptedPositionList<T> : BindingList<T>, IBoundPositionList where T : class, IPositionAdapter
    {
        private readonly IPositionAdapterFactory<T> _factory;
        private readonly IPositionServiceFilter _filter;
        private SynchronizationContext _context;
        private string _account;

        public AdaptedPositionList(IPositionAdapterFactory<T> factory, ListChangedTypeMask mask, IPositionServiceFilter filter)
        {
            _factory = factory;
            _filter = filter;
        }

        public event AdaptedItemHandler<T> OnAdpatedItemAdded;
        public event AdaptedItemHandler<T> OnAdaptedItemRemoved;

        string IBoundPositionList.Account
        {
            get { return _account; }
        }

        internal void Bind(string account, IEnumerable<OpenPositionDefinition> entries)
        {
            _context = SynchronizationContext.Current;
            _account = account;
            Clear();
            foreach (OpenPositionDefinition entry in entries) Added(entry);
        }

        internal void Unbind()
        {
            _account = null;
            Clear();
        }

        /// <summary>Runs a change of the keeper on the thread that bound the list.</summary>
        void IBoundPositionList.Post(Action change)
        {
            if (_context == null || _context == SynchronizationContext.Current) change();
            else _context.Post(state => change(), null);
        }

        internal void Added(OpenPositionDefinition entry)
        {
            if (_filter != null && !_filter.Accept(entry)) return;
            T row = _factory.GetAdapter(entry);
            Add(row);
            if (OnAdpatedItemAdded != null) OnAdpatedItemAdded(row);
        }

        void IBoundPositionList.Removed(OpenPositionDefinition entry)
        {
            T row = this.FirstOrDefault(r => r.BaseElement == entry);
            if (row == null) return;
            Remove(row);
            if (OnAdaptedItemRemoved != null) OnAdaptedItemRemoved(row);
        }
    }
}

namespace L2.Business.Positions
{
    /// <summary>
    /// The position keeper: binds lists to an account's open positions (the data's Positions) and
    /// applies the deals that close them.
    /// </summary>
    public class PositionsController
    {
        private static readonly PositionsController _instance = new PositionsController();
        private readonly List<IBoundPositionList> _lists = new List<IBoundPositionList>();
        private List<OpenPositionDefinition> _positions;

        private PositionsController()
        {
            StandInData.Loaded += (sender, e) => { lock (_lists) _positions = null; };
        }

        public static PositionsController Instance
        {
            get { return _instance; }
        }

        /// <summary>Runs a command of the keeper with its argument; the stand-in runs it at once, in turn.</summary>
        public static void DispatchCommand<T>(Action<object> command, T argument)
        {
            lock (_instance._lists) command(argument);
        }

        private List<OpenPositionDefinition> Positions
        {
            get
            {
                if (_positions != null) return _positions;
                XElement list = StandInData.Document.Root.Element("Positions");
                _positions = list == null ? new List<OpenPositionDefinition>()
                    : list.Elements("Position").Select(PortfolioDefinition.Create).ToList();
                return _positions;
            }
        }

        /// <summary>The account's open positions go into the list, and their changes follow.</summary>
        public void BindToOpenPositions<T>(AdaptedPositionList<T> list, string account) where T : class, IPositionAdapter
        {
            lock (_lists)
            {
                List<OpenPositionDefinition> open = Positions.Where(p => p.Account == account).ToList();
                StandInData.Print("Positions", "bind {0}: {1} open positions", account, open.Count);
                list.Bind(account, open);
                if (!_lists.Contains(list)) _lists.Add(list);
            }
        }

        /// <summary>The account's share holdings (the positions of a physical account) go into the list, and their changes follow.</summary>
        public void BindToPortfolio<T>(AdaptedPositionList<T> list, string account) where T : class, IPositionAdapter
        {
            lock (_lists)
            {
                List<OpenPositionDefinition> held = Positions.Where(p => p.Account == account && p is PortfolioDefinition).ToList();
                StandInData.Print("Positions", "bind portfolio {0}: {1} holdings", account, held.Count);
                list.Bind(account, held);
                if (!_lists.Contains(list)) _lists.Add(list);
            }
        }

        public void Unsubscribe<T>(AdaptedPositionList<T> list) where T : class, IPositionAdapter
        {
            lock (_lists)
            {
                _lists.Remove(list);
                list.Unbind();
            }
        }

        /// <summary>The open position with that deal id, or null.</summary>
        public OpenPositionDefinition GetPosition(string dealId)
        {
            lock (_lists) return Positions.FirstOrDefault(p => p.DealID == dealId);
        }

        /// <summary>The open position of the account with that deal id, or null.</summary>
        internal OpenPositionDefinition Find(string account, string dealId)
        {
            lock (_lists) return Positions.FirstOrDefault(p => p.Account == account && p.DealID == dealId);
        }

        /// <summary>
        /// A filled order closes the positions it names, in turn, by up to its quantity: a position
        /// closed whole goes, a part-closed one keeps the rest.
        /// </summary>
        internal void Close(string account, IEnumerable<string> dealIds, decimal quantity)
        {
            lock (_lists)
            {
                foreach (string dealId in dealIds)
                {
                    OpenPositionDefinition position = Positions.FirstOrDefault(p => p.Account == account && p.DealID == dealId);
                    if (position == null || quantity <= 0) continue;
                    decimal closed = Math.Min(quantity, position.Size);
                    quantity -= closed;
                    decimal left = position.Size - closed;
                    StandInData.Print("Positions", "{0} {1}: closed {2}, {3} left", account, dealId, closed, left);
                    if (left != 0)
                    {
                        position.OpenSize = left.ToString(CultureInfo.InvariantCulture);
                        continue;
                    }
                    Positions.Remove(position);
                    foreach (IBoundPositionList list in _lists.Where(l => l.Account == account))
                    {
                        IBoundPositionList bound = list;
                        bound.Post(() => bound.Removed(position));
                    }
                }
            }
        }
    }
}

namespace L2.Business
{
    /// <summary>The side of an order changed from Before to After.</summary>
    public class SideChangedEventArgs : EventArgs
    {
        public SideChangedEventArgs(L2.GeneralFunctionLibrary.EnumTypes.TradeDirection before, L2.GeneralFunctionLibrary.EnumTypes.TradeDirection after)
        {
            Before = before;
            After = after;
        }

        public L2.GeneralFunctionLibrary.EnumTypes.TradeDirection Before { get; private set; }
        public L2.GeneralFunctionLibrary.EnumTypes.TradeDirection After { get; private set; }
    }

    /// <summary>The type of an order changed.</summary>
    public class OrderTypeChangedEventArgs : EventArgs
    {
        public OrderTypeChangedEventArgs(OrderType oldOrderType, OrderType newOrderType)
        {
            OldOrderType = oldOrderType;
            NewOrderType = newOrderType;
        }

        public OrderType OldOrderType { get; private set; }
        public OrderType NewOrderType { get; private set; }
    }

    /// <summary>The currency codes of the position keeper (XCON).</summary>
    public static class CurrencyHelper
    {
        /// <summary>The keeper's code of an ISO currency: its three letters, in capitals.</summary>
        public static string ConvertToXCONCurrency(string isoCode)
        {
            return isoCode == null ? null : isoCode.ToUpperInvariant();
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    public static class CommonUtils
    {
        /// <summary>How the day a position was opened is shown.</summary>
        public const string PositionDateFormat = "dd/MM/yy";
    }

    public static class EnumHelper
    {
        /// <summary>The enum value's Description attribute, or its name.</summary>
        public static string GetEnumDescription(Enum value)
        {
            return L2.GeneralFunctionLibrary.Extension.ExtensionMethods.GetEnumDescription(value);
        }
    }
}
