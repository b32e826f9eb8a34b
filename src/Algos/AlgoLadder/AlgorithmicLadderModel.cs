using L2.CommonControls.Algos.AlgoPriceSelector;

namespace L2.CommonControls.Algos.AlgoLadder
{
    /// <summary>
    /// The ladder's copy of the aggregator's direction, instrument, bid and ask: the same model
    /// the price selector keeps.
    /// </summary>
    internal class AlgorithmicLadderModel : AlgorithmicPriceSelectorModel
    {
    }
}
