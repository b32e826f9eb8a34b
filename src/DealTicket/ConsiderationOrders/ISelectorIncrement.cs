/*
 * Returns the step from a value in the up or down direction, so the step can depend on the value.
 */
namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    public interface ISelectorIncrement
    {
        double GetIncrement(double value, bool upDirection);
    }
}
