/*
 * Handles order placement locally with no server involved. PlaceOrders raises one FIX-style
 * message per split held by the model, and each message is answered with an AuthWaiting order
 * response. Price conversions return empty strings, and the lookup, subscription and dispose
 * methods do nothing.
 */
using System.Globalization;
using L2.Business;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Fix;

namespace L2.CommonControls.BetSplits
{
    public class MockBetSplitHandler : IBetSplitHandler
    {
        public event SingleParamDelegate<FixMessage> OnBusinessEvent;
        public event ThreeParamsDelegate<EOrderState, string, string> OnOrderResponseEvent;
        private BetSplitModel _model;

        public void PlaceOrders(PositionDefinition splitOrder)
        {
            OnBusinessEvent += Order_OnBusinessEvent;
            if (OnBusinessEvent != null)
            {
                int i = 0;
                // Relies on Model having been set (the model's constructor does this) and on
                // BetSplits being filled. For splits of sizes 5 and 10, the messages are "22010=5
                // 22012=A0" and "22010=10 22012=A1".
                foreach (var split in _model.BetSplits)
                {                    
                    OnBusinessEvent(new FixMessage("22010=" + split.SplitSize+ " 22012=A" + i.ToString(CultureInfo.InvariantCulture)));
                    i += 1;
                }
            }
        }

        public void Order_OnBusinessEvent(FixMessage msg)
        {
            // Ignores the message content: every business event produces the same AuthWaiting
            // response, with message "Test" and client order id "A".
            FireOrderResponse(EOrderState.AuthWaiting, "Test", "A");
        }

        private void FireOrderResponse(EOrderState orderState, string message, string clientorderId)                       
        {
            // Copied to a local so the null check and the invocation use the same delegate.
            var handler = OnOrderResponseEvent;
            if (handler != null)
            {
                 handler(orderState, message, clientorderId);
            }                       
        }

        public void Dispose()
        {
        }

        public void SubscribePrices(string market, string symbol, string symbolSfx)
        {            
        }

        public string GetScaledPrice(string price, string symbol, string symbolSfx, bool isShare)
        {
            // Because this returns empty, splits get empty stop and limit levels; GetUnscaledPrice
            // below likewise leaves the model's opening, stop and limit levels blank.
            return string.Empty;
        }

        public string GetUnscaledPrice(string price, string symbol, string symbolSfx, bool isShare)
        {
            return string.Empty;
        }

        public void LookupAccountDetails(string account)
        {            
        }

        public BetSplitModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        public  PositionDefinition Position { get; }
    }
}
