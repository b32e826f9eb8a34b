// Stand-in for L2.Business.Algos, the algorithmic (strategy) order side of the business layer, which
// can't be had: the event aggregator the algo ticket's controls share, the pricing service (the
// level-one prices of the ticket's instrument), the strategy service, the strategy orders and their
// amends, the trade, the strategy / order type / risk aversion enums, and the algo order service,
// which sends a strategy order through the order server's rules (stubs/Orders.cs: one
// `[Orders] request/answer` line each) and raises OrderStatusChanged with the server's answer.
using System;
using System.Collections.Generic;
using L2.Business.AccountManagement;
using L2.Business.Algos.AlgoOrders;
using L2.Business.Algos.Enumerations;
using L2.Business.Algos.Info;
using L2.Business.Algos.StrategyService;
using L2.Business.Algos.Trade;
using L2.Business.OrderManager;
using L2.Business.Pricing.L1;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Fix;
using L2.StandIn;

namespace L2.Business
{
    public partial class BaseOrder
    {
        /// <summary>The algorithmic strategy of a strategy order (the data's `strategy`), or null.</summary>
        public string Strategy { get; set; }
    }
}

namespace L2.Business.Algos
{
    public class OrderStatusChangedEventArgs : EventArgs
    {
        public OrderStatusChangedEventArgs(string orderStatus, string rejectionReason)
        {
            OrderStatus = orderStatus;
            RejectionReason = rejectionReason;
        }

        /// <summary>The FIX order status (tag 39) of the server's answer.</summary>
        public string OrderStatus { get; private set; }
        public string RejectionReason { get; private set; }
    }
}

namespace L2.Business.Algos.Enumerations
{
    public enum AlgorithmicStrategyType
    {
        None,
        UbsVolumeWeightedAveragePrice,
        UbsTimeWeightedAveragePrice,
        UbsVolumeInLine,
        MsVolumeWeightedAveragePrice,
        MsTimeWeightedAveragePrice,
        MsTargetPov,
        UbsSwoop,
        UbsTap
    }

    public enum AlgorithmicOrderType
    {
        Limit,
        Market
    }

    public enum AlgorithmicRiskAversionType
    {
        Low,
        Medium,
        High
    }
}

namespace L2.Business.Algos.Info
{
    /// <summary>One key of the quantity matrix: its label and the quantity it picks.</summary>
    public class AlgorithmicMatrixQuantity
    {
        public AlgorithmicMatrixQuantity(decimal quantity)
        {
            Quantity = quantity;
            Name = quantity >= 1000 ? (quantity / 1000).ToString("0.#") + "K" : quantity.ToString("0");
        }

        public string Name { get; private set; }
        public decimal Quantity { get; private set; }
    }
}

namespace L2.Business.Algos.Trade
{
    public class CommissionOverrideParams
    {
        public L2.Business.OrderManager.CommissionOverride.CommissionType CommissionType { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>What the ticket deals: filled in by the ticket when it is handed to the aggregator.</summary>
    public class AlgorithmicTrade
    {
        public AlgorithmicStrategyType Strategy { get; set; }
        public AlgorithmicOrderType OrderType { get; set; }
        public AlgorithmicRiskAversionType RiskAversion { get; set; }
        public TradeDirection Direction { get; set; }
        public decimal? Size { get; set; }
        public decimal? Price { get; set; }
        public InstrumentDefinitionClass Instrument { get; set; }
        public decimal Bid { get; set; }
        public decimal Ask { get; set; }
        /// <summary>The working order an amend replaces, or null for a new order.</summary>
        public string OriginalClientOrderId { get; set; }
        public CommissionOverrideParams CommissionOverrideParams { get; set; }
    }
}

namespace L2.Business.Algos.EventAggregator
{
    /// <summary>The state the algo ticket's controls share; each change is raised to all of them.</summary>
    public interface IAlgorithmicEventAggregator
    {
        InstrumentDefinitionClass Instrument { get; set; }
        TradeDirection Direction { get; set; }
        decimal Bid { get; set; }
        decimal Ask { get; set; }
        decimal Size { get; set; }
        IList<AlgorithmicMatrixQuantity> QuantityMatrix { get; }
        bool IsDealTicketValid { get; set; }
        IAllocationIdentifier SelectedIdentifier { get; set; }
        string POA { get; set; }
        bool IsOpenOverride { get; set; }
        EActionModes ActionMode { get; set; }
        AlgorithmicTrade AlgorithmicTrade { get; set; }
        bool IsDealAccepted { get; set; }
        void ResetDealTicket();

