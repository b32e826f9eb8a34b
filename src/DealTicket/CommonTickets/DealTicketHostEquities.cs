namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The host of the equities (DMA) deal ticket; the price-distance guard applies its own rules to an order
    /// from it.
    /// </summary>
    public class DealTicketHostEquities : DealTicketHostControl
    {
    }
}
