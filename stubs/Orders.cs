// Stand-in for the order layer of L2.Business (L2OrderManager, the L2Order family, BaseOrder,
// MultipleOrder, the order types, EOrderState, the trade book of working orders) and for the
// order server behind it, which can't be had. The server checks each order against the stand-in
// data, assigns an order id and answers each request in turn, on its own thread, with a
// FIX-style execution report: accepted (a working order, kept in TradeBook.Instance), dealt at
// the current price (an at-quote order) or rejected with the reason. An order that names open
// positions to close (ListOfPositionOrderIDs) must name the account's positions in its symbol and
// of the other direction; once dealt it closes them in the position keeper (stubs/Positions.cs).
// It prints one line per request and answer.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.Business.Pricing.L1;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Fix;
using L2.StandIn;

namespace L2.GeneralFunctionLibrary.Fix
{
    /// <summary>The FIX tags the order messages carry (freeTextL2 is the firm's own).</summary>
    public enum FixTag
    {
        account = 1,
        clOrdID = 11,
        msgType = 35,
        orderID = 37,
        ordStatus = 39,
        price = 44,
        side = 54,
        symbol = 55,
        text = 58,
        execType = 150,
        freeTextL2 = 22000
    }

    /// <summary>A FIX message: tag=value fields, separated by SOH or spaces.</summary>
    public class FixMessage
    {
        private readonly Dictionary<int, string> _fields = new Dictionary<int, string>();

        public FixMessage()
        {
        }

        public FixMessage(string message)
        {
            foreach (string field in (message ?? string.Empty).Split(new[] { '\x01', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = field.IndexOf('=');
                int tag;
                if (equals > 0 && int.TryParse(field.Substring(0, equals), out tag)) _fields[tag] = field.Substring(equals + 1);
            }
        }

        public void Set(FixTag tag, string value)
        {
            if (value != null) _fields[(int)tag] = value;
        }

        public bool TryGet(FixTag tag, out string value)
        {
            return _fields.TryGetValue((int)tag, out value);
        }

        public override string ToString()
        {
            return string.Join("|", _fields.Select(f => f.Key + "=" + f.Value));
        }
    }
}

namespace L2.Business.OrderManager.Orders
{
    public enum EOrderState
    {
        Idle,
        NoReport,
        Sent,
        LocallyPending,
        AuthWaiting,
        Accepted,
        Dealt,
        Filled,
        OrderRejected,
        Rejected,
        Cancelled
    }

    /// <summary>Several orders placed together (one per account); each reports on its own.</summary>
    public class MultipleOrder : L2Order_Fix, IOrder
    {
        public string Symbol
        {
            get { return Instrument == null ? null : Instrument.Symbol; }
        }

        public string DealID
        {
            get { return BaseOrder == null ? null : BaseOrder.DealID; }
        }

        public string StopType
        {
            get { return BaseOrder == null ? null : BaseOrder.StopType; }
        }

        public string Account
        {
            get { return BaseOrder == null ? null : BaseOrder.Account; }
        }

        public MultipleOrder(IEnumerable<L2Order_Fix> orders) : base(orders.First().Instrument)
        {
            Orders = orders.ToList();
            foreach (L2Order_Fix order in Orders) order.BaseOrderUpdateEvent += child => RaiseBaseOrderUpdate();
        }

        public List<L2Order_Fix> Orders { get; private set; }

        public List<L2Order_Fix> AcceptedOrders
        {
            get { return Orders.Where(o => o.GetStatusFromOrder() == EOrderState.Accepted || o.GetStatusFromOrder() == EOrderState.Dealt).ToList(); }
        }

        public List<L2Order_Fix> RejectedOrders
        {
            get { return Orders.Where(o => o.GetStatusFromOrder() == EOrderState.OrderRejected).ToList(); }
        }

        public override void PlaceOrderWithOptionalOrderId(string orderId)
        {
            foreach (L2Order_Fix order in Orders) order.PlaceOrderWithOptionalOrderId(null);
        }
    }
}

namespace L2.Business.OrderManager
{
    /// <summary>An order as the trade book and the plug-ins that open one see it.</summary>
    public interface IOrder
    {
        string Symbol { get; }
        /// <summary>The order's identifier at the order server.</summary>
        string DealID { get; }
        /// <summary>"N" for a non-guaranteed stop, else guaranteed.</summary>
        string StopType { get; }
        string Account { get; }
    }

    public interface IOrderType_LimitPrice
    {
        double LimitPrice { get; set; }
        bool IsInEquitiesForm { get; set; }
    }

    public interface IOrderType_StopPrice
    {
        double StopPrice { get; set; }
        bool IsInEquitiesForm { get; set; }
    }

    /// <summary>What an order's size counts.</summary>
    public enum SizeUnitType
    {
        InvalidValue,
        Points,
        AmountPerPointAbbreviated,
        AmountPerPoint,
        Contracts,
        Shares
    }

    /// <summary>How an order is dealt; ID is the identifier the order server knows it by.</summary>
    public abstract class OrderType
    {
        public const string Stop = "3";
        public const string Stop_limit = "4";

        private TimeInForce _timeInForce;

        protected OrderType(InstrumentDefinitionClass instrument, string id, string name)
        {
            Instrument = instrument;
            ID = id;
            Name = name;
        }

        public InstrumentDefinitionClass Instrument { get; private set; }
        public string ID { get; private set; }
        public string Name { get; private set; }

        /// <summary>The type's name as the exchange shows it.</summary>
        public string DisplayNameForExchange
        {
            get { return Name; }
        }

        /// <summary>The order was entered on the equities ticket.</summary>
        public bool IsInEquitiesForm { get; set; }

