namespace L2.CommonControls.MarginDetails
{
    /// <summary>
    /// The order details a margin details view shows in its tooltip; the model hands it to the
    /// view as it is.
    /// </summary>
    public class ToolTipOrderDetails
    {
    }
}
