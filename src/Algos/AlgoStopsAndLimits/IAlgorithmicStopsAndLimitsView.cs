/*
 * View contract that resets the stop and limit distances and refreshes the stop types.
 */
namespace L2.CommonControls.Algos.AlgoStopsAndLimits
{
    public interface IAlgorithmicStopsAndLimitsView
    {
        void ResetStopDistance();
        void ResetLimitDistance();
        void UpdateStopTypes();
    }
}
