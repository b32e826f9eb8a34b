/*
 * Whether a section control is expanded or contracted.
 */
namespace L2.CommonControls.Algos.AlgoSectionControl
{
    public enum ExpandState
    {
        Expanded,
        Contracted,
    }
}
