/*
 * Two graphics modes for the price ladder, also passed to ShowPriceLadder.
 */
namespace L2.CommonControls.Algos.AlgoLadder
{
    public enum LadderGfxMode
    {
        Bullet,
        Vanilla,
    }
}
