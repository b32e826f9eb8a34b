// Stand-in for the level-two price feed of L2.Business.Pricing.Level2 (PriceHandlerL2 and its
// updates) and its price server, which can't be had: the order books of the stand-in data's
// instruments (their Bid and Ask elements), which SetLevel changes; every handler
// with an interest in a symbol is sent the whole book when it subscribes, then each change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.Pricing.Level2;
using L2.StandIn;

namespace L2.Business.Pricing.Level2
{
    public enum PriceDepthItemUpdateAction
    {
        Add,
        Update,
        Delete
    }

    /// <summary>How an order's price moved with its last change.</summary>
    public enum DirectionChange
    {
        NoChange,
        Up,
        Down
    }

    /// <summary>One order (or market maker's quote) on one side of the book.</summary>
    public class PriceDepthItem
    {
        public string OrderId { get; set; }
        public double Price { get; set; }
        public decimal Volume { get; set; }
        /// <summary>The volume in the alternative (quantity) unit; the stand-in feed has one unit.</summary>
        public decimal VolumeAlt
        {
            get { return Volume; }
        }
        public DirectionChange DirectionChange { get; set; }
        public string LastUpdateDate { get; set; }
        public bool IsSuspended { get; set; }
        public string MarketMaker { get; set; }
    }

    public class PriceDepthItemUpdate
    {
        public PriceDepthItemUpdateAction Action { get; set; }
        public PriceDepthItem Item { get; set; }
    }

    /// <summary>The changes to one instrument's book; the Alt lists carry the alternative (quantity) book.</summary>
    public class PriceUpdateL2
    {
        public PriceUpdateL2(string symbol)
        {
            Symbol = symbol;
            Asks = new List<PriceDepthItemUpdate>();
            Bids = new List<PriceDepthItemUpdate>();
        }

        public string Symbol { get; private set; }
        public List<PriceDepthItemUpdate> Asks { get; private set; }
        public List<PriceDepthItemUpdate> Bids { get; private set; }

        public List<PriceDepthItemUpdate> AsksAlt
        {
            get { return Asks; }
        }

        public List<PriceDepthItemUpdate> BidsAlt
        {
            get { return Bids; }
        }
    }

    public delegate void L2PriceUpdateDelegate(List<PriceUpdateL2> prices);

    /// <summary>A client of the level-two feed: AddInterest sends the book to the callback, then each change until RemoveInterest.</summary>
    public class PriceHandlerL2 : IDisposable
    {
        private readonly L2PriceUpdateDelegate _callback;
        private readonly List<string> _symbols = new List<string>();

        public PriceHandlerL2(L2PriceUpdateDelegate callback)
        {
            _callback = callback;
        }

        public void AddInterest(string symbol, string symbolSfx)
        {
            lock (_symbols) if (!_symbols.Contains(symbol)) _symbols.Add(symbol);
            Level2Feed.Subscribe(this);
            PriceUpdateL2 book = Level2Feed.Book(symbol);
            StandInData.Print("Level2Feed", "interest in {0}: {1} bids, {2} asks", symbol, book.Bids.Count, book.Asks.Count);
            Push(book);
        }

        public void RemoveInterest(string symbol)
        {
            lock (_symbols) _symbols.Remove(symbol);
        }

        internal bool IsInterestedIn(string symbol)
        {
            lock (_symbols) return _symbols.Contains(symbol);
        }

        internal void Push(PriceUpdateL2 update)
        {
            if (_callback != null) _callback(new List<PriceUpdateL2> { update });
        }

        public void Dispose()
        {
            lock (_symbols) _symbols.Clear();
            Level2Feed.Unsubscribe(this);
        }
    }
}

namespace L2.StandIn
{
    /// <summary>The level-two price server: each instrument's book by order id, from the stand-in data.</summary>
    public static class Level2Feed
    {
        private class Order
        {
            public bool IsBid;
            public PriceDepthItem Item;
        }

        private static readonly object _lock = new object();
        private static readonly List<PriceHandlerL2> _handlers = new List<PriceHandlerL2>();
        private static Dictionary<string, List<Order>> _books;

        static Level2Feed()
        {
            StandInData.Loaded += (sender, e) => { lock (_lock) _books = null; };
        }

