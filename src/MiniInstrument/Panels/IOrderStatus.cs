/*
 * Exposes an order report control through a read-only property.
 */
namespace L2.CommonControls.MiniInstrument.Panels
{
    public interface IOrderStatus
    {
        OrderReportControl OrderStatus { get; }
    }
}