        event EventHandler InstrumentChanged;
        event EventHandler DirectionChanged;
        event EventHandler BidChanged;
        event EventHandler AskChanged;
        event EventHandler SizeChanged;
        event EventHandler DealTicketValidated;
        event EventHandler SelectedIdentifierChanged;
        event EventHandler POAChanged;
        event EventHandler AlgorithmicTradeChanged;
        event EventHandler DealAcceptedChanged;
        event EventHandler DealTicketReset;
    }

    public class AlgorithmicEventAggregator : IAlgorithmicEventAggregator
    {
        private InstrumentDefinitionClass _instrument;
        private TradeDirection _direction;
        private decimal _bid, _ask, _size;
        private bool _isDealTicketValid, _isDealAccepted;
        private IAllocationIdentifier _selectedIdentifier;
        private string _poa;
        private AlgorithmicTrade _trade;
        private readonly List<AlgorithmicMatrixQuantity> _matrix = new List<AlgorithmicMatrixQuantity>();

        public AlgorithmicEventAggregator()
        {
            foreach (decimal quantity in new decimal[] { 100, 250, 500, 1000, 2500, 5000, 10000, 25000, 50000 })
                _matrix.Add(new AlgorithmicMatrixQuantity(quantity));
        }

        public InstrumentDefinitionClass Instrument { get { return _instrument; } set { _instrument = value; Raise(InstrumentChanged); } }
        public TradeDirection Direction { get { return _direction; } set { if (_direction == value) return; _direction = value; Raise(DirectionChanged); } }
        public decimal Bid { get { return _bid; } set { if (_bid == value) return; _bid = value; Raise(BidChanged); } }
        public decimal Ask { get { return _ask; } set { if (_ask == value) return; _ask = value; Raise(AskChanged); } }
        public decimal Size { get { return _size; } set { if (_size == value) return; _size = value; Raise(SizeChanged); } }
        public IList<AlgorithmicMatrixQuantity> QuantityMatrix { get { return _matrix; } }
        public bool IsDealTicketValid { get { return _isDealTicketValid; } set { _isDealTicketValid = value; Raise(DealTicketValidated); } }
        public IAllocationIdentifier SelectedIdentifier { get { return _selectedIdentifier; } set { _selectedIdentifier = value; Raise(SelectedIdentifierChanged); } }
        public string POA { get { return _poa; } set { _poa = value; Raise(POAChanged); } }
        public bool IsOpenOverride { get; set; }
        public EActionModes ActionMode { get; set; }
        public AlgorithmicTrade AlgorithmicTrade { get { return _trade; } set { _trade = value; Raise(AlgorithmicTradeChanged); } }
        public bool IsDealAccepted { get { return _isDealAccepted; } set { _isDealAccepted = value; Raise(DealAcceptedChanged); } }

        public void ResetDealTicket()
        {
            Raise(DealTicketReset);
        }

        public event EventHandler InstrumentChanged;
        public event EventHandler DirectionChanged;
        public event EventHandler BidChanged;
        public event EventHandler AskChanged;
        public event EventHandler SizeChanged;
        public event EventHandler DealTicketValidated;
        public event EventHandler SelectedIdentifierChanged;
        public event EventHandler POAChanged;
        public event EventHandler AlgorithmicTradeChanged;
        public event EventHandler DealAcceptedChanged;
        public event EventHandler DealTicketReset;

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}

namespace L2.Business.Algos.PricingService
{
    /// <summary>Follows the aggregator's instrument on the level-one feed and keeps its Bid and Ask.</summary>
    public class AlgorithmicPricingService : IDisposable
    {
        private readonly EventAggregator.IAlgorithmicEventAggregator _aggregator;
        private readonly PriceHandlerL1 _handler;
        private string _symbol;

        public AlgorithmicPricingService(EventAggregator.IAlgorithmicEventAggregator aggregator)
        {
            _aggregator = aggregator;
            _handler = new PriceHandlerL1(prices => prices.ForEach(p => { if (p.Symbol == _symbol && p.L1 != null) { _aggregator.Bid = (decimal)p.L1.BestBid; _aggregator.Ask = (decimal)p.L1.BestAsk; } }));
            _aggregator.InstrumentChanged += AggregatorOnInstrumentChanged;
            AggregatorOnInstrumentChanged(this, EventArgs.Empty);
        }

