/*
 * Host view contract that shows or hides the deal confirm, shows an order state with a rejection
 * reason, and raises events when the view loads and closes.
 */
using L2.Business.OrderManager.Orders;
using System;

namespace L2.CommonControls.Algos
{
    public interface IAlgorithmicDealTicketHostView
    {
        void ShowDealConfirm();

        void HideDealConfirm();

        void SetOrderReportState(EOrderState orderState, string rejectionReason);

        void Cancel();

        event EventHandler ViewLoaded;

        event EventHandler ViewClosed;
    }
}
