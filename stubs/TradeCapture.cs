// Stand-in: the trade capture side of L2.Business: the trade-capture feature flag, the trade-capture
// REST services (the dictionaries of counterparties and trade types; the service that validates and
// merges a booked trade report, amends it and books a new one), the party details (counterparty)
// server, the trade report order types, the order mapper and the commission override types. Served
// from the stand-in data's Counterparties, TradeTypes and booked trade reports (Orders with tradeType).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using L2.Business.OrderManager;
using L2.Business.PartyDetailsManagement;
using L2.Business.Rest.Comms;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary.Fix;
using L2.StandIn;

namespace L2.Business.TradeCaptureService
{
    /// <summary>Whether trade reports go through the trade-capture REST service (the user's feature TradeCapture).</summary>
    public static class TradeCaptureFeatureFlagService
    {
        public static bool HasFeatureFlag(IUserManager userManager = null)
        {
            return (userManager ?? UserManager.Instance).HasFeature("TradeCapture");
        }
    }
}

namespace L2.Business.PartyDetailsManagement
{
    /// <summary>A counterparty a trade is reported against.</summary>
    public interface IPartyDetails
    {
        string PartyId { get; }
    }

    public class PartyDetails : IPartyDetails
    {
        public string PartyId { get; set; }
        public string Name { get; set; }

        /// <summary>The id of the report that brought the details.</summary>
        public string ReportId
        {
            get { return PartyId; }
        }

        public override string ToString()
        {
            return PartyId + " - " + Name;
        }

        internal static Dictionary<string, IPartyDetails> ReadAll()
        {
            XElement parties = StandInData.Document.Root.Element("Counterparties");
            return parties == null ? new Dictionary<string, IPartyDetails>()
                : parties.Elements("Counterparty").Select(e => new PartyDetails { PartyId = StandInData.Attribute(e, "id"), Name = StandInData.Attribute(e, "name") })
                    .ToDictionary(p => p.PartyId, p => (IPartyDetails)p);
        }
    }

    public class PartyDetailsUpdateEventArgs : EventArgs
    {
        public PartyDetails PartyDetails { get; set; }
    }

    public interface IPartyDetailsSubscription
    {
        event EventHandler<PartyDetailsUpdateEventArgs> PartyDetailsUpdate;
        event EventHandler PartyDetailsCompleted;
        event EventHandler PartyDetailsFaulted;
        void Subscribe();
        void Unsubscribe();
    }

    /// <summary>A subscription to the counterparties: Subscribe sends each one, then completes.</summary>
    public class PartyDetailsSubscription : IPartyDetailsSubscription
    {
        public static readonly IPartyDetailsSubscription Empty = new PartyDetailsSubscription(false);
        private readonly bool _live;

        internal PartyDetailsSubscription(bool live)
        {
            _live = live;
        }

        public event EventHandler<PartyDetailsUpdateEventArgs> PartyDetailsUpdate;
        public event EventHandler PartyDetailsCompleted;
        public event EventHandler PartyDetailsFaulted;

        public void Subscribe()
        {
            if (!_live) return;
            foreach (PartyDetails party in PartyDetails.ReadAll().Values)
                if (PartyDetailsUpdate != null) PartyDetailsUpdate(this, new PartyDetailsUpdateEventArgs { PartyDetails = party });
            if (PartyDetailsCompleted != null) PartyDetailsCompleted(this, EventArgs.Empty);
        }

        public void Unsubscribe()
        {
        }
    }

    public interface IPartyDetailsService
    {
        IPartyDetailsSubscription EndGetPartyDetails(IAsyncResult result);
    }

    public class PartyDetailsService : IPartyDetailsService
    {
        public IPartyDetailsSubscription EndGetPartyDetails(IAsyncResult result)
        {
            return new PartyDetailsSubscription(true);
        }
    }

    /// <summary>The party details server: GetDetails loads the counterparties and raises PartyDetailsCompleted.</summary>
    public class PartyDetailsRequester
    {
        private static readonly PartyDetailsRequester _instance = new PartyDetailsRequester();

        public static PartyDetailsRequester Instance()
        {
            return _instance;
        }

        public event EventHandler PartyDetailsCompleted;

        public List<string> CounterPartyIds { get; private set; } = new List<string>();

        public Dictionary<string, IPartyDetails> Counterparties { get; private set; } = new Dictionary<string, IPartyDetails>();