        private void AggregatorOnInstrumentChanged(object sender, EventArgs e)
        {
            if (_symbol != null) _handler.RemoveInterest(_symbol);
            InstrumentDefinitionClass instrument = _aggregator.Instrument;
            _symbol = instrument == null ? null : instrument.Symbol;
            if (_symbol != null) _handler.AddInterest(_symbol, instrument.SymbolSfx);
        }

        public void Dispose()
        {
            _aggregator.InstrumentChanged -= AggregatorOnInstrumentChanged;
            _handler.Dispose();
        }
    }
}

namespace L2.Business.Algos.StrategyService
{
    public interface IAlgorithmicStrategyService
    {
        /// <summary>The strategy's name as the ticket and the order server show it.</summary>
        string GetStrategyName(AlgorithmicStrategyType strategy);
        /// <summary>The strategies the user may deal.</summary>
        IEnumerable<AlgorithmicStrategyType> Strategies { get; }
    }

    public class AlgorithmicStrategyService : IAlgorithmicStrategyService
    {
        private static readonly Dictionary<AlgorithmicStrategyType, string> _names = new Dictionary<AlgorithmicStrategyType, string>
        {
            { AlgorithmicStrategyType.UbsVolumeWeightedAveragePrice, "UBS VWAP" },
            { AlgorithmicStrategyType.UbsTimeWeightedAveragePrice, "UBS TWAP" },
            { AlgorithmicStrategyType.UbsVolumeInLine, "UBS Volume Inline" },
            { AlgorithmicStrategyType.MsVolumeWeightedAveragePrice, "MS VWAP" },
            { AlgorithmicStrategyType.MsTimeWeightedAveragePrice, "MS TWAP" },
            { AlgorithmicStrategyType.MsTargetPov, "MS Target POV" },
            { AlgorithmicStrategyType.UbsSwoop, "UBS Swoop" },
            { AlgorithmicStrategyType.UbsTap, "UBS Tap" }
        };

        public AlgorithmicStrategyService(EventAggregator.IAlgorithmicEventAggregator aggregator)
        {
        }

        public string GetStrategyName(AlgorithmicStrategyType strategy)
        {
            string name;
            return _names.TryGetValue(strategy, out name) ? name : strategy.ToString();
        }

        public IEnumerable<AlgorithmicStrategyType> Strategies
        {
            get { return _names.Keys; }
        }
    }
}

namespace L2.Business.Algos.AlgoOrders
{
    /// <summary>A strategy order: the trade's values and the strategy's parameters, sent by the algo order service.</summary>
    public abstract class L2AlgoOrderBase
    {
        private readonly IAlgorithmicStrategyService _strategyService;

        protected L2AlgoOrderBase(IAlgorithmicStrategyService strategyService, AlgorithmicStrategyType strategy, bool isAmend)
        {
            _strategyService = strategyService;
            Strategy = strategy;
            IsAmend = isAmend;
        }

        public AlgorithmicStrategyType Strategy { get; private set; }
        public bool IsAmend { get; private set; }
        public string StrategyName { get { return _strategyService.GetStrategyName(Strategy); } }
        public TradeDirection Direction { get; set; }
        public AlgorithmicOrderType OrderType { get; set; }
        public AlgorithmicRiskAversionType RiskAversion { get; set; }
        public decimal Size { get; set; }
        public decimal Price { get; set; }
        public InstrumentDefinitionClass Instrument { get; set; }
        public decimal Bid { get; set; }
        public decimal Ask { get; set; }
        public IAllocationIdentifier SelectedIdentifier { get; set; }
        public string OriginalClientOrderId { get; set; }
        public bool IsOpenOverride { get; set; }
        public string POA { get; set; }
        public CommissionOverrideParams CommissionOverrideParams { get; set; }

        /// <summary>Takes the strategy's own parameters from the trade.</summary>
        public virtual void PopulateGeneratedModel(AlgorithmicTrade trade)
        {
            RiskAversion = trade.RiskAversion;
        }
    }

