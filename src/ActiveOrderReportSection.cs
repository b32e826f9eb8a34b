/*
 * Shows an order's state in a report section by handling the order's update event and writing
 * OrderState on the control's thread. The base control copies whatever status the order reports.
 * The equities variant maps pairs of raw status strings to LocallyPending, Filled or Cancelled.
 * Callers pair ConnectOrder with DisconnectOrder for the same order, since each connect adds one
 * handler and only a matching disconnect removes it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager.Orders;
using L2.Business.TradeBook.DataModel;
using L2.GeneralFunctionLibrary.Delegates;
using L2.Messaging.RemoteLogging;

namespace L2.CommonControls
{
    public class ActiveOrderReportSectionCtrl : OrderReportSectionCtrl
    {
        #region Debugging Data Members
        // Debugging Constants
        public const string ComponentNameDebugPrefix = "(ActiveOrderReportSectionCtrl): ";
        #endregion

        #region Public Methods
        public void ConnectOrder(L2Order orderIn)
        {
            orderIn.BaseOrderUpdateEvent += OrderUpdateEvent;
        }

        public void DisconnectOrder(L2Order orderIn)
        {
            orderIn.BaseOrderUpdateEvent -= OrderUpdateEvent;
        }
        #endregion

        #region Event Handling
        protected virtual void OrderUpdateEvent(L2Order orderIn)
        {
            // The state change is posted to the control's thread with BeginInvoke, which needs a
            // window handle, so updates that arrive before the handle exists are dropped rather
            // than queued.
            if (this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)(() => OrderState = orderIn.GetStatusFromOrder()));
        }
        #endregion
    }

    class ActiveOrderReportSectionCtrlEquities : ActiveOrderReportSectionCtrl
    {
        /// <summary>
        /// Holds the client order ids of orders already shown as Filled or Cancelled, so their
        /// later updates are ignored. It is used as a set, with the key and value both holding the
        /// same id.
        /// </summary>
        Dictionary<string, string> m_ordersToIgnore = new Dictionary<string, string>();
        protected override void OrderUpdateEvent(L2Order orderIn)
        {
            if (this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    if (orderIn.BaseOrder == null)
                        return;

                    if (!(orderIn.BaseOrder is BaseOrder receivedOrder))
                        return;

                    // Updates whose outer status is "8" bypass the ignore set, so they always
                    // reach the Cancelled branch, even for an order that is already recorded.
                    if (receivedOrder.currentOrderStatus != "8")
                    {
                        if (m_ordersToIgnore.ContainsKey(receivedOrder.ClientOrderId))
                            return;
                    }

                    switch (receivedOrder.currentOrderStatus)
                    {
                        case "0":
                            // With an outer status of "0", the finer StatusCode decides the state;
                            // codes not listed here leave OrderState unchanged.
                            switch (receivedOrder.StatusCode)
                            {
                                case "A":
                                case "E":
                                case "6":
                                    OrderState = EOrderState.LocallyPending;
                                    break;
                                case "0":
                                case "D":
                                case "5":
                                case "B":
                                case "2":
                                case "1":
                                case "C":
                                case "3":
                                case "7":
                                case "U2":
                                case "U4":
                                    // The check before Add avoids the ArgumentException that
                                    // Dictionary throws on a duplicate key.
                                    if (!m_ordersToIgnore.ContainsKey(receivedOrder.ClientOrderId))
                                        m_ordersToIgnore.Add(receivedOrder.ClientOrderId, receivedOrder.ClientOrderId);
                                    OrderState = EOrderState.Filled;
                                    break;
                                case "8":
                                case "9":
                                case "4":
                                    if (!m_ordersToIgnore.ContainsKey(receivedOrder.ClientOrderId))
                                        m_ordersToIgnore.Add(receivedOrder.ClientOrderId, receivedOrder.ClientOrderId);
                                    OrderState = EOrderState.Cancelled;
                                    break;
                            }
                            break;
                        case "8":
                            if (!m_ordersToIgnore.ContainsKey(receivedOrder.ClientOrderId))
                                m_ordersToIgnore.Add(receivedOrder.ClientOrderId, receivedOrder.ClientOrderId);
                            OrderState = EOrderState.Cancelled;
                            break;
                        // Any other outer status changes nothing.
                        default: return;
                    }
                }));
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.Name = "ActiveOrderReportSectionCtrlEquities";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