        public void GetDetails()
        {
            StandInData.Print("PartyDetails", "request: counterparties");
            Counterparties = PartyDetails.ReadAll();
            CounterPartyIds = Counterparties.Keys.ToList();
            StandInData.Print("PartyDetails", "answer: {0} counterparties", CounterPartyIds.Count);
            if (PartyDetailsCompleted != null) PartyDetailsCompleted(this, EventArgs.Empty);
        }
    }
}

namespace L2.Business.Rest.Comms
{
    public interface ITradeCaptureDictionariesService
    {
        void GetTradeCaptureDictionariesParticipants(Action<Dictionary<string, IPartyDetails>> callback);
        void GetTradeCaptureDictionariesTradeTypes(Action<Dictionary<string, string>> callback);
    }

    /// <summary>The trade-capture dictionaries REST service: answers on its own thread from the data.</summary>
    public class TradeCaptureDictionariesRestService : ITradeCaptureDictionariesService
    {
        public void GetTradeCaptureDictionariesParticipants(Action<Dictionary<string, IPartyDetails>> callback)
        {
            StandInData.Print("TradeCapture", "request: participants");
            ThreadPool.QueueUserWorkItem(state =>
            {
                var participants = PartyDetails.ReadAll();
                StandInData.Print("TradeCapture", "answer: {0} participants", participants.Count);
                callback(participants);
            });
        }

        public void GetTradeCaptureDictionariesTradeTypes(Action<Dictionary<string, string>> callback)
        {
            StandInData.Print("TradeCapture", "request: trade types");
            ThreadPool.QueueUserWorkItem(state =>
            {
                XElement types = StandInData.Document.Root.Element("TradeTypes");
                var tradeTypes = types == null ? new Dictionary<string, string>()
                    : types.Elements("TradeType").ToDictionary(e => StandInData.Attribute(e, "code"), e => StandInData.Attribute(e, "name"));
                StandInData.Print("TradeCapture", "answer: {0} trade types", tradeTypes.Count);
                callback(tradeTypes);
            });
        }
    }

    /// <summary>The trade-capture REST service: books, finds and amends trade reports.</summary>
    public interface ITradeCaptureService
    {
        Task<FixMessage> BookAsync(BaseOrder request, string action);
        BaseOrder GetTradeReport(string orderId);
    }

    public static class TradeReportServiceFactory
    {
        public static ITradeCaptureService CreateTradeCaptureRestService()
        {
            return new TradeCaptureRestService();
        }
    }

    /// <summary>
    /// Books a trade report (checked as the order server checks an order) under a trade-capture id,
    /// or amends a booked one; a booked report of the data carries its tradeType, counterparty,
    /// settlement, conditions and time attributes.
    /// </summary>
    internal class TradeCaptureRestService : ITradeCaptureService
    {
        private static int _lastId = 5000;

        public Task<FixMessage> BookAsync(BaseOrder request, string action)
        {
            return Task.Run(() =>
            {
                StandInData.Print("TradeCapture", "request: {0} {1} {2} {3} {4} at {5}{6} ({7})", action, request.Account, request.Side.Direction,
                    request.Quantity, request.Symbol, request.Price, request.Counterparty == null ? "" : " with " + request.Counterparty, request.ClientOrderId);
                var report = new FixMessage();
                report.Set(FixTag.clOrdID, request.ClientOrderId);
                BaseOrder before = action == "amend" ? GetTradeReport(request.OrderId) : null;
                string reason = action == "amend" && before == null ? "Unknown trade report " + request.OrderId : OrderServer.Check(request);
                if (reason != null)
                {
                    report.Set(FixTag.ordStatus, "8");
                    report.Set(FixTag.text, reason);
                    StandInData.Print("TradeCapture", "answer: rejected ({0}): {1}", request.ClientOrderId, reason);
                    return report;
                }
                BaseOrder booked = request.Copy();
                if (before != null)
                {
                    // An amend changes what it carries; the report's counterparty, trade type and conditions stay as booked.
                    booked.Counterparty = request.Counterparty ?? before.Counterparty;
                    booked.TradeType = request.TradeType ?? before.TradeType;
                    if (booked.BargainConditions.Count == 0) booked.BargainConditions = before.BargainConditions;
                }
                booked.OrderId = request.OrderId ?? "TC" + Interlocked.Increment(ref _lastId).ToString(CultureInfo.InvariantCulture);
                booked.currentOrderStatus = booked.StatusCode = action == "amend" ? "5" : "0";
                L2.Business.TradeBook.TradeBook.Instance.Repository.Store(booked);
                report.Set(FixTag.orderID, booked.OrderId);
                report.Set(FixTag.ordStatus, booked.currentOrderStatus);
                report.Set(FixTag.price, booked.Price.ToString(CultureInfo.InvariantCulture));
                StandInData.Print("TradeCapture", "answer: {0} {1} ({2})", action == "amend" ? "amended" : "booked", booked.OrderId, request.ClientOrderId);
                return report;
            });
        }