        /// <summary>How long the order works; until set, the default of its kind (TimeInForce.DefaultFor).</summary>
        public TimeInForce TimeInForce
        {
            get { return _timeInForce ?? (_timeInForce = TimeInForce.DefaultFor(this)); }
            set { _timeInForce = value; }
        }

        /// <summary>The order type of that identifier, or null.</summary>
        public static OrderType Create(string id, InstrumentDefinitionClass instrument, double price)
        {
            if (id == OrderType_AtQuote.Type) return new OrderType_AtQuote(instrument);
            if (id == OrderType_Market.Type) return new OrderType_Market(instrument);
            if (id == OrderType_Limit.Type) return new OrderType_Limit(instrument) { LimitPrice = price };
            if (id == OrderType_LimitOTC.Type) return new OrderType_LimitOTC(instrument) { LimitPrice = price };
            if (id == OrderType_Stop.Type) return new OrderType_Stop(instrument) { StopPrice = price };
            if (id == OrderType_StopOTC.Type) return new OrderType_StopOTC(instrument) { StopPrice = price };
            if (id == OrderType_StopLimit.Type) return new OrderType_StopLimit(instrument) { LimitPrice = price, StopPrice = price };
            if (id == OrderType_Pegged.Type) return new OrderType_Pegged(instrument) { LimitPrice = price };
            if (id == OrderType_InternalTradeReport.Type) return new OrderType_InternalTradeReport(instrument) { Price = price };
            if (id == OrderType_ClientTradeReport.Type) return new OrderType_ClientTradeReport(instrument) { Price = price };
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Dealt at once at the current quote.</summary>
    public class OrderType_AtQuote : OrderType
    {
        public static string Type
        {
            get { return "D"; }
        }

        public OrderType_AtQuote(InstrumentDefinitionClass instrument) : base(instrument, Type, "At Quote")
        {
        }

        /// <summary>The price the user saw when dealing (NaN when none).</summary>
        public double OptionalPrice { get; set; } = double.NaN;
    }

    /// <summary>An exchange limit order.</summary>
    public class OrderType_Limit : OrderType, IOrderType_LimitPrice
    {
        public static string Type
        {
            get { return "2"; }
        }

        public OrderType_Limit(InstrumentDefinitionClass instrument) : base(instrument, Type, "Limit")
        {
        }

        public double LimitPrice { get; set; }
    }

    /// <summary>A working OTC order dealt when the quote reaches the level.</summary>
    public class OrderType_LimitOTC : OrderType, IOrderType_LimitPrice
    {
        public static string Type
        {
            get { return "OL"; }
        }

        public OrderType_LimitOTC(InstrumentDefinitionClass instrument) : base(instrument, Type, "Limit")
        {
        }

        public double LimitPrice { get; set; }
    }

    /// <summary>Creates the order object that fits an instrument, or an amend of a working order.</summary>
    public class L2OrderManager
    {
        private static readonly L2OrderManager _instance = new L2OrderManager();

        public static L2OrderManager GetInstance(bool create)
        {
            return _instance;
        }

        /// <summary>A futures order for a future; an OTC order for an OTC instrument, and for a Dordalix user's instrument of a Dordalix exchange (the desk deals it).</summary>
        public L2Order NewOrder(InstrumentDefinitionClass instrument)
        {
            bool desk = instrument is InstrumentDefinitionOTC
                        || (instrument != null && UserManager.Instance.IsDordalixUser && L2.Business.InstrumentDefinition.Core.Misc.InstrumetHelperCls.IsDordaLixExchange(instrument.SymbolSfx));
            return instrument is InstrumentDefinitionFuture ? new L2Order_Future(instrument) : desk ? new L2Order_OTC(instrument) : new L2Order_Fix(instrument);
        }

        /// <summary>An amend of the working order: placing it replaces the order, DeleteOrder cancels it.</summary>
        public L2Order NewOrder(BaseOrder workingOrder)
        {
            InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(workingOrder.Symbol);
            L2Order_Fix order = instrument is InstrumentDefinitionOTC ? new L2Order_OTC(instrument) : new L2Order_Fix(instrument);
            order.LoadWorkingOrder(workingOrder);
            return order;
        }
    }
}

namespace L2.Business.TradeBook.DataModel
{
    /// <summary>The working orders of the trade book.</summary>
    public partial class TradeBookRepository
    {
        private readonly List<BaseOrder> _orders = new List<BaseOrder>();

        public List<BaseOrder> OrderPredicateGetList(string symbol, Predicate<BaseOrder> predicate)
        {
            lock (_orders) return _orders.Where(o => o.Symbol == symbol && (predicate == null || predicate(o))).ToList();
        }

        public BaseOrder GetOrder(string orderId)
        {
            lock (_orders) return _orders.FirstOrDefault(o => o.OrderId == orderId);
        }

        internal void Store(BaseOrder order)
        {
            lock (_orders)
            {
                _orders.RemoveAll(o => o.OrderId == order.OrderId);
                _orders.Add(order);
            }
        }

        internal void Remove(string orderId)
        {
            lock (_orders) _orders.RemoveAll(o => o.OrderId == orderId);
        }

        internal void Clear()
        {
            lock (_orders) _orders.Clear();
        }
    }
}

namespace L2.Business.TradeBook
{
    /// <summary>The user's working orders, as the order server reports them; the data's Orders to start with.</summary>
    public class TradeBook
    {
        private static readonly TradeBook _instance = new TradeBook();
        private bool _loaded;

        private TradeBook()
        {
            Repository = new TradeBookRepository();
            StandInData.Loaded += (sender, e) => _loaded = false;
        }

