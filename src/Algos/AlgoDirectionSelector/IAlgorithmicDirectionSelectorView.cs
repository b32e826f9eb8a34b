/*
 * View contract that redraws the direction selector and its side images for a trade direction,
 * plus a parameterless change delegate.
 */
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoDirectionSelector
{
    public interface IAlgorithmicDirectionSelectorView
    {
        void UpdateVisualState(TradeDirection direction);

        void UpdateSideImages(TradeDirection direction);
    }

    public delegate void ValueChangedDel();
}