        public BaseOrder GetTradeReport(string orderId)
        {
            BaseOrder booked = orderId == null ? null : L2.Business.TradeBook.TradeBook.Instance.Repository.GetOrder(orderId);
            if (booked == null || booked.IsTradeReport) return booked != null && booked.IsTradeReport ? booked : null;
            XElement element = StandInData.Document.Root.Element("Orders").Elements("Order").FirstOrDefault(e => StandInData.Attribute(e, "id") == orderId);
            if (element == null || StandInData.Attribute(element, "tradeType") == null) return null;
            booked.IsTradeReport = true;
            booked.TradeType = StandInData.Attribute(element, "tradeType");
            booked.Counterparty = StandInData.Attribute(element, "counterparty");
            booked.SettlementOffsetDays = int.Parse(StandInData.Attribute(element, "settlement") ?? "2", CultureInfo.InvariantCulture);
            booked.BargainConditions = (StandInData.Attribute(element, "conditions") ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            booked.OrderDateTime = DateTime.Parse(StandInData.Attribute(element, "time"), CultureInfo.InvariantCulture);
            return booked;
        }
    }
}

namespace L2.Business.OrderManager.CommissionOverride
{
    public enum CommissionType
    {
        None,
        Amount,
        Percentage
    }
}

namespace L2.Business.OrderManager
{
    /// <summary>A reported (already agreed) trade: side, size, price, time, settlement and the report's flags.</summary>
    public class OrderType_TradeReport : OrderType, IOrderType_LimitPrice
    {
        protected OrderType_TradeReport(InstrumentDefinitionClass instrument, string id, string name) : base(instrument, id, name)
        {
        }

        public L2.GeneralFunctionLibrary.EnumTypes.TradeDirection Side { get; set; }
        public int Size { get; set; }
        public double Price { get; set; }
        public double LimitPrice
        {
            get { return Price; }
            set { Price = value; }
        }
        public DateTime TradeDate { get; set; } = DateTime.Today;
        public DateTime TransactTime { get; set; }
        public int SettlementOffsetDays { get; set; } = 2;
        public List<string> BargainConditions { get; set; } = new List<string>();
        public string Account { get; set; }
        public bool Local { get; set; }
        public string DealingCapacity { get; set; }
        public CommissionOverride.CommissionType CommissionType { get; set; }
        public double CommissionAmount { get; set; }
        public string CommissionComment { get; set; }
    }

    /// <summary>A staff member's report of a trade with a counterparty.</summary>
    public class OrderType_InternalTradeReport : OrderType_TradeReport
    {
        public static string Type
        {
            get { return "TR"; }
        }

        public OrderType_InternalTradeReport(InstrumentDefinitionClass instrument) : base(instrument, Type, "Trade Report")
        {
        }

        public string TradeType { get; set; }
        public IPartyDetails PartyDetails { get; set; }
        public string BookingType { get; set; }
        public bool IsBedAndIsa { get; set; }
        public bool IsSwap { get; set; }
    }

    /// <summary>A client's report of a trade done away from the firm.</summary>
    public class OrderType_ClientTradeReport : OrderType_TradeReport
    {
        public static string Type
        {
            get { return "CTR"; }
        }

        public OrderType_ClientTradeReport(InstrumentDefinitionClass instrument) : base(instrument, Type, "Client Trade Report")
        {
        }
    }
}

namespace L2.Business.OrderManager.Orders
{
    public static class OrderMapper
    {
        /// <summary>Copies the trade report's values onto the booked order.</summary>
        public static void MapOrderTypeToBaseOrder(BaseOrder baseOrder, OrderType_InternalTradeReport type)
        {
            baseOrder.Side.Direction = type.Side;
            baseOrder.Quantity = type.Size;
            baseOrder.Price = (decimal)type.Price;
            baseOrder.SettlementOffsetDays = type.SettlementOffsetDays;
            baseOrder.OrderDateTime = type.TransactTime;
            if (type.Account != null) baseOrder.Account = type.Account;
        }
    }
}

namespace L2.Business
{
    public partial class BaseOrder
    {
        public bool IsTradeReport { get; set; }
        public DateTime OrderDateTime { get; set; }
        public string TradeType { get; set; }
        public string Counterparty { get; set; }
        public int SettlementOffsetDays { get; set; }
        public List<string> BargainConditions { get; set; } = new List<string>();
    }