        public static TradeBook Instance
        {
            get
            {
                if (!_instance._loaded) _instance.Load();
                return _instance;
            }
        }

        public TradeBookRepository Repository { get; private set; }

        /// <summary>Asks the launcher to open the amend ticket of the working order.</summary>
        public void AmendOrder(BaseOrder order)
        {
            StandInData.Print("TradeBook", "amend ticket for {0}", order.OrderId);
        }

        private void Load()
        {
            _loaded = true;
            Repository.Clear();
            XElement orders = StandInData.Document.Root.Element("Orders");
            if (orders == null) return;
            foreach (XElement element in orders.Elements("Order"))
            {
                var order = new BaseOrder
                {
                    OrderId = StandInData.Attribute(element, "id"),
                    Account = StandInData.Attribute(element, "account"),
                    Symbol = StandInData.Attribute(element, "symbol"),
                    Side = new OrderSide { Direction = (TradeDirection)Enum.Parse(typeof(TradeDirection), StandInData.Attribute(element, "side")) },
                    Quantity = decimal.Parse(StandInData.Attribute(element, "quantity"), CultureInfo.InvariantCulture),
                    OrderTypeId = StandInData.Attribute(element, "type"),
                    Strategy = StandInData.Attribute(element, "strategy"),
                    Price = decimal.Parse(StandInData.Attribute(element, "price"), CultureInfo.InvariantCulture),
                    currentOrderStatus = "0",
                    StatusCode = "0"
                };
                InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(order.Symbol);
                order.Currency = instrument == null ? null : instrument.Currency;
                order.Period = instrument == null ? null : instrument.Period;
                Repository.Store(order);
            }
        }
    }
}

namespace L2.Business
{
    /// <summary>What a ticket does with its order: place a new one, amend or delete a working one, or only show it.</summary>
    public enum EActionModes
    {
        None,
        Unknown,
        New,
        NewOrder = New,
        Order = New,
        NewWave,
        NewChildWave,
        AmendChild,
        AmendParent,
        Reinstate,
        Inactivate,
        GiveUpExternalOrder,
        Close,
        Insert,
        Copy,
        View,
        Amend,
        AmendWave,
        Withdraw,
        Draft,
        Cancel,
        Delete,
        Normal,
        Parent,
        Wave,
        IfOCO
    }

    public interface IOrderSide
    {
        TradeDirection Direction { get; }
    }

    /// <summary>The side of an order; a change is reported to the order it belongs to.</summary>
    public class OrderSide : IOrderSide
    {
        private TradeDirection _direction;

        internal Action Changed;

        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                if (_direction == value) return;
                _direction = value;
                if (Changed != null) Changed();
            }
        }
    }

    /// <summary>One order as sent to or reported by the order server.</summary>
    public partial class BaseOrder : IOrder
    {
        public string OrderId { get; set; }
        public string ClientOrderId { get; set; }
        public string Account { get; set; }
        public string Symbol { get; set; }
        public OrderSide Side { get; set; }
        public decimal Quantity { get; set; }
        public string OrderTypeId { get; set; }
        public string OrderTypeFriendly { get; set; }
        /// <summary>The limit or stop level, or the dealt price.</summary>
        public decimal Price { get; set; }
        public string Currency { get; set; }
        public string Period { get; set; }
        public string TransactionTime { get; set; }
        /// <summary>The FIX order status (tag 39) of the last report.</summary>
        public string currentOrderStatus { get; set; }
        /// <summary>The FIX execution type (tag 150) of the last report.</summary>
        public string StatusCode { get; set; }
        public string RejectionReason { get; set; }
        /// <summary>The whole size of the order and what of it is dealt.</summary>
        public decimal SizeTotal
        {
            get { return Quantity; }
        }

        public decimal SizeFilled
        {
            get { return currentOrderStatus == "2" ? Quantity : 0; }
        }
        /// <summary>The client order id of the wave order this order is a child of, or null.</summary>
        public string ParentClientOrderId { get; set; }
        public string CurrentOrderStatusRejectReason { get; set; }
        /// <summary>The deal ids of the open positions the order closes (none: it opens).</summary>
        public List<string> PositionIDs { get; set; } = new List<string>();
        public string DealID
        {
            get { return OrderId; }
        }

        /// <summary>The order is on an FX pair, or on an instrument of the HS desk.</summary>
        public bool IsFX
        {
            get { return InstrumentDefinitionService.Instance.GetInstrument(Symbol) is InstrumentDefinitionForex; }
        }

        public bool IsHS
        {
            get { return InstrumentDefinitionService.Instance.GetInstrument(Symbol) is InstrumentDefinitionHS; }
        }

        public TradeDirection Direction
        {
            get { return Side.Direction; }
        }

        /// <summary>The size not yet filled: the stand-in server fills an order whole (status 2) or not at all.</summary>
        public decimal SizeLeft
        {
            get { return currentOrderStatus == "2" ? 0 : Quantity; }
        }

        public string StopLevel { get; set; }
        public string StopType { get; set; }

        public string SizeAsString
        {
            get { return Quantity.ToString(CultureInfo.InvariantCulture); }
        }

        public string LimitLevel
        {
            get { return OrderTypeId == OrderType_AtQuote.Type ? null : Price.ToString(CultureInfo.InvariantCulture); }
        }

        public BaseOrder Copy()
        {
            var copy = (BaseOrder)MemberwiseClone();
            copy.Side = new OrderSide { Direction = Side.Direction };
            return copy;
        }
    }

    /// <summary>
    /// An order of the user's: it is placed with the order server, and every report the server
    /// sends back is passed on through OnBusinessEvent and BaseOrderUpdateEvent.
    /// </summary>
    public abstract class L2Order : IDisposable
    {
        public InstrumentDefinitionClass Instrument { get; protected set; }

