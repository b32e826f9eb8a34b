/*
 * Small contracts used across deal tickets. They cover a current selected price, test access to a
 * DMA ticket's stop and order-type selectors, a common order-bound ticket control, stop and limit
 * values, and an internal default-account contract.
 */
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.Pricing;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.DealTicket.Common;
using System.Windows.Forms;
using L2.Business.AccountManagement;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    public interface IDealTicketBase
    {
        double CurrentPriceSelected { get; }
    }

    public interface IDealTicketBaseDMATestAccess
    {
        PriceSelector_WithStop OrderStopSelector { get; }
        OrderTypeSelector OrderTypeSelector { get; }
    }

    /// <summary>
    /// Extending IOrderBoundControl binds every ticket control to one L2OrderFix. The Handle
    /// methods let the owner push in price, validation and order updates.
    /// </summary>
    public interface ICommonDealTicketControl : IOrderBoundControl
    {
        event MethodInvoker GlobalValidateOrderEvent;
        string Account { set; }
        int Volume { set; }
        bool ValidateOrder();
        void ResetTicket();
        void AccountChanged();
        void SubAccountChanged(string subAccount);
        void HandlePriceUpdate(L2.Business.Pricing.L1.IPriceUpdateL1 update);
        void HandleValidationChanged(bool valid);
        void HandleParentOrderUpdate(L2.Business.L2Order param);
        void HandleBaseOrderUpdate(L2.Business.L2Order param);
    }

    public interface IStopLimitPanel
    {
        /// <summary>
        /// Each of stop and limit has a raw value and a separate display value, and all four are
        /// settable.
        /// </summary>
        double StopValue { get; set; }
        double LimitValue { get; set; }
        double StopDisplayValue { get; set; }
        double LimitDisplayValue { get; set; }
    }

    /// <summary>
    /// Declares its own L2OrderFix rather than extending IOrderBoundControl.
    /// </summary>
    internal interface IDefaultAccount
    {
        void ResetAccountSelector();
        void SetQuickProfileButtonSiteType();
        L2Order_Fix L2OrderFix { get; set; }
    }
}
