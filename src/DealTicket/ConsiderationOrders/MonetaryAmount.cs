namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    /// <summary>
    /// An amount in a currency from a consideration order's estimate, such as the total of its
    /// charges and commission; the shares charges popup shows it as its total.
    /// </summary>
    public class MonetaryAmount : IG.L2.FrontEnd.DealingRest.Responses.MonetaryAmount
    {
    }
}
