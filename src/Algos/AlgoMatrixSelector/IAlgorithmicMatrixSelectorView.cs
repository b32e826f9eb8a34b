/*
 * View contract with a single call that refreshes the matrix selector's buttons.
 */
namespace L2.CommonControls.Algos.AlgoMatrixSelector
{
    public interface IAlgorithmicMatrixSelectorView
    {
        void UpdateButtons();
    }
}
