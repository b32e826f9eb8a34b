using System.Linq;
using L2.Business.TradeBook;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>Order helpers of the DMA tickets.</summary>
    public static class Utils
    {
        /// <summary>The size of the working child orders of a wave order, known by its client order id.</summary>
        public static decimal GetCumulativeChildOrderSize(string parentClientOrderId)
        {
            return TradeBook.Instance.Repository.OrderPredicateGetList(null, o => o.ParentClientOrderId == parentClientOrderId).Sum(o => o.Quantity);
        }
    }
}
