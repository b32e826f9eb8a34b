/*
 * An empty class with no members, state or behaviour.
 */
namespace L2.CommonControls.Grids
{
    public class DepthAggregationGroup
    {
    }
}
