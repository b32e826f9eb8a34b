/*
 * Declares handler signatures for an account panel's refresh start and for identifier lookup
 * success or failure, using event argument types from the bet input account info namespace.
 */
using L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo;

namespace L2.CommonControls.TradeInput.ClientAccountPanel
{
    public delegate void RefreshStartedEventHandler(object sender, RefreshStartedEventArgs args);
    public delegate void AccountLookupSuccessEventHandler(object sender, IdentifierLookupSuccessEventArgs args);
    public delegate void AccountLookupFailureEventHandler(object sender, IdentifierLookupFailureEventArgs args);
}
