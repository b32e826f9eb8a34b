using System;
using L2.Business.OrderManager.Orders;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// The state of a sent stacked order changed: Index is its place in the batch, Reason the
    /// server's text of a rejection (null otherwise).
    /// </summary>
    public class OrderStateChangedEventArgs : EventArgs
    {
        public OrderStateChangedEventArgs(int index, EOrderState state, string reason)
        {
            Index = index;
            State = state;
            Reason = reason;
        }

        public int Index { get; private set; }

        public EOrderState State { get; private set; }

        public string Reason { get; private set; }
    }
}
