/*
 * Contract for a disposable handler of stacked bet-input orders. Orders are added and removed by
 * index and later sent, and cap checks are begun or cleared. Events report cap-check responses and
 * order state changes. GetOrders returns a read-only collection, so changes go through AddOrder
 * and RemoveOrder.
 */
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary.EnumTypes;
using System;
using System.Collections.ObjectModel;

namespace L2.CommonControls.BetInput.Stacker
{
    public interface IStackedOrdersHandler : IDisposable
    {
        event EventHandler<CapCheckResponseEventArgs> CapCheckResponse;
        event EventHandler<OrderStateChangedEventArgs> OrderStateChanged;

        bool Alive { get; set; }
        bool MultipleAccounts { get; }
        bool MultipleCurrencies { get; }

        void BeginSendCaps();
        void ClearCaps();
        void CorrectIndexes();
        ReadOnlyCollection<L2Order_BetInput> GetOrders();
        void AddOrder(L2Order_BetInput order, int idx);
        void RemoveOrder(int idx);
        void SendOrders();
        void ReleaseInstanceReference();
        void Reset();
        bool ResetEnabled { get; set; }
    }
}
