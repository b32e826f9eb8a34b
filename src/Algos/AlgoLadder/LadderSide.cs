/*
 * Names the left or the right side of a ladder.
 */
namespace L2.CommonControls.Algos.AlgoLadder
{
    public enum LadderSide
    {
        Left,
        Right,
    }
}
