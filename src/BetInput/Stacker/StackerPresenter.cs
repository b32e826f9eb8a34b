using System.ComponentModel;
using L2.Business;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// Keeps the Stacker's rows and the handler's batch together. It holds a reference to the
    /// handler while it lives; the Stacker adds it to its components, so it is disposed with the
    /// window.
    /// </summary>
    public class StackerPresenter : Component
    {
        private IStackedOrdersHandler _ordersHandler;

        public StackerPresenter()
        {
            StackerDataSet = new StackerDataSet();
            _ordersHandler = StackedOrdersHandler.Instance;
        }

        /// <summary>
        /// The rows the Stacker shows.
        /// </summary>
        public StackerDataSet StackerDataSet { get; private set; }

        /// <summary>
        /// The order of the row just added at idx goes into the batch.
        /// </summary>
        public void OnAddOrder(L2Order_BetInput order, int idx)
        {
            _ordersHandler.AddOrder(order, idx);
        }

        /// <summary>
        /// Removes every row and empties the batch.
        /// </summary>
        public void OnResetStackedOrders()
        {
            StackerDataSet.StackedOrders.Clear();
            _ordersHandler.Reset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _ordersHandler != null)
            {
                _ordersHandler.ReleaseInstanceReference();
                _ordersHandler = null;
            }
            base.Dispose(disposing);
        }
    }
}
