/*
 * View contract for the power-of-attorney panel. Like the account info view, it extends the shared
 * account view and handles identifiers in batches with lookup success and failure calls. Here,
 * though, the identifiers are typed to account details, and the identifier input can be enabled or
 * disabled. It can also show a warning text for one kind of account and set a linked collateral
 * account.
 */
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.BetInput.AccountManagement.Panels.Common;
using System.Collections.Generic;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    public interface IPowerOfAttorneyView : IAccountView
    {
        void UpdateAccountIdentifier(IAbstractIdentifier<IAccountDetails> identifier);
        void AddIdentifiers(IEnumerable<IAbstractIdentifier<IAccountDetails>> identifiers);
        void RemoveIdentifiers(IEnumerable<IAbstractIdentifier<IAccountDetails>> identifiers);
        void ShowAccountIdentifierLookupError(string identifier);
        void HideAccountIdentifierLookupError();
        void AccountIdentifierLookupSucceeded(IAbstractIdentifier<IAccountDetails> identifier);
        void AccountIdentifierLookupFailed(string identifier);
        void EnableAccountIdentifier();
        void DisableAccountIdentifier();
        void ShowMetaTraderAccountWarning(string warning);
        void SetLinkedCollateralAccount();
    }
}
