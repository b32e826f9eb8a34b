/*
 * Identifiers for context menu items; since no values are set, they count up from zero in declared
 * order.
 */
namespace L2.CommonControls
{
    public enum L2ContextMenuItemIDs
    {
        L2Screen,
        TickChart,
        Trigger,
        Ticker,
        Alert,
        ReutersNews,
        ReutersFund,
        TimeAndSales,
        SendToWP
    }
}
