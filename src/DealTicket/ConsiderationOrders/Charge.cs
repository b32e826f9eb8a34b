namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    /// <summary>
    /// One charge, or the commission, of a consideration order's estimate; the shares charges popup
    /// shows it as one of its rows.
    /// </summary>
    public class Charge : IG.L2.FrontEnd.DealingRest.Responses.StockbrokingCharge
    {
    }
}