    public class UbsVolumeWeightedAveragePriceOrder : L2AlgoOrderBase { public UbsVolumeWeightedAveragePriceOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsVolumeWeightedAveragePrice, false) { } }
    public class UbsTimeWeightedAveragePriceOrder : L2AlgoOrderBase { public UbsTimeWeightedAveragePriceOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsTimeWeightedAveragePrice, false) { } }
    public class UbsVolumeInLineOrder : L2AlgoOrderBase { public UbsVolumeInLineOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsVolumeInLine, false) { } }
    public class MsVolumeWeightedAveragePriceOrder : L2AlgoOrderBase { public MsVolumeWeightedAveragePriceOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.MsVolumeWeightedAveragePrice, false) { } }
    public class MsTimeWeightedAveragePriceOrder : L2AlgoOrderBase { public MsTimeWeightedAveragePriceOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.MsTimeWeightedAveragePrice, false) { } }
    public class MsTargetPovOrder : L2AlgoOrderBase { public MsTargetPovOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.MsTargetPov, false) { } }
    public class UbsSwoopOrder : L2AlgoOrderBase { public UbsSwoopOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsSwoop, false) { } }
    public class UbsTapOrder : L2AlgoOrderBase { public UbsTapOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsTap, false) { } }

    public class UbsVolumeWeightedAveragePriceAmendOrder : L2AlgoOrderBase { public UbsVolumeWeightedAveragePriceAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsVolumeWeightedAveragePrice, true) { } }
    public class UbsTimeWeightedAveragePriceAmendOrder : L2AlgoOrderBase { public UbsTimeWeightedAveragePriceAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsTimeWeightedAveragePrice, true) { } }
    public class UbsVolumeInLineAmendOrder : L2AlgoOrderBase { public UbsVolumeInLineAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsVolumeInLine, true) { } }
    public class MsVolumeWeightedAveragePriceAmendOrder : L2AlgoOrderBase { public MsVolumeWeightedAveragePriceAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.MsVolumeWeightedAveragePrice, true) { } }
    public class MsTimeWeightedAveragePriceAmendOrder : L2AlgoOrderBase { public MsTimeWeightedAveragePriceAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.MsTimeWeightedAveragePrice, true) { } }
    public class MsTargetPovAmendOrder : L2AlgoOrderBase { public MsTargetPovAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.MsTargetPov, true) { } }
    public class UbsSwoopAmendOrder : L2AlgoOrderBase { public UbsSwoopAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsSwoop, true) { } }
    public class UbsTapAmendOrder : L2AlgoOrderBase { public UbsTapAmendOrder(IAlgorithmicStrategyService s) : base(s, AlgorithmicStrategyType.UbsTap, true) { } }
}

namespace L2.Business.Algos.OrderService
{
    public interface IAlgorithmicOrderService
    {
        void SendOrder(L2AlgoOrderBase order);
        event EventHandler<OrderStatusChangedEventArgs> OrderStatusChanged;
    }

    /// <summary>
    /// Sends a strategy order (or its amend of the working order OriginalClientOrderId) to the
    /// order server, which checks it by its rules and answers at once; the answer's status is raised.
    /// </summary>
    public class AlgorithmicOrderService : IAlgorithmicOrderService
    {
        public event EventHandler<OrderStatusChangedEventArgs> OrderStatusChanged;

        public void SendOrder(L2AlgoOrderBase order)
        {
            var request = new BaseOrder
            {
                OrderId = order.IsAmend ? order.OriginalClientOrderId : null,
                ClientOrderId = OrderServer.NextClientOrderId(),
                Account = order.SelectedIdentifier == null ? null : order.SelectedIdentifier.Account,
                Symbol = order.Instrument == null ? null : order.Instrument.Symbol,
                Side = new OrderSide { Direction = order.Direction },
                Quantity = order.Size,
                OrderTypeId = order.OrderType == AlgorithmicOrderType.Market ? OrderType_Market.Type : OrderType_Limit.Type,
                OrderTypeFriendly = order.StrategyName + " " + order.OrderType,
                Price = order.Price,
                Strategy = order.Strategy.ToString()
            };
            FixMessage report = OrderServer.Answer(request, order.IsAmend ? "amend" : "new");
            string status, reason;
            report.TryGet(FixTag.ordStatus, out status);
            report.TryGet(FixTag.text, out reason);
            var handler = OrderStatusChanged;
            if (handler != null) handler(this, new OrderStatusChangedEventArgs(status, reason));
        }
    }
}
