/*
 * View contract for an action panel whose proceed button is toggled per trade direction, with
 * proceed, cancel and account-change calls.
 */
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoActionPanel
{
    public interface IAlgorithmicActionPanelView
    {
        void EnableProceedButton(TradeDirection direction);

        void DisableProceedButton();

        void Proceed();

        void Cancel();

        void AccountChanged();
    }
}
