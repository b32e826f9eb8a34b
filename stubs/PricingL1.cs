// Stand-in for the level-one price feed of L2.Business.Pricing and its price server, which can't
// be had: the prices of the stand-in data's instruments, which SetPrice changes; every handler
// with an interest in a symbol is told of each change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.Pricing.Common;
using L2.Business.Pricing.L1;
using L2.StandIn;

namespace L2.Business.Pricing.Common
{
    public enum SubscriptionStatus
    {
        SnapshotReceived,
        MidOrderNotReceived,
        Pending,
        Failed
    }

    /// <summary>The trading state of an instrument's market.</summary>
    public enum MarketStatus
    {
        None,
        Open,
        Auction,
        Closed,
        TRADE_AT_LAST,
        /// <summary>A call period (an auction call).</summary>
        Call,
        /// <summary>Closed, with edits to orders still taken.</summary>
        Edits,
        /// <summary>Not known yet (no price has come).</summary>
        Unknown,
        /// <summary>The feed could not tell it (the subscription failed).</summary>
        Undefined
    }

    public interface ISubscriptionDetails
    {
        string Symbol { get; }
        SubscriptionStatus Status { get; }
        string StatusMessage { get; }
    }
}

namespace L2.Business.Pricing.L1
{
    /// <summary>An instrument's level-one prices.</summary>
    public interface IPriceDataL1
    {
        double BestBid { get; }
        double BestAsk { get; }
        decimal BestBidVolume { get; }
        decimal BestAskVolume { get; }
        MarketStatus MarketStatus { get; }
        /// <summary>Only trades at the last price are allowed.</summary>
        bool TradeAtLast { get; }
        double MidPrice { get; }
        double ClosingPrice { get; }
        double AdjustedClose { get; }
        double LastPriceNetChangeOnDay { get; }
        double PercentageNetChange { get; }
        double TradeHigh { get; }
        double TradeLow { get; }
        double SETSTradeHigh { get; }
        double SETSTradeLow { get; }
        /// <summary>The auction's matching (indicative uncrossing) price.</summary>
        double MatchPrice { get; }
        /// <summary>The auction's unmatched volume at the matching price: positive on the bid, negative on the ask.</summary>
        long SurplusVolume { get; }
        /// <summary>The volume the auction matches at the matching price.</summary>
        long AuctionVolume { get; }
        double HiNetchange(double close, bool isSets);
        double LoNetchange(double close, bool isSets);
        /// <summary>The time of the last trade and of the last change of the prices (HH:mm:ss).</summary>
        string TradeTime { get; }
        string UpdateTime { get; }
        /// <summary>The best prices as the feed sends them as text.</summary>
        string BestBidText { get; }
        string BestAskText { get; }
    }

    public interface IPriceUpdateL1
    {
        string Symbol { get; }
        /// <summary>The exchange's dealing slot for the instrument has expired.</summary>
        bool IsExchangeSlotExpired { get; }
        ISubscriptionDetails SubscriptionDetails { get; }
        IPriceDataL1 L1 { get; }
    }

    public delegate void L1PriceUpdateDelegate(List<IPriceUpdateL1> prices);

    public interface IPriceHandlerL1 : IPriceHandler
    {
        IPriceUpdateL1 AddInterest(string symbol, string symbolSfx);
        IPriceUpdateL1 AddInterest(string symbol, string symbolSfx, L2.GeneralFunctionLibrary.Fid.FidTag[] fields);
        void RemoveInterest(string symbol);
    }

    /// <summary>A client of the price feed: AddInterest answers the current prices, then each change is pushed to the callback until RemoveInterest.</summary>
    public class PriceHandlerL1 : IPriceHandlerL1
    {
        private readonly L1PriceUpdateDelegate _callback;
        private readonly List<string> _symbols = new List<string>();

        public PriceHandlerL1(L1PriceUpdateDelegate callback)
        {
            _callback = callback;
        }

        public IPriceUpdateL1 AddInterest(string symbol, string symbolSfx)
        {
            lock (_symbols) if (!_symbols.Contains(symbol)) _symbols.Add(symbol);
            PriceFeed.Subscribe(this);
            IPriceUpdateL1 snapshot = PriceFeed.Snapshot(symbol);
            StandInData.Print("PriceFeed", "interest in {0}: {1}", symbol, snapshot.SubscriptionDetails.Status);
            // The feed also sends the subscribed instrument's image through the callback.
            Push(snapshot);
            return snapshot;
        }