        /// <summary>The side the order deals.</summary>
        public OrderSide Side { get; protected set; }

        /// <summary>The order as the server last reported it (null before the first report).</summary>
        public IOrder BaseOrder { get; protected set; }

        /// <summary>The order as last sent to the server.</summary>
        public BaseOrder LastOrder { get; protected set; }

        public event SingleParamDelegate<L2Order> BaseOrderUpdateEvent;
        public event SingleParamDelegate<FixMessage> OnBusinessEvent;
        /// <summary>Raised with the client order id of each order sent.</summary>
        public event EventHandler<EventArgs<string>> PlaceOrderEvent;

        /// <summary>The state of the order from the server's last report.</summary>
        public EOrderState GetStatusFromOrder()
        {
            var order = BaseOrder as BaseOrder;
            if (order == null) return LastOrder == null ? EOrderState.Idle : EOrderState.Sent;
            switch (order.currentOrderStatus)
            {
                case "A":
                case "E":
                case "6": return EOrderState.LocallyPending;
                case "0":
                case "5": return EOrderState.Accepted;
                case "1":
                case "2": return EOrderState.Dealt;
                case "4": return EOrderState.Cancelled;
                case "8": return EOrderState.OrderRejected;
                default: return EOrderState.NoReport;
            }
        }

        protected void RaisePlaced(string clientOrderId)
        {
            if (PlaceOrderEvent != null) PlaceOrderEvent(this, new EventArgs<string>(clientOrderId));
        }

        protected void RaiseBaseOrderUpdate()
        {
            if (BaseOrderUpdateEvent != null) BaseOrderUpdateEvent(this);
        }

        public abstract bool IsValid { get; }

        /// <summary>Forgets the request the server rejected: the order is again the one the server holds.</summary>
        public void Restore()
        {
            LastOrder = null;
        }

        /// <summary>An execution report from the order server.</summary>
        internal void Receive(FixMessage report)
        {
            BaseOrder order = LastOrder.Copy();
            string value;
            if (report.TryGet(FixTag.orderID, out value)) order.OrderId = value;
            if (report.TryGet(FixTag.ordStatus, out value)) order.currentOrderStatus = value;
            if (report.TryGet(FixTag.execType, out value)) order.StatusCode = value;
            if (report.TryGet(FixTag.price, out value)) order.Price = decimal.Parse(value, CultureInfo.InvariantCulture);
            if (order.currentOrderStatus == "8" && report.TryGet(FixTag.text, out value)) order.RejectionReason = value;
            order.TransactionTime = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            BaseOrder = order;
            if (OnBusinessEvent != null) OnBusinessEvent(report);
            RaiseBaseOrderUpdate();
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A new order, or an amend of a working order (IsAmend), as the tickets fill it in.</summary>
    public partial class L2Order_Fix : L2Order, IL2Order, IValidatable
    {
        private string _workingOrderId;
        private OrderType _type;
        private decimal _quantity;
        private IAllocationIdentifier _accountProfile;
        private bool _wasValid;
        private PriceHandlerL1 _priceHandler;
        private IPriceUpdateL1 _lastPrice;
        private SingleParamDelegate<IPriceUpdateL1> _marketPriceUpdate;
        private TradeDirection _sideBefore;

        public L2Order_Fix(InstrumentDefinitionClass instrument)
        {
            Instrument = instrument;
            Side = new OrderSide { Changed = OnSideChanged };
            ActionMode = EActionModes.New;
            ParentQuantity = decimal.MinValue;
            LimitedRiskPremiumFactor = instrument == null ? null : instrument.LRPremiumFactor;
        }

        /// <summary>Raised after a field of the order changes.</summary>
        public event SingleParamDelegate<L2Order> OrderChangedEvent;
        /// <summary>Raised when the quantity is set, with the new quantity.</summary>
        public event SingleParamDelegate<decimal> QuantityChanged;
        /// <summary>Raised when a change makes the order valid or invalid.</summary>
        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;
        public event SingleParamDelegate<IAllocationIdentifier> AccountProfileChanged;
        public event EventHandler<SideChangedEventArgs> SideChanged;
        public event EventHandler<OrderTypeChangedEventArgs> OrderTypeChanged;

        /// <summary>The deal ids of the open positions the order closes.</summary>
        public List<string> ListOfPositionOrderIDs { get; } = new List<string>();

        public string ListOfPositionOrderIDsPretty()
        {
            return "[" + string.Join(", ", ListOfPositionOrderIDs) + "]";
        }

        /// <summary>The instrument's quotes while anyone listens: the first listener subscribes to the price feed.</summary>
        public event SingleParamDelegate<IPriceUpdateL1> MarketPriceUpdate
        {
            add
            {
                _marketPriceUpdate += value;
                if (_priceHandler != null || Instrument == null) return;
                _priceHandler = new PriceHandlerL1(prices =>
                {
                    foreach (IPriceUpdateL1 price in prices)
                    {
                        _lastPrice = price;
                        if (_marketPriceUpdate != null) _marketPriceUpdate(price);
                    }
                });
                _priceHandler.AddInterest(Instrument.Symbol, null);
            }
            remove
            {
                _marketPriceUpdate -= value;
                if (_marketPriceUpdate != null || _priceHandler == null) return;
                _priceHandler.Dispose();
                _priceHandler = null;
            }
        }

        public EActionModes ActionMode { get; set; }
        public SizeUnitType SizeUnitType { get; set; }

        private double _stopDistance = double.NaN;
        private double _limitDistance = double.NaN;

        /// <summary>Stop and limit distances from the price (NaN when none).</summary>
        public double StopDistance
        {
            get { return _stopDistance; }
            set { if (!_stopDistance.Equals(value)) { _stopDistance = value; OnDistanceChanged(true); } }
        }

        public double LimitDistance
        {
            get { return _limitDistance; }
            set { if (!_limitDistance.Equals(value)) { _limitDistance = value; OnDistanceChanged(false); } }
        }

        /// <summary>Called when the stop (true) or limit distance changes.</summary>
        protected virtual void OnDistanceChanged(bool stop)
        {
        }
        /// <summary>The account of a profile's allocation the order is dealt on, if any.</summary>
        public IAllocationIdentifier SubAccountProfile { get; set; }
        /// <summary>A guaranteed (controlled-risk) stop.</summary>
        public bool ControlledRisk { get; set; }
        /// <summary>The premium factor of a guaranteed stop: at first the instrument's; null when none.</summary>
        public double? LimitedRiskPremiumFactor { get; set; }
        public bool? ForceOpen { get; set; }
        /// <summary>Who decided the deal under a power of attorney (null: the client).</summary>
        public string POA { get; set; }
        public BaseOrder ParentOrder { get; set; }
        /// <summary>Routed by the smart order router over the instrument's venues.</summary>
        public bool SOR { get; set; }
        /// <summary>Sent to the instrument's own exchange only.</summary>
        public bool Directed { get; set; }
        /// <summary>A sale of shares the account doesn't hold.</summary>
        public bool ShortSell { get; set; }
        /// <summary>Waits for the market to open when it is closed.</summary>
        public bool QueueIfClosed { get; set; }
        /// <summary>A sale and buy-back into the ISA (Bed and ISA).</summary>
        public bool IsBedAndIsa { get; set; }
        /// <summary>The clearing (tax bucket) account the shares are held in; null: the default one.</summary>
        public string ClearingAccount { get; set; }
        /// <summary>Free text that goes with the order (the drag-and-drop amend marks its amends "D").</summary>
        public string MetaData { get; set; }

        public string Currency
        {
            get { return Instrument == null ? null : Instrument.Currency; }
        }

        public string Symbol
        {
            get { return Instrument == null ? null : Instrument.Symbol; }
        }

        public string Period
        {
            get { return Instrument == null ? null : Instrument.Period; }
        }

        /// <summary>The abbreviated site type of the account dealt on.</summary>
        public string AccountSiteType
        {
            get { return AccountProfile is AccountDefinition ? ((AccountDefinition)AccountProfile).SiteType : null; }
        }

        /// <summary>The whole size of a wave order (decimal.MinValue when there is none).</summary>
        public decimal ParentQuantity { get; set; }

        /// <summary>A child of a wave order.</summary>
        public bool WaveChild
        {
            get { return false; }
        }

        /// <summary>The last quote the order received (or was given), or null.</summary>
        public IPriceUpdateL1 MarketPrices
        {
            get { return _lastPrice; }
            set { _lastPrice = value; }
        }

        /// <summary>The mid of the last quote the order received, or NaN.</summary>
        public double MidPrice
        {
            get { return _lastPrice == null || _lastPrice.L1 == null ? double.NaN : _lastPrice.L1.MidPrice; }
        }

        public OrderType Type
        {
            get { return _type; }
            set
            {
                OrderType before = _type;
                _type = value;
                if (OrderTypeChanged != null) OrderTypeChanged(this, new OrderTypeChangedEventArgs(before, value));
                OnOrderChanged();
            }
        }


        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                if (QuantityChanged != null) QuantityChanged(value);
                OnOrderChanged();
            }
        }