    public partial class L2Order_Fix
    {
        /// <summary>Not contributing to price discovery (a trade report's flag).</summary>
        public bool NotContributingToPriceDiscovery { get; set; }
        /// <summary>Whether the side goes with the order's report.</summary>
        public bool IncludeSide { get; set; } = true;

        /// <summary>A trade report's own values go with the request.</summary>
        partial void AddTradeReport(BaseOrder request)
        {
            var report = Type as OrderType_TradeReport;
            if (report == null) return;
            request.IsTradeReport = true;
            request.Side.Direction = report.Side;
            request.OrderDateTime = report.TransactTime;
            request.SettlementOffsetDays = report.SettlementOffsetDays;
            request.BargainConditions = report.BargainConditions.ToList();
            if (report.Account != null) request.Account = report.Account;
            var internalReport = report as OrderType_InternalTradeReport;
            if (internalReport == null) return;
            request.TradeType = internalReport.TradeType;
            request.Counterparty = internalReport.PartyDetails == null ? null : internalReport.PartyDetails.PartyId;
        }

        /// <summary>Books the trade report through the trade-capture service; the answer comes as a report.</summary>
        public async Task<bool> TryPlaceOrderAsync(ITradeCaptureService service)
        {
            return await SendTradeReport(service, null, "new");
        }

        /// <summary>Sends the booked report's new values to the trade-capture service; true when amended.</summary>
        public async Task<bool> TryAmendOrderAsync(ITradeCaptureService service)
        {
            return await SendTradeReport(service, BaseOrder == null ? null : ((BaseOrder)BaseOrder).OrderId, "amend");
        }

        private async Task<bool> SendTradeReport(ITradeCaptureService service, string orderId, string action)
        {
            BaseOrder request = NewRequest(orderId);
            RaisePlaced(request.ClientOrderId);
            FixMessage report = await service.BookAsync(request, action);
            Receive(report);
            string status;
            return report.TryGet(FixTag.ordStatus, out status) && status != "8";
        }

        /// <summary>Merges the booked trade report's values from the trade-capture service into the order; false when it is no trade report.</summary>
        public bool TryMergeDataSourceAndValidate(ITradeCaptureService service)
        {
            BaseOrder booked = service.GetTradeReport(BaseOrder == null ? null : ((BaseOrder)BaseOrder).OrderId);
            var type = Type as OrderType_InternalTradeReport;
            if (booked == null || type == null) return false;
            type.Side = booked.Side.Direction;
            type.Size = (int)booked.Quantity;
            type.Price = (double)booked.Price;
            type.TradeType = booked.TradeType;
            type.PartyDetails = booked.Counterparty == null ? null : PartyDetails.ReadAll().TryGetValue(booked.Counterparty, out IPartyDetails party) ? party : null;
            type.SettlementOffsetDays = booked.SettlementOffsetDays;
            type.BargainConditions = booked.BargainConditions.ToList();
            type.TransactTime = booked.OrderDateTime;
            type.Account = booked.Account;
            return true;
        }
    }
}

namespace L2.Business.TradeBook.DataModel
{
    public partial class TradeBookRepository
    {
        /// <summary>The booked trade report takes the amended side, size, price, settlement and status.</summary>
        public void LocalUpdateTradeReport(BaseOrder order)
        {
            BaseOrder booked = GetOrder(order.OrderId);
            if (booked == null || booked == order)
            {
                Store(order);
                return;
            }
            booked.Side.Direction = order.Side.Direction;
            booked.Quantity = order.Quantity;
            booked.Price = order.Price;
            booked.SettlementOffsetDays = order.SettlementOffsetDays;
            booked.OrderDateTime = order.OrderDateTime;
            booked.currentOrderStatus = order.currentOrderStatus;
            booked.StatusCode = order.StatusCode;
        }
    }
}
