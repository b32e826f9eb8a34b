/*
 * Two ladder modes, for a new deal or an amendment, passed to ShowPriceLadder.
 */
namespace L2.CommonControls.Algos.AlgoLadder
{
    public enum LadderDealingMode
    {
        NewDeal,
        Amend,
    }
}
