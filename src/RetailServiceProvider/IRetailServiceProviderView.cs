/*
 * Contract for the full retail service provider dealing view, which a caller drives through these
 * calls. Most members come in show and hide or enable and disable pairs. They cover trades,
 * accounts, volume and account errors, the proceed and quote request buttons, the share holding
 * summary, key investor information, profile editing, the short selling tooltip, force open,
 * BedAndIsa, rejection and clearing accounts.
 */
using System;
using System.Collections.Generic;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.Business.RetailServiceProvider;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.RetailServiceProvider
{
    public interface IRetailServiceProviderView : IDisposable
    {
        /// <summary>
        /// Settable, so a caller can supply or replace the order report control.
        /// </summary>
        OrderReportControl OrderReportControl
        {
            get;
            set;
        }

        /// <summary>
        /// The trade list calls take the concrete RetailServiceProviderTrade, while the deal
        /// confirmation call takes the IRetailServiceProviderTrade interface.
        /// </summary>
        void AddTrade(RetailServiceProviderTrade trade);
        void RemoveTrade(RetailServiceProviderTrade trade);
        void UpdateTrade(RetailServiceProviderTrade trade);
        void ClearTrades();
        void SortTrades(TradeDirection direction);

        /// <summary>
        /// Accounts are added and removed in batches but updated one identifier at a time.
        /// </summary>
        void AddAccounts(IEnumerable<RetailServiceProviderIdentifier> accounts);
        void RemoveAccounts(IEnumerable<RetailServiceProviderIdentifier> accounts);
        void UpdateAccount(RetailServiceProviderIdentifier identifier);
        void ClearAccounts();
        /// <summary>
        /// ShowAccountError takes no text, while the tooltip variant carries the error message as a
        /// string.
        /// </summary>
        void ShowAccountError();
        void HideAccountError();
        void ShowAccountErrorToolTip(string accountError);
        void HideAccountErrorToolTip();

        void ShowVolumeError();
        void HideVolumeError();

        /// <summary>
        /// These five members repeat the deal confirmation view's subscription interval and proceed
        /// button calls with the same signatures.
        /// </summary>
        void ShowSubscriptionExpirationInterval(TimeSpan subscriptionExpirationInterval);
        void HideSubscriptionExpirationInterval();
        void EnableProceedButton();
        void DisableProceedButton();
        void UpdateProceedButtonColor(TradeDirection direction);

        void EnableQuoteRequestButton();
        void DisableQuoteRequestButton();
        void UpdateRequestQuoteButtonColor(TradeDirection direction);

        void ShowDealConfirmation(IRetailServiceProviderQuoteSubscription quoteSubscription, IRetailServiceProviderTrade trade, IRetailServiceProviderDealTicket dealTicket);

        /// <summary>
        /// Summary content is set from an instrument and an account, while prices arrive separately
        /// through IPriceUpdateL1 updates.
        /// </summary>
        void UpdateShareHoldingSummary(InstrumentDefinitionClass instrument, RetailServiceProviderIdentifier account);
        void UpdateShareHoldingPrice(IPriceUpdateL1 priceUpdateL1);
        void ShowShareHoldingSummary();
        void HideShareHoldingSummary();

        void UpdateDirection(TradeDirection direction);
        void UpdateVolume(decimal volume);

        void ShowKeyInvestorsInformation(InstrumentDefinitionClass instrument);
        void HideKeyInvestorsInformation();

        void ShowProfileEditorButton();
        void HideProfileEditorButton();
        /// <summary>
        /// Volume here is an int, unlike the decimal passed to UpdateVolume.
        /// </summary>
        void ShowProfileEditor(ProfileDefinition profileDefinition, int volume, double granularity, bool isSiteTypeVisible);

        void EnableQuickProfile();
        void DisableQuickProfile();

        void ShowShortSellingTooltip();
        void HideShortSellingTooltip();

        void ResetVolume();

        void EnableCancelButton();
        void DisableCancelButton();

        void ShowAccount();
        void HideAccount();

        /// <summary>
        /// Force open and BedAndIsa each have show, hide and reset calls, and reset is a separate
        /// call from hide.
        /// </summary>
        void ShowForceOpen();
        void HideForceOpen();
        void ResetForceOpen();

        void ShowBedAndIsa();
        void HideBedAndIsa();
        void ResetBedAndIsa();

        void DisplayRejection(string rejectionReason);
        void HideRejection();

        /// <summary>
        /// The clearing account request is keyed by instrument, exchange and account strings, while
        /// the other clearing calls take no arguments.
        /// </summary>
        void RequestClearingAccounts(string instrument, string exchange, string account);
        void HideAccountClearingCombo();
        void ShowAccountClearingCombo();
        void DisposeClearingAccounts();
        void DisableClearingAccounts();
        void EnableClearingAccounts();
    }
}