        public IAllocationIdentifier AccountProfile
        {
            get { return _accountProfile; }
            set
            {
                if (_accountProfile == value) return;
                _accountProfile = value;
                if (AccountProfileChanged != null) AccountProfileChanged(value);
                OnOrderChanged();
            }
        }

        private void OnSideChanged()
        {
            TradeDirection before = _sideBefore;
            _sideBefore = Side.Direction;
            if (SideChanged != null) SideChanged(this, new SideChangedEventArgs(before, Side.Direction));
            OnOrderChanged();
        }

        /// <summary>Tells the listeners that a field changed, and whether the order became valid or invalid.</summary>
        public void OnOrderChanged()
        {
            if (OrderChangedEvent != null) OrderChangedEvent(this);
            bool valid = IsValid;
            if (valid == _wasValid) return;
            _wasValid = valid;
            if (ValidationChanged != null) ValidationChanged(this, valid);
        }

        /// <summary>An amend of the working order it was made from.</summary>
        public bool IsAmend
        {
            get { return _workingOrderId != null; }
        }

        /// <summary>A knockout market (the data's knockout="true"; instrumentType KNOCKOUTS_V2 for the second kind).</summary>
        public static bool IsKnockoutInstrument(L2Order_Fix order)
        {
            return order != null && order.Instrument != null && order.Instrument.IsKnockout;
        }

        public static bool IsKnockoutV2Instrument(L2Order_Fix order)
        {
            return order != null && order.Instrument is InstrumentDefinitionOTC && ((InstrumentDefinitionOTC)order.Instrument).InstrumentType == "KNOCKOUTS_V2";
        }

        public override bool IsValid
        {
            get
            {
                return Instrument != null && Type != null && AccountProfile != null && Quantity > 0
                       && (Side.Direction == TradeDirection.Buy || Side.Direction == TradeDirection.Sell)
                       && !(Type is IOrderType_LimitPrice && double.IsNaN(((IOrderType_LimitPrice)Type).LimitPrice))
                       && !(Type is IOrderType_StopPrice && double.IsNaN(((IOrderType_StopPrice)Type).StopPrice));
            }
        }

