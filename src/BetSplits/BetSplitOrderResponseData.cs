/*
 * Read-only record of one order outcome, holding the trade status, a message and the client order
 * id. These are set once in the constructor and carried to views through the model's OrderResponse
 * property.
 */
namespace L2.CommonControls.BetSplits
{
    public class BetSplitOrderResponseData
    {
        private readonly BetSplitForm.ETradeStatus _tradeStatus;
        private readonly string _message;
        private readonly string _clientOrderId;

        public BetSplitOrderResponseData(BetSplitForm.ETradeStatus tradeStatus, string message, string clientOrderId)
        {
            _tradeStatus = tradeStatus;
            _message = message;
            _clientOrderId = clientOrderId;
        }

        public string ClientOrderId => _clientOrderId;

        public string Message => _message;

        public BetSplitForm.ETradeStatus TradeStatus => _tradeStatus;
    }
}
