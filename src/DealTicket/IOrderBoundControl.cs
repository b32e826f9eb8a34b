/*
 * Control bound to one L2Order_Fix, which can be read or replaced.
 */
using L2.Business;

namespace L2.CommonControls.DealTicket
{
    public interface IOrderBoundControl
    {
        L2Order_Fix L2OrderFix { get; set; }
    }
}
