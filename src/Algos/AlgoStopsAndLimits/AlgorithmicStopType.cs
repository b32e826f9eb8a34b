/*
 * Stop types for algorithmic orders; only the non-guaranteed type, value 0, is defined.
 */
namespace L2.CommonControls.Algos.AlgoStopsAndLimits
{
    public enum AlgorithmicStopType
    {
        NonGuaranteed = 0,
    }
}
