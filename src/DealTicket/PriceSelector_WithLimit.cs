namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Limit price box of the DMA ticket.
    /// </summary>
    public class PriceSelector_WithLimit : LimitSelector
    {
    }
}
