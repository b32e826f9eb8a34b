using System.Globalization;
using L2.CommonControls.DepthYellowStrip;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls
{
    /// <summary>
    /// The yellow strip of the trade report windows: the strip DepthYellowStripFactory picks for
    /// the instrument, reporting a double-click with the price and volume as text.
    /// </summary>
    public class YellowStripControl : DepthYellowStripFactory
    {
        public delegate void OnDoubleClickedDel(string price, string vol, TradeDirection direction);

        public new event OnDoubleClickedDel OnDoubleClicked;

        public YellowStripControl()
        {
            base.OnDoubleClicked += (price, volume, direction) =>
            {
                if (OnDoubleClicked == null) return;
                string priceText = Instrument == null ? price.ToString(CultureInfo.InvariantCulture) : Instrument.FormatPriceAsString(price);
                string volumeText = volume == decimal.MinValue ? string.Empty : volume.ToString(CultureInfo.InvariantCulture);
                OnDoubleClicked(priceText, volumeText, direction);
            };
        }
    }
}
