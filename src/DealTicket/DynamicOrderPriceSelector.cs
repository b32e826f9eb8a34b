namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Price box for a stop or limit attached to an order: a distance in points (or a level) that
    /// may be left empty, and can't be below zero.
    /// </summary>
    public class DynamicOrderPriceSelector : PriceSelector
    {
        public DynamicOrderPriceSelector()
        {
            ZeroIsError = false;
            Minimum = 0;
            DecimalPlaces = 1;
        }
    }
}