        private static Dictionary<string, List<Order>> Books
        {
            get
            {
                if (_books != null) return _books;
                _books = new Dictionary<string, List<Order>>();
                XElement list = StandInData.Document.Root.Element("Instruments");
                if (list == null) return _books;
                foreach (XElement instrument in list.Elements("Instrument"))
                {
                    _books[StandInData.Attribute(instrument, "symbol")] = instrument.Elements()
                        .Where(e => e.Name == "Bid" || e.Name == "Ask")
                        .Select(e => new Order
                        {
                            IsBid = e.Name == "Bid",
                            Item = new PriceDepthItem
                            {
                                OrderId = StandInData.Attribute(e, "id"),
                                Price = double.Parse(StandInData.Attribute(e, "price"), CultureInfo.InvariantCulture),
                                Volume = decimal.Parse(StandInData.Attribute(e, "volume"), CultureInfo.InvariantCulture),
                                MarketMaker = StandInData.Attribute(e, "mm"),
                                IsSuspended = StandInData.Attribute(e, "suspended") == "true",
                                LastUpdateDate = StandInData.Attribute(e, "time")
                            }
                        }).ToList();
                }
                return _books;
            }
        }

        internal static void Subscribe(PriceHandlerL2 handler)
        {
            lock (_lock) if (!_handlers.Contains(handler)) _handlers.Add(handler);
        }

        internal static void Unsubscribe(PriceHandlerL2 handler)
        {
            lock (_lock) _handlers.Remove(handler);
        }

        /// <summary>The whole book of the symbol as additions, bids best first and asks best first.</summary>
        public static PriceUpdateL2 Book(string symbol)
        {
            var update = new PriceUpdateL2(symbol);
            lock (_lock)
            {
                List<Order> book;
                if (symbol == null || !Books.TryGetValue(symbol, out book)) return update;
                update.Bids.AddRange(book.Where(o => o.IsBid).OrderByDescending(o => o.Item.Price).Select(o => Add(o.Item)));
                update.Asks.AddRange(book.Where(o => !o.IsBid).OrderBy(o => o.Item.Price).Select(o => Add(o.Item)));
            }
            return update;
        }

        /// <summary>Places or changes an order on one side of the book and sends the change to every interested handler.</summary>
        public static void SetLevel(string symbol, bool isBid, string orderId, double price, decimal volume)
        {
            var update = new PriceUpdateL2(symbol);
            lock (_lock)
            {
                List<Order> book;
                if (!Books.TryGetValue(symbol, out book)) Books[symbol] = book = new List<Order>();
                Order order = book.FirstOrDefault(o => o.Item.OrderId == orderId);
                PriceDepthItemUpdateAction action = order == null ? PriceDepthItemUpdateAction.Add : PriceDepthItemUpdateAction.Update;
                if (order == null) book.Add(order = new Order { IsBid = isBid, Item = new PriceDepthItem { OrderId = orderId, Price = price } });
                var item = new PriceDepthItem
                {
                    OrderId = orderId,
                    Price = price,
                    Volume = volume,
                    DirectionChange = price > order.Item.Price ? DirectionChange.Up : price < order.Item.Price ? DirectionChange.Down : DirectionChange.NoChange,
                    LastUpdateDate = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                    MarketMaker = order.Item.MarketMaker
                };
                order.Item = item;
                (isBid ? update.Bids : update.Asks).Add(new PriceDepthItemUpdate { Action = action, Item = item });
            }
            Send(update, "{0} {1} {2} {3} at {4}", symbol, isBid ? "bid" : "ask", orderId, volume, price);
        }

        private static void Send(PriceUpdateL2 update, string format, params object[] args)
        {
            List<PriceHandlerL2> handlers;
            lock (_lock) handlers = _handlers.Where(h => h.IsInterestedIn(update.Symbol)).ToList();
            StandInData.Print("Level2Feed", string.Format(format, args) + " ({0} subscribers)", handlers.Count);
            foreach (PriceHandlerL2 handler in handlers) handler.Push(update);
        }

        private static PriceDepthItemUpdate Add(PriceDepthItem item)
        {
            return new PriceDepthItemUpdate { Action = PriceDepthItemUpdateAction.Add, Item = item };
        }
    }
}
