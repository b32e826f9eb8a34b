namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The host of the Dordalix order ticket; the price-distance guard applies its own rules to an order
    /// from it.
    /// </summary>
    public class DealTicketDordalix : DealTicketHostControl
    {
    }
}
