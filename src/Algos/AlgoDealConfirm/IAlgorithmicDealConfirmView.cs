/*
 * View contract for confirming an algorithmic deal. The presenter pushes direction, size, price
 * and colour, and passes trade details as key/value text. Enabling the proceed button always needs
 * a direction, while disabling it does not.
 */
using L2.GeneralFunctionLibrary.EnumTypes;
using System.Collections.Generic;

namespace L2.CommonControls.Algos.AlgoDealConfirm
{
    public interface IAlgorithmicDealConfirmView
    {
        void UpdateDirection(TradeDirection direction);

        void UpdateSize(decimal size);

        void UpdatePrice(decimal price);

        void UpdateColor(TradeDirection direction);

        void UpdateProceedButton(TradeDirection direction);

        void UpdateTradeDetails(IDictionary<string, string> tradeDetails);

        void DisableProceedButton();

        void EnableProceedButton(TradeDirection direction);
    }
}