        /// <summary>Interest in the given fields only; the stand-in feed sends the whole quote.</summary>
        public IPriceUpdateL1 AddInterest(string symbol, string symbolSfx, L2.GeneralFunctionLibrary.Fid.FidTag[] fields)
        {
            return AddInterest(symbol, symbolSfx);
        }

        public void RemoveInterest(string symbol)
        {
            lock (_symbols) _symbols.Remove(symbol);
        }

        internal bool IsInterestedIn(string symbol)
        {
            lock (_symbols) return _symbols.Contains(symbol);
        }

        internal void Push(IPriceUpdateL1 update)
        {
            if (_callback != null) _callback(new List<IPriceUpdateL1> { update });
        }

        public void Dispose()
        {
            lock (_symbols) _symbols.Clear();
            PriceFeed.Unsubscribe(this);
        }
    }
}

namespace L2.Business.Pricing
{
    /// <summary>The price subscriptions of the program.</summary>
    public class PriceProvider
    {
        private static readonly PriceProvider _instance = new PriceProvider();

        public static PriceProvider Instance
        {
            get { return _instance; }
        }

        /// <summary>Asks the feed again for every price slot that expired.</summary>
        public void RerequestAllSlotExpired()
        {
            L2.StandIn.PriceFeed.RerequestSlotExpired();
        }
    }
}

namespace L2.StandIn
{
    /// <summary>The state of a subscription to a feed.</summary>
    internal class SubscriptionDetails : ISubscriptionDetails
    {
        public string Symbol { get; set; }
        public SubscriptionStatus Status { get; set; }
        public string StatusMessage { get; set; }
    }

    /// <summary>The price server: current prices by symbol, from the stand-in data.</summary>
    public static class PriceFeed
    {
        private class Prices : IPriceDataL1
        {
            public double BestBid { get; set; }
            public double BestAsk { get; set; }
            public decimal BestBidVolume { get; set; }
            public decimal BestAskVolume { get; set; }
            public MarketStatus MarketStatus { get; set; }
            public bool TradeAtLast { get; set; }
            public double ClosingPrice { get; set; }
            public double TradeHigh { get; set; }
            public double TradeLow { get; set; }
            public double MatchPrice { get; set; }
            public long SurplusVolume { get; set; }
            public long AuctionVolume { get; set; }
            public double MidPrice { get { return (BestBid + BestAsk) / 2; } }
            public double AdjustedClose { get { return double.NaN; } }
            public double LastPriceNetChangeOnDay { get { return MidPrice - ClosingPrice; } }
            public double PercentageNetChange { get { return ClosingPrice == 0 ? 0 : LastPriceNetChangeOnDay / ClosingPrice * 100; } }
            public double SETSTradeHigh { get { return TradeHigh; } }
            public double SETSTradeLow { get { return TradeLow; } }
            public double HiNetchange(double close, bool isSets) { return TradeHigh - close; }
            public double LoNetchange(double close, bool isSets) { return TradeLow - close; }
            public bool SlotExpired { get; set; }
            public string TradeTime { get; set; } = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            public string UpdateTime { get { return TradeTime; } }
            public string BestBidText { get { return BestBid.ToString(CultureInfo.InvariantCulture); } }
            public string BestAskText { get { return BestAsk.ToString(CultureInfo.InvariantCulture); } }
            public Prices Copy() { return (Prices)MemberwiseClone(); }
        }

        private class Update : IPriceUpdateL1
        {
            public string Symbol { get { return SubscriptionDetails.Symbol; } }
            public bool IsExchangeSlotExpired { get; set; }
            public ISubscriptionDetails SubscriptionDetails { get; set; }
            public IPriceDataL1 L1 { get; set; }
        }

        private static readonly object _lock = new object();
        private static readonly List<PriceHandlerL1> _handlers = new List<PriceHandlerL1>();
        private static Dictionary<string, Prices> _prices;

        static PriceFeed()
        {
            StandInData.Loaded += (sender, e) => { lock (_lock) _prices = null; };
        }

