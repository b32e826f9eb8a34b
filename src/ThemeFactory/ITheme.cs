/*
 * Colour palette for themed grids and order displays. It covers row text and backgrounds with
 * alternating variants, header text by filter state, selection, buy, sell and zero colours, group
 * drop and status bar colours. The upper-case members give colours for order kinds such as
 * iceberg, hidden, off-book, stop, parent and pegged orders, a touch price colour, and one colour
 * for each order status, from new through pending cash.
 */
using System.Drawing;

namespace L2.CommonControls.ThemeFactory
{
	public interface ITheme
	{
		/// <summary>
		/// Row text and background each come as a base colour and an alternating variant.
		/// </summary>
		Color RowText { get; }
		Color RowTextAlternating { get; }
		Color RowBack { get; }
		Color RowBackAlternating { get; }
		Color HeaderBack { get; }
		Color HeaderTextNonFilterable { get; }
		Color HeaderTextFilterable { get; }
		Color HeaderTextPortfolioFilterable { get; }
		Color HeaderTextFiltered { get; }
		Color SelectionBack { get; }
		Color SelectionFront { get; }
		Color Buy { get; }
		Color Sell { get; }
		Color Zero { get; }
		Color GroupDropBack { get; }
		Color GroupDropText { get; }
		Color StatusBack { get; }
		Color StatusText { get; }
		Color StatusSolidText { get; }
		Color DirectionText { get; }
		Color BRUSH_ICEBERG { get; }
		Color BRUSH_HIDDEN { get; }
		Color BRUSH_OFFBOOK { get; }
		Color BRUSH_OFFBOOK_OC { get; }
		Color BRUSH_RSP_TYPE { get; }
		Color BRUSH_STOP_ORDER { get; }
		Color BRUSH_PARENT_ORDER { get; }
		Color BRUSH_PEGGED_TYPE { get; }
		Color TOUCH_PRICE_COLOR { get; }
		Color STATUS_COLOR_NEW { get; }
		Color STATUS_COLOR_PARKED { get; }
		Color STATUS_COLOR_WORKING { get; }
		Color STATUS_COLOR_PARKED_PARENT_PARTIAL_FILL { get; }
		Color STATUS_COLOR_PARTIAL_FILL { get; }
		Color STATUS_COLOR_FILL_PARKED_PARENT { get; }
		Color STATUS_COLOR_PARTIAL_FILL_PARKED_PARENT { get; }
		Color STATUS_COLOR_FILL { get; }
		Color STATUS_COLOR_DONE_FOR_DAY { get; }
		Color STATUS_COLOR_CANCELLED { get; }
		Color STATUS_COLOR_PENDING_CANCEL { get; }
		Color STATUS_COLOR_REPLACED { get; }
		Color STATUS_COLOR_STOPPED { get; }
		Color STATUS_COLOR_REJECTED { get; }
		Color STATUS_COLOR_SUSPENDED { get; }
		Color STATUS_COLOR_PENDING_NEW { get; }
		Color STATUS_COLOR_CALCULATED { get; }
		Color STATUS_COLOR_EXPIRED { get; }
		Color STATUS_COLOR_ACCEPTED_FOR_BIDDING { get; }
		Color STATUS_COLOR_PENDING_REPLACE { get; }
		Color STATUS_COLOR_PENDING_TRADE_REPORT { get; }
		Color STATUS_COLOR_PENDING_CASH { get; }
	}
}
