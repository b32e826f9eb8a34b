/*
 * View contract for the account info panel, extending the shared account view with untyped
 * identifiers. The presenter sets the current identifier, adds and removes identifiers in batches,
 * and reports lookup outcomes, with a matching error shown or hidden. The three delegates carry
 * lookup success, lookup failure and refresh start to subscribers.
 */
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.BetInput.AccountManagement.Panels.Common;
using System.Collections.Generic;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
    public delegate void AccountLookupFailureEventHandler(object sender, IdentifierLookupFailureEventArgs args);
    public delegate void AccountLookupSuccessEventHandler(object sender, IdentifierLookupSuccessEventArgs args);
    public delegate void RefreshStartedEventHandler(object sender, RefreshStartedEventArgs args);

    public interface IAccountInfoView : IAccountView
    {
        void UpdateIdentifier(IAbstractIdentifier identifier);
        void AddIdentifiers(IEnumerable<IAbstractIdentifier> identifiers);
        void RemoveIdentifiers(IEnumerable<IAbstractIdentifier> identifiers);
        /// <summary>
        /// Error and failure calls take the identifier as plain text, while the success call takes
        /// the resolved identifier object.
        /// </summary>
        void ShowIdentifierLookupError(string identifier);
        void HideIdentifierLookupError();
        void IdentifierLookupSucceeded(IAbstractIdentifier identifier);
        void IdentifierLookupFailed(string account);
    }
}
