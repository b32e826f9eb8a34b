/*
 * A test-only view of a bet split grid control that exposes its backing BetSplitDataSet.
 */
namespace L2.CommonControls.BetSplits.Grid
{
    public interface IBetSplitGridControlTestAccess
    {
        BetSplitDataSet DataSource { get; }
    }
}
