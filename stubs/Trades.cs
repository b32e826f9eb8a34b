// Stand-in for the trade feed of L2.Business.Pricing (TradeData and its trades) and its server,
// which can't be had: the trades of the stand-in data by symbol, in time order; AddTrade adds one
// and pushes it to every subscribed feed of that symbol.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.Pricing.Common;
using L2.Business.Pricing.Trades;
using L2.GeneralFunctionLibrary.Delegates;
using L2.StandIn;

namespace L2.Business.Pricing.Trades
{
    public class Trade
    {
        /// <summary>yyyyMMdd</summary>
        public string Date { get; set; }
        /// <summary>hh:mm:ss</summary>
        public string Time { get; set; }
        public double Price { get; set; }
        public long Volume { get; set; }
        public string Type { get; set; }
        public double TouchBid { get; set; }
        public double TouchAsk { get; set; }
        public string TradeId { get; set; }
        public string Venue { get; set; }
        public string Currency { get; set; }
    }

    /// <summary>The trades a feed received since it was last drained, oldest first.</summary>
    public class TradeUpdate
    {
        public TradeUpdate(List<Trade> trades)
        {
            Trades = trades;
        }

        public List<Trade> Trades { get; private set; }
    }
}

namespace L2.Business.Pricing
{
    /// <summary>A subscription to the trades of one symbol.</summary>
    public class TradeData : IDisposable
    {
        private readonly string _symbol;
        private readonly List<Trade> _cache = new List<Trade>();

        public TradeData(string symbol, string symbolSfx, int maxTrades, int firstTrade, int lastTrade, bool history)
        {
            _symbol = symbol;
        }

        public event SingleParamDelegate<ISubscriptionDetails> UpdateEvent;

        public string Symbol
        {
            get { return _symbol; }
        }

        /// <summary>Takes the symbol's trades so far, then each new one, and reports them through UpdateEvent.</summary>
        public void Subscribe(bool snapshotOnly)
        {
            Receive(TradeFeed.Subscribe(this));
        }

        public void Unsubscribe()
        {
            TradeFeed.Unsubscribe(this);
        }

        internal void Receive(IEnumerable<Trade> trades)
        {
            lock (_cache) _cache.AddRange(trades);
            if (UpdateEvent != null) UpdateEvent(new SubscriptionDetails { Symbol = _symbol, Status = SubscriptionStatus.SnapshotReceived });
        }

        public TradeUpdate GetUpdateandClearUpdateCache()
        {
            lock (_cache)
            {
                var update = new TradeUpdate(_cache.ToList());
                _cache.Clear();
                return update;
            }
        }

        public void Dispose()
        {
            Unsubscribe();
        }
    }
}

namespace L2.StandIn
{
    /// <summary>The trade server: trades by symbol from the stand-in data.</summary>
    public static class TradeFeed
    {
        private static readonly object _lock = new object();
        private static readonly List<L2.Business.Pricing.TradeData> _feeds = new List<L2.Business.Pricing.TradeData>();
        private static Dictionary<string, List<Trade>> _trades;

        static TradeFeed()
        {
            StandInData.Loaded += (sender, e) => { lock (_lock) _trades = null; };
        }

        private static List<Trade> TradesOf(string symbol)
        {
            if (_trades == null)
            {
                _trades = new Dictionary<string, List<Trade>>();
                XElement list = StandInData.Document.Root.Element("Instruments");
                foreach (XElement instrument in list == null ? Enumerable.Empty<XElement>() : list.Elements("Instrument"))
                {
                    _trades[StandInData.Attribute(instrument, "symbol")] = instrument.Elements("Trade").Select(t => new Trade
                    {
                        Date = StandInData.Attribute(t, "date"),
                        Time = StandInData.Attribute(t, "time"),
                        Price = Number(t, "price"),
                        Volume = (long)Number(t, "volume"),
                        Type = StandInData.Attribute(t, "type"),
                        TouchBid = Number(t, "bid"),
                        TouchAsk = Number(t, "ask"),
                        TradeId = StandInData.Attribute(t, "id"),
                        Venue = StandInData.Attribute(t, "venue"),
                        Currency = StandInData.Attribute(t, "currency")
                    }).ToList();
                }
            }
            List<Trade> trades;
            if (!_trades.TryGetValue(symbol ?? string.Empty, out trades)) _trades[symbol ?? string.Empty] = trades = new List<Trade>();
            return trades;
        }

        internal static List<Trade> Subscribe(L2.Business.Pricing.TradeData feed)
        {
            lock (_lock)
            {
                if (!_feeds.Contains(feed)) _feeds.Add(feed);
                List<Trade> trades = TradesOf(feed.Symbol).ToList();
                StandInData.Print("TradeFeed", "subscribe {0}: {1} trades", feed.Symbol, trades.Count);
                return trades;
            }
        }

        internal static void Unsubscribe(L2.Business.Pricing.TradeData feed)
        {
            lock (_lock) _feeds.Remove(feed);
        }

        /// <summary>Adds a trade of the symbol and pushes it to every feed subscribed to it.</summary>
        public static void AddTrade(string symbol, Trade trade)
        {
            List<L2.Business.Pricing.TradeData> feeds;
            lock (_lock)
            {
                TradesOf(symbol).Add(trade);
                feeds = _feeds.Where(f => f.Symbol == symbol).ToList();
            }
            StandInData.Print("TradeFeed", "{0} trade {1} x {2} ({3} subscribers)", symbol, trade.Price, trade.Volume, feeds.Count);
            foreach (L2.Business.Pricing.TradeData feed in feeds) feed.Receive(new[] { trade });
        }

        private static double Number(XElement element, string name)
        {
            return double.Parse(StandInData.Attribute(element, name) ?? "0", CultureInfo.InvariantCulture);
        }
    }
}
