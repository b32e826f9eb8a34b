/*
 * Grid contract that is told the remaining split amount and whether the split is valid.
 */
namespace L2.CommonControls.BetSplits.Grid
{
    public interface IBetSplitGridControl
    {
        void SplitRemainingChanged(double whatsLeft);
        void UpdateValidity(bool isValid);
    }
}
