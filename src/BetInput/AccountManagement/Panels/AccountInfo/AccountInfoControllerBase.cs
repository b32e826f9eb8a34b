using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
    /// <summary>
    /// What the account panel controllers share: the client and account whose notes are shown.
    /// </summary>
    public abstract class AccountInfoControllerBase
    {
        /// <summary>
        /// The coordinator's chosen client (directly or through a loaded deferred identifier) and the
        /// details of its account to deal on. With requireAccount, nothing is given until an account
        /// with loaded details is chosen.
        /// </summary>
        protected static void GetNotes<T>(AbstractIdentityCoordinator<T> identityCoordinator, out IClientDetails clientDetails, out IAccountDetails accountDetails, bool requireAccount)
        {
            IAbstractIdentifier identifier = identityCoordinator.Identifier;
            DeferredIdentifier deferredIdentifier = identifier as DeferredIdentifier;
            if (deferredIdentifier != null)
            {
                identifier = deferredIdentifier.Details;
            }

            ClientIdentifier clientIdentifier = identifier as ClientIdentifier;
            clientDetails = clientIdentifier == null ? null : clientIdentifier.Details;

            IAbstractIdentifier<IAccountDetails> accountIdentifier = identityCoordinator.AccountIdentifier;
            accountDetails = accountIdentifier == null ? null : accountIdentifier.Details;

            if (requireAccount && accountDetails == null)
            {
                clientDetails = null;
            }
        }
    }
}