        /// <summary>A new wave whose parent the server took carries on as a new child of that parent.</summary>
        public void SetActionMode(bool parentPlaced)
        {
            if (!parentPlaced || ActionMode != EActionModes.NewWave || LastOrder == null) return;
            ParentOrder = LastOrder;
            ActionMode = EActionModes.NewChildWave;
        }

        /// <summary>Takes the working order's values again, as the trade book holds it.</summary>
        public void InitialiseOrder()
        {
            BaseOrder working = _workingOrderId == null ? null : L2.Business.TradeBook.TradeBook.Instance.Repository.GetOrder(_workingOrderId);
            if (working != null) LoadWorkingOrder(working);
        }

        internal void LoadWorkingOrder(BaseOrder workingOrder)
        {
            _workingOrderId = workingOrder.OrderId;
            ActionMode = EActionModes.Amend;
            Side.Direction = workingOrder.Side.Direction;
            Quantity = workingOrder.Quantity;
            Type = OrderType.Create(workingOrder.OrderTypeId, Instrument, (double)workingOrder.Price);
            AccountProfile = AccountManager.Instance.SubAccounts.FirstOrDefault(a => a.Account == workingOrder.Account)
                             ?? new AccountDefinition(workingOrder.Account, null);
            BaseOrder = workingOrder;
        }

        /// <summary>Sends the order (or the amend) to the order server; the answer comes as a report.</summary>
        public virtual void PlaceOrderWithOptionalOrderId(string orderId = null)
        {
            LastOrder = NewRequest(orderId);
            RaisePlaced(LastOrder.ClientOrderId);
            OrderServer.Send(this, LastOrder, IsAmend ? "amend" : "new");
        }

        partial void AddTradeReport(BaseOrder request);

        /// <summary>The request for the order as it stands (an amend of the working order when no id is given).</summary>
        private BaseOrder NewRequest(string orderId)
        {
            double price = Type is IOrderType_LimitPrice ? ((IOrderType_LimitPrice)Type).LimitPrice
                           : Type is IOrderType_StopPrice ? ((IOrderType_StopPrice)Type).StopPrice : 0;
            LastOrder = new BaseOrder
            {
                OrderId = orderId ?? _workingOrderId,
                ClientOrderId = OrderServer.NextClientOrderId(),
                Account = AccountProfile == null ? null : AccountProfile.Account,
                Symbol = Instrument == null ? null : Instrument.Symbol,
                Side = new OrderSide { Direction = Side.Direction },
                Quantity = Quantity,
                OrderTypeId = Type == null ? null : Type.ID,
                OrderTypeFriendly = Type == null ? null : Type.Name,
                Price = double.IsNaN(price) ? 0 : (decimal)price,
                Currency = Instrument == null ? null : Instrument.Currency,
                Period = Instrument == null ? null : Instrument.Period,
                PositionIDs = ListOfPositionOrderIDs.ToList(),
                ParentClientOrderId = ParentOrder == null ? null : ParentOrder.ClientOrderId
            };
            AddTradeReport(LastOrder);
            return LastOrder;
        }

        /// <summary>Asks the order server to cancel the working order.</summary>
        public void DeleteOrder()
        {
            LastOrder = (BaseOrder is BaseOrder ? ((BaseOrder)BaseOrder).Copy() : new BaseOrder { OrderId = _workingOrderId, Side = new OrderSide() });
            LastOrder.ClientOrderId = OrderServer.NextClientOrderId();
            RaisePlaced(LastOrder.ClientOrderId);
            OrderServer.Send(this, LastOrder, "delete");
        }

        /// <summary>Forgets the last report, so the order can be sent afresh.</summary>
        public void Reset()
        {
            BaseOrder = null;
            LastOrder = null;
        }
    }

    public class L2Order_OTC : L2Order_Fix
    {
        public L2Order_OTC(InstrumentDefinitionClass instrument) : base(instrument)
        {
        }

        /// <summary>Stops and limits are given as levels (AbsStopDistance, AbsLimitDistance), not distances.</summary>
        public bool AbsoluteStopLimit { get; set; }
        public double AbsStopDistance { get; set; }
        public double AbsLimitDistance { get; set; }
        public bool TrailingStop { get; set; }
        public double TrailingStep { get; set; } = double.NaN;
        /// <summary>Whether the guaranteed stop's settings are overridden.</summary>
        public bool CRSOverride { get; set; }
        /// <summary>The local date and time the trade is booked at; DateTime.MaxValue: not back-dated (now).</summary>
        public DateTime BackdatedDateAndTime { get; set; } = DateTime.MaxValue;

        public event SingleParamDelegate<L2Order_OTC> StopDistanceChanged;
        public event SingleParamDelegate<L2Order_OTC> LimitDistanceChanged;

        protected override void OnDistanceChanged(bool stop)
        {
            var handler = stop ? StopDistanceChanged : LimitDistanceChanged;
            if (handler != null) handler(this);
        }

        /// <summary>A price of the order as the instrument shows it: times the instrument's scale factor (none or 0: as it is).</summary>
        public static double ScaleOTCPrice(InstrumentDefinitionOTC instrument, L2Order_OTC order, double price)
        {
            return instrument == null || instrument.ScaleFactor == 0 ? price : price * (double)instrument.ScaleFactor;
        }
    }

    /// <summary>An order in a future, dealt on its exchange.</summary>
    public class L2Order_Future : L2Order_Fix
    {
        public L2Order_Future(InstrumentDefinitionClass instrument) : base(instrument)
        {
        }

