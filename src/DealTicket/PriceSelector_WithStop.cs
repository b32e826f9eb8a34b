namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Stop price box of the DMA ticket.
    /// </summary>
    public class PriceSelector_WithStop : StopSelector
    {
    }
}
