/*
 * Supplies the fixed colours of the dark grey theme as read-only properties, each returning the
 * same value on every read; order status colours come from OrderStatusColours and buy and sell
 * from L2TradeColours, so changes there carry through.
 */
using System.Drawing;
using L2.CommonControls.VisualStyle.PreDefinedColours;

namespace L2.CommonControls.ThemeFactory.Themes.DarkGray
{
    /// <summary>
    /// The dark grey theme: white text on black and dark grey rows; order statuses in the
    /// library's order status colours.
    /// </summary>
    public class DarkGreyTheme : ITheme
    {
        public Color RowText => Color.White;
        /// <summary>
        /// Both row kinds share white text; alternating rows differ only by background.
        /// </summary>
        public Color RowTextAlternating => Color.White;
        public Color RowBack => Color.Black;
        public Color RowBackAlternating => L2ScreenColours.L2DarkGrey;
        /// <summary>
        /// The header and the group drop area share the same grey, RGB 34,34,34.
        /// </summary>
        public Color HeaderBack => Color.FromArgb(34, 34, 34);
        /// <summary>
        /// Header text colour follows the filter state of a column: silver cannot be filtered,
        /// white can, orange can be filtered by portfolio, yellow is filtered now.
        /// </summary>
        public Color HeaderTextNonFilterable => Color.Silver;
        public Color HeaderTextFilterable => Color.White;
        public Color HeaderTextPortfolioFilterable => L2ScreenColours.L2Orange;
        public Color HeaderTextFiltered => Color.Yellow;
        /// <summary>
        /// Alpha 60 of 255 makes the selection a translucent blue over the row.
        /// </summary>
        public Color SelectionBack => Color.FromArgb(60, 51, 51, 255);
        public Color SelectionFront => Color.White;
        public Color Buy => L2TradeColours.Buy;
        public Color Sell => L2TradeColours.Sell;
        public Color Zero => Color.White;
        public Color GroupDropBack => Color.FromArgb(34, 34, 34);
        public Color GroupDropText => Color.Silver;
        public Color StatusBack => Color.Black;
        public Color StatusText => Color.White;
        public Color StatusSolidText => Color.Black;
        public Color DirectionText => Color.White;
        public Color BRUSH_ICEBERG => Color.LightBlue;
        public Color BRUSH_HIDDEN => Color.Gray;
        public Color BRUSH_OFFBOOK => Color.Plum;
        public Color BRUSH_OFFBOOK_OC => Color.Orchid;
        public Color BRUSH_RSP_TYPE => Color.LightGreen;
        public Color BRUSH_STOP_ORDER => Color.Orange;
        public Color BRUSH_PARENT_ORDER => Color.Khaki;
        public Color BRUSH_PEGGED_TYPE => Color.Aquamarine;
        public Color TOUCH_PRICE_COLOR => Color.Yellow;
        public Color STATUS_COLOR_NEW => OrderStatusColours.newColour;
        public Color STATUS_COLOR_PARKED => OrderStatusColours.parkedColour;
        /// <summary>
        /// Several statuses share a colour: working, calculated and accepted-for-bidding all use
        /// the new colour.
        /// </summary>
        public Color STATUS_COLOR_WORKING => OrderStatusColours.newColour;
        /// <summary>
        /// A parked parent with a partial fill shows as parked, not as partly filled.
        /// </summary>
        public Color STATUS_COLOR_PARKED_PARENT_PARTIAL_FILL => OrderStatusColours.parkedColour;
        public Color STATUS_COLOR_PARTIAL_FILL => OrderStatusColours.partiallyFilledColour;
        /// <summary>
        /// Fills and part-fills under a parked parent use the plain fill colours.
        /// </summary>
        public Color STATUS_COLOR_FILL_PARKED_PARENT => OrderStatusColours.filledColour;
        public Color STATUS_COLOR_PARTIAL_FILL_PARKED_PARENT => OrderStatusColours.partiallyFilledColour;
        public Color STATUS_COLOR_FILL => OrderStatusColours.filledColour;
        public Color STATUS_COLOR_DONE_FOR_DAY => OrderStatusColours.doneForDayColour;
        public Color STATUS_COLOR_CANCELLED => OrderStatusColours.cancelledColour;
        /// <summary>
        /// Pending cancel shows as cancelled, and pending replace below shows as replaced.
        /// </summary>
        public Color STATUS_COLOR_PENDING_CANCEL => OrderStatusColours.cancelledColour;
        public Color STATUS_COLOR_REPLACED => OrderStatusColours.replacedColour;
        public Color STATUS_COLOR_STOPPED => OrderStatusColours.stoppedColour;
        public Color STATUS_COLOR_REJECTED => OrderStatusColours.rejectedColour;
        public Color STATUS_COLOR_SUSPENDED => OrderStatusColours.suspendedColour;
        public Color STATUS_COLOR_PENDING_NEW => OrderStatusColours.pendingNewColour;
        public Color STATUS_COLOR_CALCULATED => OrderStatusColours.newColour;
        public Color STATUS_COLOR_EXPIRED => OrderStatusColours.expiredColour;
        public Color STATUS_COLOR_ACCEPTED_FOR_BIDDING => OrderStatusColours.newColour;
        public Color STATUS_COLOR_PENDING_REPLACE => OrderStatusColours.replacedColour;
        /// <summary>
        /// Pending trade report and pending cash share the pending-new colour.
        /// </summary>
        public Color STATUS_COLOR_PENDING_TRADE_REPORT => OrderStatusColours.pendingNewColour;
        public Color STATUS_COLOR_PENDING_CASH => OrderStatusColours.pendingNewColour;
    }
}