        /// <summary>The deal is done for a client (not on the firm's own account).</summary>
        public bool ClientTrade { get; set; }
    }

    /// <summary>An order booked for a client's account (bet input).</summary>
    public class L2Order_BetInput : L2Order_OTC, L2.Business.BetInput.IL2Order_BetInput
    {
        public L2Order_BetInput(InstrumentDefinitionClass instrument) : base(instrument)
        {
        }

        public double KnockoutLevel { get; set; } = double.NaN;
        /// <summary>The booking is left out of MiFID transaction reporting.</summary>
        public bool ExcludeTransactionReport { get; set; }
        /// <summary>The knockout's distance from the price, as shown in place of the price.</summary>
        public string KnockoutPriceDiff { get; set; }

        /// <summary>A booking on a physical (share-dealing) account.</summary>
        public bool IsPhysicalTrade
        {
            get { return AccountProfile is AccountDefinition && ((AccountDefinition)AccountProfile).IsPhysicalAccount; }
        }

        /// <summary>"O": the booking reverses the linked order (LinkedOrderId) dealt on TradeDate.</summary>
        public string TransactionType { get; set; }
        public string LinkedOrderId { get; set; }
        public bool IsLinkedOrderIdValid { get; set; }
        /// <summary>yyyy-MM-dd</summary>
        public string TradeDate { get; set; } = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        /// <summary>yyyy-MM-dd, or empty when not known.</summary>
        public string SettlementDate { get; set; }
        /// <summary>Raised when the premium factor of the order's instrument changes (the stand-in instruments keep theirs).</summary>
        public event EventHandler LimitedRiskPremiumFactorChanged;
    }

    /// <summary>Currencies by ISO code.</summary>
    public class CurrencyMappingFactory
    {
        private static readonly CurrencyMappingFactory _instance = new CurrencyMappingFactory();

        public static CurrencyMappingFactory Instance
        {
            get { return _instance; }
        }

        public Currency GetCurrency(string isoCode)
        {
            return new Currency { IsoCode = isoCode };
        }
    }

    public class Currency
    {
        public string IsoCode { get; set; }

        /// <summary>The currency an order's consideration (cash amount) is given in: pounds for a price in pence.</summary>
        public static string ConsiderationCurrency(string isoCode)
        {
            return isoCode == "GBX" ? "GBP" : isoCode;
        }

        public static string ConsiderationCurrency(Currency currency)
        {
            return ConsiderationCurrency(currency.IsoCode);
        }

        /// <summary>What a price times a size is divided by to give the consideration: 100 for a price in pence.</summary>
        public static double ConsiderationFactor(string isoCode)
        {
            return isoCode == "GBX" ? 100 : 1;
        }

        public static double ConsiderationFactor(Currency currency)
        {
            return ConsiderationFactor(currency.IsoCode);
        }

        /// <summary>What is shown before an amount: the currency's sign, or its code and a space.</summary>
        public string Prefix
        {
            get { return IsoCode == "GBP" ? "\u00a3" : IsoCode == "USD" ? "$" : IsoCode == "EUR" ? "\u20ac" : IsoCode + " "; }
        }
    }
}

namespace L2.StandIn
{
    /// <summary>The order server: checks each request against the stand-in data and answers it on its own thread.</summary>
    public static class OrderServer
    {
        private const double PriceBand = 0.5;
        private static int _lastClientOrderId;
        private static int _lastOrderId = 1000;

