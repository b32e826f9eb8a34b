/*
 * Deal confirmation view contract: it shows or hides a subscription expiration interval, enables,
 * disables and colours the proceed button by trade direction, and shows a trade's details.
 */
using System;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.RetailServiceProvider
{
    public interface IRetailServiceProviderDealConfirmView
    {
        void ShowSubscriptionExpirationInterval(TimeSpan subscriptionExpirationInterval);
        void HideSubscriptionExpirationInterval();
        void EnableProceedButton();
        void DisableProceedButton();
        void UpdateProceedButtonColor(TradeDirection direction);
        void ShowTradeDetails(IRetailServiceProviderTrade trade);
    }
}