        private static Dictionary<string, Prices> All
        {
            get
            {
                if (_prices != null) return _prices;
                _prices = new Dictionary<string, Prices>();
                XElement list = StandInData.Document.Root.Element("Instruments");
                if (list != null)
                {
                    foreach (XElement element in list.Elements("Instrument").Where(e => e.Attribute("bid") != null))
                    {
                        _prices[StandInData.Attribute(element, "symbol")] = new Prices
                        {
                            BestBid = Number(element, "bid"),
                            BestAsk = Number(element, "ask"),
                            ClosingPrice = Number(element, "close"),
                            TradeHigh = Number(element, "high"),
                            TradeLow = Number(element, "low"),
                            MatchPrice = Number(element, "matchPrice"),
                            SurplusVolume = (long)Number(element, "surplusVol"),
                            AuctionVolume = (long)Number(element, "auctionVol"),
                            BestBidVolume = (decimal)Number(element, "bidVol"),
                            BestAskVolume = (decimal)Number(element, "askVol"),
                            MarketStatus = (MarketStatus)Enum.Parse(typeof(MarketStatus), StandInData.Attribute(element, "status") ?? "Open"),
                            TradeAtLast = StandInData.Attribute(element, "tradeAtLast") == "true",
                            SlotExpired = StandInData.Attribute(element, "slotExpired") == "true"
                        };
                    }
                }
                return _prices;
            }
        }

        internal static void Subscribe(PriceHandlerL1 handler)
        {
            lock (_lock) if (!_handlers.Contains(handler)) _handlers.Add(handler);
        }

        internal static void Unsubscribe(PriceHandlerL1 handler)
        {
            lock (_lock) _handlers.Remove(handler);
        }

        internal static IPriceUpdateL1 Snapshot(string symbol)
        {
            lock (_lock)
            {
                Prices prices;
                if (symbol != null && All.TryGetValue(symbol, out prices))
                    return new Update { SubscriptionDetails = new SubscriptionDetails { Symbol = symbol, Status = SubscriptionStatus.SnapshotReceived }, L1 = prices.Copy(), IsExchangeSlotExpired = prices.SlotExpired };
                return new Update { SubscriptionDetails = new SubscriptionDetails { Symbol = symbol, Status = SubscriptionStatus.MidOrderNotReceived, StatusMessage = "No prices for " + symbol } };
            }
        }

        /// <summary>Sends the prices of every expired slot again to the handlers interested in them.</summary>
        internal static void RerequestSlotExpired()
        {
            List<KeyValuePair<string, PriceHandlerL1>> pushes;
            lock (_lock)
            {
                List<string> expired = All.Where(p => p.Value.SlotExpired).Select(p => p.Key).ToList();
                foreach (string symbol in expired) All[symbol].SlotExpired = false;
                pushes = expired.SelectMany(s => _handlers.Where(h => h.IsInterestedIn(s)).Select(h => new KeyValuePair<string, PriceHandlerL1>(s, h))).ToList();
            }
            StandInData.Print("PriceFeed", "re-request of expired slots: {0} sent", pushes.Count);
            foreach (KeyValuePair<string, PriceHandlerL1> push in pushes) push.Value.Push(Snapshot(push.Key));
        }

        /// <summary>Sets the instrument's bid and ask (the day's high and low follow the mid) and pushes the change to every handler with an interest in it.</summary>
        public static void SetPrice(string symbol, double bid, double ask)
        {
            List<PriceHandlerL1> handlers;
            lock (_lock)
            {
                Prices prices;
                if (!All.TryGetValue(symbol, out prices)) All[symbol] = prices = new Prices { ClosingPrice = (bid + ask) / 2, TradeHigh = (bid + ask) / 2, TradeLow = (bid + ask) / 2 };
                prices.BestBid = bid;
                prices.BestAsk = ask;
                prices.TradeTime = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                prices.TradeHigh = Math.Max(prices.TradeHigh, prices.MidPrice);
                prices.TradeLow = Math.Min(prices.TradeLow, prices.MidPrice);
                handlers = _handlers.Where(h => h.IsInterestedIn(symbol)).ToList();
            }
            StandInData.Print("PriceFeed", "{0} bid {1} ask {2} ({3} subscribers)", symbol, bid, ask, handlers.Count);
            IPriceUpdateL1 update = Snapshot(symbol);
            foreach (PriceHandlerL1 handler in handlers) handler.Push(update);
        }

        private static double Number(XElement element, string name)
        {
            return double.Parse(StandInData.Attribute(element, name) ?? "0", CultureInfo.InvariantCulture);
        }
    }
}

namespace L2.GeneralFunctionLibrary.Fid
{
    /// <summary>The fields of a quote a subscription can ask for.</summary>
    public enum FidTag
    {
        Bid,
        Ask,
        MarketStatus
    }

    /// <summary>The named fields of the price feed.</summary>
    public static class FidTags
    {
        public const FidTag L1_CURRENT_MARKET_STATUS = FidTag.MarketStatus;
    }
}
