// Stand-in for the price thresholds of L2.Business.TradeBook.DataModel, which can't be had: the
// threshold sets a stop or limit attached to an order is checked against (PriceThresholds) and
// how far each lets a distance reach, as a percent of the market price (the PriceThresholds
// element of the stand-in data: an attribute per set, e.g. trading, order, distance).
using System.Globalization;
using System.Xml.Linq;
using L2.StandIn;

namespace L2.Business.TradeBook.DataModel
{
    /// <summary>The threshold set a price is checked against.</summary>
    public enum PriceThresholds
    {
        /// <summary>The prices that trade: a stop's trigger.</summary>
        TradingPriceThreshold,
        /// <summary>The prices an order rests at: a limit.</summary>
        OrderPriceThreshold,
        /// <summary>A distance from the price: in points, or in notches (ticks) of the price.</summary>
        Distance,
        Notches,
        /// <summary>A level: a stop's, or a limit's (AbsoluteTight).</summary>
        Absolute,
        AbsoluteTight,
        /// <summary>A stop's distance from the price in points.</summary>
        SmartDistance
    }

    /// <summary>The reach of each threshold set, from the data.</summary>
    public static class PriceThresholdValues
    {
        /// <summary>How far from the market price a distance may reach, in percent of it; NaN when the data gives none.</summary>
        public static double MaxPercent(PriceThresholds type)
        {
            XElement thresholds = StandInData.Document.Root.Element("PriceThresholds");
            string name = type == PriceThresholds.TradingPriceThreshold ? "trading"
                          : type == PriceThresholds.OrderPriceThreshold ? "order"
                          : char.ToLowerInvariant(type.ToString()[0]) + type.ToString().Substring(1);
            string percent = thresholds == null ? null : StandInData.Attribute(thresholds, name);
            return percent == null ? double.NaN : double.Parse(percent, CultureInfo.InvariantCulture);
        }
    }
}
