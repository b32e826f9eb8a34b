// Stand-in for the price-in-size service of L2.Business.Pricing.L1.Tier and the price scaler of
// the instrument dictionary, which can't be had: the tiers are computed from the level-two books
// of the stand-in data (Level2Feed), and prices are scaled by the instrument's scale factor.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using L2.Business;
using L2.Business.Dictionary.Interfaces;
using L2.Business.Pricing.L1;
using L2.Business.Pricing.L1.Tier;
using L2.StandIn;

namespace L2.Business
{
    /// <summary>An order as the price displays see it: what it is for and how much.</summary>
    public interface IL2Order
    {
        InstrumentDefinitionClass Instrument { get; }
        decimal Quantity { get; }
    }
}

namespace L2.Business.Dictionary.Interfaces
{
    public interface IPriceScaler
    {
        decimal ScalePrice(IL2Order order, double price);
    }
}

namespace L2.Business.Dictionary.DataModel
{
    /// <summary>Shows a price as the order's instrument quotes it: multiplied by an OTC instrument's scale factor.</summary>
    public class PriceScaler : IPriceScaler
    {
        public decimal ScalePrice(IL2Order order, double price)
        {
            var otc = order == null ? null : order.Instrument as InstrumentDefinitionOTC;
            return otc == null || otc.ScaleFactor == 0 ? (decimal)price : (decimal)price * otc.ScaleFactor;
        }
    }
}

namespace L2.Business.Pricing.L1.Tier
{
    public static class PriceInSizeConsts
    {
        /// <summary>The share of the width the price columns take from the size and spread columns.</summary>
        public const double COLUMN_SIZE_MODIFIER = 0.05;
    }

    /// <summary>One tier of the ladder: the price at which the size, counted from the best price, can be dealt.</summary>
    public class TierModel
    {
        [Browsable(false)]
        public double BidPrice { get; set; }
        [Browsable(false)]
        public double AskPrice { get; set; }
        public decimal BidSize { get; set; }
        public decimal BidPriceScaled { get; set; }
        public decimal SpreadScaled { get; set; }
        public decimal AskPriceScaled { get; set; }
        public decimal AskSize { get; set; }
    }

    /// <summary>The prices and volumes to show for an order's size, and the ladder of tiers.</summary>
    public class PriceInSize
    {
        public double Ask { get; set; }
        public double Bid { get; set; }
        public decimal AskVol { get; set; }
        public decimal BidVol { get; set; }
        public List<TierModel> Ladder { get; set; }
    }

    public interface IPriceInSizeService
    {
        PriceInSize GetPriceInSize(IPriceUpdateL1 update, IL2Order order, double ask, double bid, decimal askVol, decimal bidVol);
        bool PriceInSizeEnabled(string currency, string symbol);
    }

    /// <summary>
    /// Prices an order's size against the instrument's book: the best prices when the size is
    /// covered at the touch, else the first tier whose size covers it.
    /// </summary>
    public class PriceInSizeService : IPriceInSizeService
    {
        private static readonly PriceInSizeService _instance = new PriceInSizeService();

        /// <summary>The service over the instrument definitions.</summary>
        public static PriceInSizeService Instance(IInstrumentDefinitionService instrumentDefinitionService)
        {
            return _instance;
        }

        public PriceInSize GetPriceInSize(IPriceUpdateL1 update, IL2Order order, double ask, double bid, decimal askVol, decimal bidVol)
        {
            var result = update == null || update.L1 == null
                ? new PriceInSize { Ask = ask, Bid = bid, AskVol = askVol, BidVol = bidVol }
                : new PriceInSize { Ask = update.L1.BestAsk, Bid = update.L1.BestBid, AskVol = update.L1.BestAskVolume, BidVol = update.L1.BestBidVolume };
            if (update == null || !PriceInSizeEnabled(null, update.Symbol)) return result;

            result.Ladder = Tiers(update.Symbol);
            decimal size = order == null ? 0 : order.Quantity;
            TierModel bidTier = result.Ladder.FirstOrDefault(t => t.BidSize >= size) ?? result.Ladder.Last();
            TierModel askTier = result.Ladder.FirstOrDefault(t => t.AskSize >= size) ?? result.Ladder.Last();
            if (size > result.BidVol) { result.Bid = bidTier.BidPrice; result.BidVol = bidTier.BidSize; }
            if (size > result.AskVol) { result.Ask = askTier.AskPrice; result.AskVol = askTier.AskSize; }
            return result;
        }

        /// <summary>Price in size applies to the instruments with a book of more than one price a side.</summary>
        public bool PriceInSizeEnabled(string currency, string symbol)
        {
            var book = Level2Feed.Book(symbol);
            return book.Bids.Select(b => b.Item.Price).Distinct().Count() > 1 && book.Asks.Select(a => a.Item.Price).Distinct().Count() > 1;
        }

        /// <summary>Tier n pairs the n-th best bid price and the n-th best ask price, each with the volume up to it.</summary>
        private static List<TierModel> Tiers(string symbol)
        {
            var book = Level2Feed.Book(symbol);
            var bids = book.Bids.Where(b => !b.Item.IsSuspended).GroupBy(b => b.Item.Price).OrderByDescending(g => g.Key).ToList();
            var asks = book.Asks.Where(a => !a.Item.IsSuspended).GroupBy(a => a.Item.Price).OrderBy(g => g.Key).ToList();
            var tiers = new List<TierModel>();
            decimal bidSize = 0, askSize = 0;
            for (int i = 0; i < System.Math.Min(bids.Count, asks.Count); i++)
            {
                bidSize += bids[i].Sum(b => b.Item.Volume);
                askSize += asks[i].Sum(a => a.Item.Volume);
                tiers.Add(new TierModel { BidPrice = bids[i].Key, BidSize = bidSize, AskPrice = asks[i].Key, AskSize = askSize });
            }
            return tiers;
        }
    }
}