        internal static string NextClientOrderId()
        {
            return "C" + Interlocked.Increment(ref _lastClientOrderId).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The requests waiting for the server, answered one at a time in the order they came.</summary>
        private static readonly BlockingCollection<Action> _requests = new BlockingCollection<Action>();

        static OrderServer()
        {
            new Thread(() => { foreach (Action request in _requests.GetConsumingEnumerable()) request(); }) { IsBackground = true, Name = "OrderServer" }.Start();
        }

        internal static void Send(L2Order order, BaseOrder request, string action)
        {
            _requests.Add(() => order.Receive(Answer(request, action)));
        }

        /// <summary>The execution report for a new order, an amend or a delete.</summary>
        public static FixMessage Answer(BaseOrder request, string action)
        {
            if (action == "split") return AnswerSplit(request);
            StandInData.Print("Orders", "request: {0} {1} {2} {3} {4} {5} at {6} ({7}){8}", action, request.Account, request.Side.Direction,
                request.Quantity, request.Symbol, request.OrderTypeFriendly, request.Price, request.ClientOrderId,
                (request.PositionIDs.Count == 0 ? "" : " closing " + string.Join(", ", request.PositionIDs)) + (request.Counterparty == null ? "" : " with " + request.Counterparty));
            var report = new FixMessage();
            report.Set(FixTag.msgType, "8");
            report.Set(FixTag.clOrdID, request.ClientOrderId);
            report.Set(FixTag.account, request.Account);
            report.Set(FixTag.symbol, request.Symbol);

            L2.Business.TradeBook.TradeBook tradeBook = L2.Business.TradeBook.TradeBook.Instance;
            BaseOrder working = request.OrderId == null ? null : tradeBook.Repository.GetOrder(request.OrderId);
            string reason = action != "new" && working == null ? "Unknown order " + request.OrderId
                            : action == "delete" ? null : Check(request);
            if (reason != null)
            {
                report.Set(FixTag.ordStatus, "8");
                report.Set(FixTag.execType, "8");
                report.Set(FixTag.text, reason);
                StandInData.Print("Orders", "answer: rejected ({0}): {1}", request.ClientOrderId, reason);
                return report;
            }

            string orderId = request.OrderId ?? "ORD" + Interlocked.Increment(ref _lastOrderId).ToString(CultureInfo.InvariantCulture);
            report.Set(FixTag.orderID, orderId);
            if (action == "delete")
            {
                tradeBook.Repository.Remove(orderId);
                report.Set(FixTag.ordStatus, "4");
                report.Set(FixTag.execType, "4");
                StandInData.Print("Orders", "answer: cancelled {0} ({1})", orderId, request.ClientOrderId);
                return report;
            }

            double price = (double)request.Price;
            if (request.OrderTypeId == OrderType_AtQuote.Type || request.OrderTypeId == OrderType_Market.Type)
            {
                price = CurrentPrice(request.Symbol, request.Side.Direction);
                report.Set(FixTag.ordStatus, "2");
                report.Set(FixTag.execType, "F");
                StandInData.Print("Orders", "answer: dealt {0} at {1} ({2})", orderId, price, request.ClientOrderId);
                L2.Business.Positions.PositionsController.Instance.Close(request.Account, request.PositionIDs, request.Quantity);
            }
            else
            {
                BaseOrder stored = request.Copy();
                stored.OrderId = orderId;
                stored.currentOrderStatus = action == "amend" ? "5" : "0";
                stored.StatusCode = stored.currentOrderStatus;
                tradeBook.Repository.Store(stored);
                report.Set(FixTag.ordStatus, stored.currentOrderStatus);
                report.Set(FixTag.execType, stored.StatusCode);
                StandInData.Print("Orders", "answer: {0} {1} ({2})", action == "amend" ? "amended" : "accepted", orderId, request.ClientOrderId);
            }
            report.Set(FixTag.price, price.ToString(CultureInfo.InvariantCulture));
            return report;
        }

        /// <summary>
        /// The report for a split of part of an open position (the request's PositionIDs): refused
        /// without a size or with a stop on the wrong side of the market (at or above the bid for a
        /// long position, at or below the offer for a short one).
        /// </summary>
        private static FixMessage AnswerSplit(BaseOrder request)
        {
            string dealId = request.PositionIDs.FirstOrDefault();
            StandInData.Print("Orders", "request: split {0} {1}: {2} stop {3} {4} limit {5} ({6})", request.Account, dealId,
                request.Quantity, request.StopLevel, request.StopType, request.LimitLevel, request.ClientOrderId);
            var position = L2.Business.Positions.PositionsController.Instance.Find(request.Account, dealId);
            double stop;
            bool hasStop = double.TryParse(request.StopLevel, NumberStyles.Float, CultureInfo.InvariantCulture, out stop) && stop > 0;
            string reason = position == null ? "No open position " + dealId
                            : request.Quantity <= 0 ? "The split size must be above zero"
                            : hasStop && (position.Direction == "-" ? stop <= CurrentPrice(request.Symbol, TradeDirection.Buy) : stop >= CurrentPrice(request.Symbol, TradeDirection.Sell))
                                ? "The stop " + request.StopLevel + " is on the wrong side of the market" : null;
            var report = new FixMessage();
            report.Set(FixTag.msgType, "8");
            report.Set(FixTag.clOrdID, request.ClientOrderId);
            report.Set(FixTag.orderID, dealId);
            report.Set(FixTag.ordStatus, reason == null ? "0" : "8");
            report.Set(FixTag.execType, reason == null ? "0" : "8");
            report.Set(FixTag.text, reason);
            StandInData.Print("Orders", reason == null ? "answer: split of {0} accepted ({1})" : "answer: rejected ({1}): {2}", dealId, request.ClientOrderId, reason);
            return report;
        }

        /// <summary>Why the server refuses the order, or null.</summary>
        internal static string Check(BaseOrder request)
        {
            if (InstrumentDefinitionService.Instance.GetInstrument(request.Symbol) == null) return "Unknown instrument " + request.Symbol;
            if (request.Account == null
                || (!AccountManager.Instance.SubAccounts.Any(a => a.Account == request.Account) && !ProfileManager.Instance.HasProfile(request.Account)))
                return "Unknown account " + request.Account;
            if (request.Side.Direction != TradeDirection.Buy && request.Side.Direction != TradeDirection.Sell) return "No side";
            if (request.Quantity <= 0) return "The quantity must be above zero";
            double current = CurrentPrice(request.Symbol, request.Side.Direction);
            if (double.IsNaN(current)) return "No price for " + request.Symbol;
            if (OrderType.Create(request.OrderTypeId, null, 0) == null) return "Unknown order type " + request.OrderTypeId;
            foreach (string dealId in request.PositionIDs)
            {
                var position = L2.Business.Positions.PositionsController.Instance.Find(request.Account, dealId);
                if (position == null || position.Symbol != request.Symbol) return "No open position " + dealId + " on " + request.Symbol;
                if ((position.Direction == "+") == (request.Side.Direction == TradeDirection.Buy)) return "The order can't close position " + dealId + " in its own direction";
            }
            if (request.OrderTypeId != OrderType_AtQuote.Type && request.OrderTypeId != OrderType_Market.Type && (request.Price <= 0 || Math.Abs((double)request.Price - current) > current * PriceBand))
                return "The level " + request.Price.ToString(CultureInfo.InvariantCulture) + " is outside the instrument's limits";
            return null;
        }

        /// <summary>The price a deal is done at now: the offer to a buyer, the bid to a seller.</summary>
        private static double CurrentPrice(string symbol, TradeDirection direction)
        {
            var prices = PriceFeed.Snapshot(symbol).L1;
            if (prices == null) return double.NaN;
            return direction == TradeDirection.Buy ? prices.BestAsk : prices.BestBid;
        }
    }
}
