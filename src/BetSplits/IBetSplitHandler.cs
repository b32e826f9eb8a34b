/*
 * Disposable handler behind bet splitting. It holds the position and model, places orders for a
 * split position, and takes business messages. Order responses come back through an event carrying
 * an order state and two strings. It also subscribes prices, converts price text between scaled
 * and unscaled forms per symbol and share flag, and looks up account details.
 */
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Fix;
using System;
using System.Windows.Forms;

namespace L2.CommonControls.BetSplits
{
    public interface IBetSplitHandler : IDisposable
    {
        PositionDefinition Position { get; }
        void PlaceOrders(PositionDefinition splitOrder);

        void Order_OnBusinessEvent(FixMessage msg);
        event ThreeParamsDelegate<EOrderState, string, string> OnOrderResponseEvent;
        void SubscribePrices(string market, string symbol, string symbolSfx);
        string GetScaledPrice(string price, string symbol, string symbolSfx, bool isShare);
        string GetUnscaledPrice(string price, string symbol, string symbolSfx, bool isShare);
        void LookupAccountDetails(string account);
        BetSplitModel Model { get; set; }
    }
}
