/*
 * Links an account-info view to a shared identity coordinator and to client and account lookup
 * services. A search runs like this: FindIdentifier starts an asynchronous client lookup. Its
 * callback chooses, from the identifier type and whether a client is associated, to either acquire
 * a coordination token straight away or first look up the account. The token callbacks then add or
 * refresh entries in the coordinator's identifier service, keeping at most MaxIdentifiers. They
 * rebuild the list of account identifiers and fill in details for the selected account
 * synchronously. Coordinator and model events are passed to the view, and _isDisposed stops late
 * asynchronous callbacks once Dispose has run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Accounts;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo
{
    public class AccountInfoController : AccountInfoControllerBase, IDisposable
    {
        /// <summary>
        /// Timeout of 30 seconds in milliseconds, passed to every
        /// BeginAcquireIdentityCoordinationToken call in this class.
        /// </summary>
        private const Int32 MillisecondsTimeout = 30000;

        /// <summary>
        /// Cap on entries in the identifier service. Before a new identifier is added, a Count of
        /// 15 or more causes the entry returned by FirstOrDefault to be removed, so adding to a
        /// full list of 15 leaves 15.
        /// </summary>
        private const Int32 MaxIdentifiers = 15;

        /// <summary>
        /// Backs the PositionsMode property; its PropertyChanged event is subscribed in the
        /// constructor and removed in Dispose.
        /// </summary>
        private readonly NewAccountInfoModel _accountInfoModel;
        /// <summary>
        /// Source of coordination tokens and of identifier and available-identifier change events;
        /// both handlers are attached in the constructor and detached in Dispose.
        /// </summary>
        private readonly AbstractIdentityCoordinator<IBetInputCoordinator> _identityCoordinator;
        /// <summary>
        /// Created by this controller; used only to start and end asynchronous client lookups.
        /// </summary>
        private readonly IClientDetailsService _clientDetailsService;
        /// <summary>
        /// Created by this controller and disposed in Dispose(true); it serves both asynchronous
        /// lookups and the synchronous AccountLookup calls made inside the UpdateIdentifiers
        /// overloads.
        /// </summary>
        private readonly IAccountDetailsService _accountDetailsService;
        private readonly IAccountInfoView _accountInfoView;

        /// <summary>
        /// Set only on the disposing path of Dispose. The asynchronous callbacks and the
        /// available-identifiers handler check it first, so completions that arrive after disposal
        /// do not touch the view.
        /// </summary>
        private Boolean _isDisposed = false;

        /// <summary>
        /// Subscribing to the coordinator's events means the coordinator holds a reference to this
        /// controller until Dispose removes the handlers.
        /// </summary>
        public AccountInfoController(IAccountInfoView accountInfoView, AbstractIdentityCoordinator<IBetInputCoordinator> identityCoordinator)
        {
            _accountInfoModel = new NewAccountInfoModel();
            _accountInfoModel.PropertyChanged += AccountInfoModelOnPropertyChanged;

            _clientDetailsService = new ClientDetailsService();
            _accountDetailsService = new AccountDetailsService();
            _accountInfoView = accountInfoView;

            _identityCoordinator = identityCoordinator;
            _identityCoordinator.IdentifierChanged += IdentityCoordinatorOnIdentifierChanged;
            _identityCoordinator.AvailableIdentifiersChanged += IdentityCoordinatorOnAvailableIdentifiersChanged;
        }

        /// <summary>
        /// The finalizer releases nothing by itself, because every cleanup step in Dispose(Boolean)
        /// sits inside the disposing branch.
        /// </summary>
        ~AccountInfoController()
        {
            Dispose(false);
        }

        /// <summary>
        /// Writes go to the model, and the view learns of a change through
        /// AccountInfoModelOnPropertyChanged rather than from this setter.
        /// </summary>
        public Boolean PositionsMode
        {
            get { return _accountInfoModel.PositionsMode; }
            set { _accountInfoModel.PositionsMode = value; }
        }

        /// <summary>
        /// Only PositionsMode changes are forwarded; other model property names are ignored.
        /// </summary>
        private void AccountInfoModelOnPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(NewAccountInfoModel.PositionsMode))
            {
                _accountInfoView?.UpdatePositionsMode(_accountInfoModel.PositionsMode);
            }
        }

        /// <summary>
        /// Shows the coordinator's new identifier, clears any earlier lookup error, then reports
        /// success, in that order. All three calls are skipped when the view is null.
        /// </summary>
        private void IdentityCoordinatorOnIdentifierChanged(Object sender, IdentifierChangedEventArgs e)
        {
            if (_accountInfoView != null)
            {
                _accountInfoView.UpdateIdentifier(e.Identifier);
                _accountInfoView.HideIdentifierLookupError();
                _accountInfoView.IdentifierLookupSucceeded(e.Identifier);
            }
        }

        /// <summary>
        /// Maps the change action onto one view call each; any other action value leaves the view
        /// untouched.
        /// </summary>
        private void IdentityCoordinatorOnAvailableIdentifiersChanged(Object sender, AvailableIdentifiersChangedEventArgs<IAbstractIdentifier> e)
        {
            if (_isDisposed == true)
            {
                return;
            }

            if (e.Action == IdentifiersChangedAction.Add)
            {
                _accountInfoView.AddIdentifiers(e.Added);
            }
            else if (e.Action == IdentifiersChangedAction.Remove)
            {
                _accountInfoView.RemoveIdentifiers(e.Removed);
            }
            else if (e.Action == IdentifiersChangedAction.Clear)
            {
                _accountInfoView.ClearIdentifiers();
            }
        }

        /// <summary>
        /// Starts asynchronous token acquisition. When it completes,
        /// OnCoordinationTokenForIdentifiersComplete loads every stored identifier into the view
        /// and selects the coordinator's current one.
        /// </summary>
        public void ConfigureIdentifiers()
        {
            _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForIdentifiersComplete, null);
        }

        /// <summary>
        /// Ending the acquisition inside using means the token is held while identifiers are read
        /// and the view is updated, and is released afterwards even if a step throws. Failures are
        /// only logged, so the view keeps its previous state.
        /// </summary>
        private void OnCoordinationTokenForIdentifiersComplete(IAsyncResult ar)
        {
            if (_isDisposed == true)
            {
                return;
            }

            try
            {
                using (var token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar))
                {
                    var coordinationAggregate = token.Coordinator;

                    var factory = coordinationAggregate.Factory;

                    var identifierService = factory.CreateIdentifierService();

                    var identifiers = identifierService.GetIdentifiers();

                    _accountInfoView.AddIdentifiers(identifiers);
                    _accountInfoView.UpdateIdentifier(coordinationAggregate.Identifier);
                    _accountInfoView.HideIdentifierLookupError();
                    _accountInfoView.IdentifierLookupSucceeded(coordinationAggregate.Identifier);
                }
            }
            catch (TokenAcquisitionException tae)
            {
                Logger.LogError(tae.Message, tae);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Null or empty input starts no lookup. Other input is upper-cased with the invariant
        /// culture, so "ab12" is sent as "AB12".
        /// </summary>
        public void FindIdentifier(String identifier)
        {
            if (String.IsNullOrEmpty(identifier))
            {
                return;
            }

            var casedIdentifier = identifier.ToUpperInvariant();

            _clientDetailsService.BeginClientLookup(casedIdentifier, OnClientLookupComplete, null);
        }

        /// <summary>
        /// Routes the lookup result. Because &amp;&amp; binds tighter than ||, Client qualifies on
        /// its own, while Username needs an associated client. BetAccount or SubAccount with a
        /// client also goes to the client token path, and without a client it goes to the account
        /// lookup. Any other combination, such as Username with no associated client, does nothing
        /// further. An IdentifierNotFoundException shows the error in the view; other exceptions
        /// are only logged.
        /// </summary>
        private void OnClientLookupComplete(IAsyncResult ar)
        {
            if (_isDisposed == true)
            {
                return;
            }

            try
            {
                var clientDetails = _clientDetailsService.EndClientLookup(ar);

                var identifierType = clientDetails.IdentifierType;
                if (identifierType == ClientIdentifierType.Client || identifierType == ClientIdentifierType.Username && clientDetails.HasAssociatedClient == true)
                {
                    // The client details travel as the async state and are read back from
                    // ar.AsyncState in OnCoordinationTokenForClientComplete.
                    _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForClientComplete, clientDetails);
                }
                else if ((identifierType == ClientIdentifierType.BetAccount || identifierType == ClientIdentifierType.SubAccount) && clientDetails.HasAssociatedClient == true)
                {
                    _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForClientComplete, clientDetails);
                }
                else if ((identifierType == ClientIdentifierType.BetAccount || identifierType == ClientIdentifierType.SubAccount) && clientDetails.HasAssociatedClient == false)
                {
                    // No state is passed here; the account details come from the return value of
                    // EndAccountLookup in the callback.
                    _accountDetailsService.BeginAccountLookup(clientDetails.QueriedClientIdentifier, OnAccountLookupComplete, null);
                }
            }
            catch (IdentifierNotFoundException infe)
            {
                _accountInfoView.ShowIdentifierLookupError(infe.Identifier);
                _accountInfoView.IdentifierLookupFailed(infe.Identifier);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        private void OnAccountLookupComplete(IAsyncResult ar)
        {
            if (_isDisposed == true)
            {
                return;
            }

            try
            {
                var accountDetails = _accountDetailsService.EndAccountLookup(ar);

                // The account details are passed as async state for
                // OnCoordinationTokenForAccountComplete to read back.
                _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForAccountComplete, accountDetails);
            }
            catch (IdentifierNotFoundException infe)
            {
                _accountInfoView.ShowIdentifierLookupError(infe.Identifier);
                _accountInfoView.IdentifierLookupFailed(infe.Identifier);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finds the stored identifier by the client's Username and handles three cases. If none
        /// exists, a new ClientIdentifier is created and added, evicting one entry if the list is
        /// full. If the entry is deferred, it is reused, with details attached when it is not yet
        /// loaded. If it is a client entry, it is reused as it is. Each case rebuilds the account
        /// identifiers, refreshes the identifiers, then hides the lookup error.
        /// </summary>
        private void OnCoordinationTokenForClientComplete(IAsyncResult ar)
        {
            if (_isDisposed == true)
            {
                return;
            }

            try
            {
                using (var token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar))
                {
                    // Returning here still disposes the token, because the return happens inside
                    // the using block.
                    var clientDetails = ar.AsyncState as IClientDetails;
                    if (clientDetails == null)
                    {
                        return;
                    }

                    var coordinationAggregate = token.Coordinator;

                    var factory = coordinationAggregate.Factory;

                    var identifierService = factory.CreateIdentifierService();
                    var accountIdentifierService = factory.CreateAccountIdentifierService();

                    var identifier = identifierService.GetIdentifier(clientDetails.Username);
                    if (identifier == null)
                    {
                        var clientIdentifier = new ClientIdentifier(clientDetails.Username, clientDetails);

                        // Eviction comes before the add, so the service never holds more than
                        // MaxIdentifiers entries because of this path.
                        if (identifierService.Count >= MaxIdentifiers)
                        {
                            var toRemove = identifierService.FirstOrDefault();
                            identifierService.RemoveIdentifier(toRemove);
                        }

                        identifierService.AddIdentifier(clientIdentifier);

                        UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);
                        // The four-argument overload uses the queried details to choose between
                        // the queried account and the client's preferred account.
                        UpdateIdentifiers(identifierService, accountIdentifierService, clientIdentifier, clientDetails);
                        _accountInfoView.HideIdentifierLookupError();

                        return;
                    }

                    // A stored identifier of any other type, for example Account, falls through
                    // with no view update.
                    if (identifier.IdentifierType == IdentifierType.Deferred)
                    {
                        var deferredIdentifier = identifier as DeferredIdentifier;
                        if (deferredIdentifier == null)
                        {
                            return;
                        }

                        if (deferredIdentifier.IsLoaded == true)
                        {
                            UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);
                            UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier, clientDetails);
                            _accountInfoView.HideIdentifierLookupError();
                        }
                        else
                        {
                            // An unloaded deferred entry gets a ClientIdentifier built from the
                            // fresh lookup as its Details. The deferred overload of
                            // UpdateIdentifiers reads those Details to decide which branch to
                            // take.
                            var clientIdentifier = new ClientIdentifier(clientDetails.Username, clientDetails);
                            deferredIdentifier.Details = clientIdentifier;

                            UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);
                            UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier, clientDetails);
                            _accountInfoView.HideIdentifierLookupError();
                        }
                    }
                    else if (identifier.IdentifierType == IdentifierType.Client)
                    {
                        // Found by Username and typed Client, so this is an existing client entry
                        // that is reused instead of replaced.
                        var clientIdentifier = identifier as ClientIdentifier;

                        UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);
                        UpdateIdentifiers(identifierService, accountIdentifierService, clientIdentifier, clientDetails);
                        _accountInfoView.HideIdentifierLookupError();
                    }
                }
            }
            catch (TokenAcquisitionException tae)
            {
                Logger.LogError(tae.Message, tae);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like OnCoordinationTokenForClientComplete, but keys the stored identifier on
        /// accountDetails.Account. It builds AccountIdentifier entries and rebuilds the account
        /// list from sub-accounts rather than client accounts.
        /// </summary>
        private void OnCoordinationTokenForAccountComplete(IAsyncResult ar)
        {
            if (_isDisposed == true)
            {
                return;
            }

            try
            {
                using (var token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar))
                {
                    // Returning here still disposes the token, because the return happens inside
                    // the using block.
                    var accountDetails = ar.AsyncState as IAccountDetails;
                    if (accountDetails == null)
                    {
                        return;
                    }

                    var coordinationAggregate = token.Coordinator;

                    var factory = coordinationAggregate.Factory;

                    var identifierService = factory.CreateIdentifierService();
                    var accountIdentifierService = factory.CreateAccountIdentifierService();

                    var identifier = identifierService.GetIdentifier(accountDetails.Account);
                    if (identifier == null)
                    {
                        var accountIdentifier = new AccountIdentifier(accountDetails.Account, accountDetails);

                        // Same eviction rule as the client path: when the list already holds 15,
                        // one entry is removed before the add.
                        if (identifierService.Count >= MaxIdentifiers)
                        {
                            var toRemove = identifierService.FirstOrDefault();
                            identifierService.RemoveIdentifier(toRemove);
                        }

                        identifierService.AddIdentifier(accountIdentifier);

                        UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);
                        UpdateIdentifiers(identifierService, accountIdentifierService, accountIdentifier);
                        _accountInfoView.HideIdentifierLookupError();

                        return;
                    }

                    // Any other identifier type, such as Client, falls through with no view
                    // update.
                    if (identifier.IdentifierType == IdentifierType.Deferred)
                    {
                        var deferredIdentifier = identifier as DeferredIdentifier;
                        if (deferredIdentifier == null)
                        {
                            return;
                        }

                        if (deferredIdentifier.IsLoaded == true)
                        {
                            UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);
                            UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier);
                            _accountInfoView.HideIdentifierLookupError();
                        }
                        else
                        {
                            var accountIdentifier = new AccountIdentifier(accountDetails.Account, accountDetails);
                            // An unloaded deferred entry gets an AccountIdentifier built from the
                            // lookup as its Details, which sends the deferred overload into its
                            // Account branch.
                            deferredIdentifier.Details = accountIdentifier;

                            UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);
                            UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier);
                            _accountInfoView.HideIdentifierLookupError();
                        }
                    }
                    else if (identifier.IdentifierType == IdentifierType.Account)
                    {
                        var accountIdentifier = identifier as AccountIdentifier;

                        UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);
                        UpdateIdentifiers(identifierService, accountIdentifierService, accountIdentifier);
                        _accountInfoView.HideIdentifierLookupError();

                    }
                }
            }
            catch (TokenAcquisitionException tae)
            {
                Logger.LogError(tae.Message, tae);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replaces the whole account list with the client's Accounts, keyed by AccountId, so it
        /// only ever holds the latest client's accounts. A client with no accounts leaves the list
        /// empty.
        /// </summary>
        private static void UpdateAvailableAccountIdentifiers(IClientDetails clientDetails, AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService)
        {
            if (accountIdentifierService.Count > 0)
            {
                accountIdentifierService.Clear();
            }

            foreach (var account in clientDetails.Accounts)
            {
                var accountIdentifier = new ClientAccountIdentifier(account.AccountId, account);

                accountIdentifierService.AddIdentifier(accountIdentifier);
            }
        }

        /// <summary>
        /// Replaces the account list with the account's SubAccounts; an account with no
        /// sub-accounts leaves it empty.
        /// </summary>
        private static void UpdateAvailableAccountIdentifiers(IAccountDetails accountDetails, AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService)
        {
            if (accountIdentifierService.Count > 0)
            {
                accountIdentifierService.Clear();
            }

            foreach (var subAccount in accountDetails.SubAccounts)
            {
                var accountIdentifier = new AccountIdentifier(subAccount);

                accountIdentifierService.AddIdentifier(accountIdentifier);
            }
        }

        /// <summary>
        /// Passes null query details. In the four-argument overload this makes Client-typed Details
        /// return right after the identifier service is refreshed, while Account-typed Details
        /// follow their usual path.
        /// </summary>
        private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService, AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService, DeferredIdentifier deferredIdentifier)
        {
            UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier, null);
        }

        // NOTE: this is hit for DeferredIdentifiers only, after we get results from a service query call; therefore, FrontEnd IClientDetails should come in, and we convert it to a _deferredIdentifier.Details if something wasn't already there
        private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService, AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService, DeferredIdentifier deferredIdentifier, IClientDetails queriedClientDetails)
        {
            // The deferred entry is refreshed in the identifier service before any account
            // resolution, so it is updated even when a later check returns early.
            identifierService.UpdateIdentifier(deferredIdentifier);

            if (deferredIdentifier.Details.IdentifierType == IdentifierType.Client)
            {
                var clientIdentifier = deferredIdentifier.Details as ClientIdentifier;
                if (clientIdentifier == null)
                {
                    return;
                }

                if (queriedClientDetails == null)
                {
                    return;
                }

                // If the search text was an account number belonging to a client, that searched
                // account is selected. Otherwise the client's preferred account is selected.
                if ((queriedClientDetails.IdentifierType == ClientIdentifierType.BetAccount || queriedClientDetails.IdentifierType == ClientIdentifierType.SubAccount) && queriedClientDetails.HasAssociatedClient == true)
                {
                    var accountIdentifier = accountIdentifierService.GetIdentifier(queriedClientDetails.QueriedClientIdentifier);
                    if (accountIdentifier == null)
                    {
                        return;
                    }

                    if (accountIdentifier.IsLoaded == false)
                    {
                        // Fills details synchronously on the callback's thread, and only when the
                        // entry is not loaded yet. Already loaded entries are refreshed without
                        // another lookup.
                        accountIdentifier.Details = _accountDetailsService.AccountLookup(accountIdentifier.Identifier);
                    }

                    accountIdentifierService.UpdateIdentifier(accountIdentifier);
                }
                else
                {
                    // Uses the PreferredAccountId from the client details attached to the deferred
                    // entry.
                    var preferredAccount = accountIdentifierService.GetIdentifier(clientIdentifier.Details.PreferredAccountId);

                    if (preferredAccount.IsLoaded == false)
                    {
                        preferredAccount.Details = _accountDetailsService.AccountLookup(preferredAccount.Identifier);
                    }

                    accountIdentifierService.UpdateIdentifier(preferredAccount);
                }
            }
            else if (deferredIdentifier.Details.IdentifierType == IdentifierType.Account)
            {
                var accountIdentifier = deferredIdentifier.Details as AccountIdentifier;
                if (accountIdentifier == null)
                {
                    return;
                }

                // Looks up the account list entry whose key matches the account's own Identifier,
                // then loads it if needed and refreshes it.
                var superAccount = accountIdentifierService.GetIdentifier(accountIdentifier.Identifier);

                if (superAccount.IsLoaded == false)
                {
                    superAccount.Details = _accountDetailsService.AccountLookup(superAccount.Identifier);
                }

                accountIdentifierService.UpdateIdentifier(superAccount);
            }
        }

        // NOTE: this is hit for immediate network fetch requests of AccountIdentifier, i.e., Account, BetAccount, or SubAccount
        private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService, AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService, AccountIdentifier accountIdentifier)
        {
            // Refreshes the account entry in the identifier service, then selects and loads the
            // matching account list entry.
            identifierService.UpdateIdentifier(accountIdentifier);

            var superAccount = accountIdentifierService.GetIdentifier(accountIdentifier.Identifier);
            if (superAccount.IsLoaded == false)
            {
                superAccount.Details = _accountDetailsService.AccountLookup(superAccount.Identifier);
            }

            accountIdentifierService.UpdateIdentifier(superAccount);
        }

        // NOTE: this is hit for immediate network fetch requests of ClientIdentifier, i.e., Username, Client, Client ClientId, or Client Ref
        private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService, AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService, ClientIdentifier clientIdentifier, IClientDetails queriedClientDetails)
        {
            // Unlike the deferred overload, there is no null check on queriedClientDetails here;
            // both callers pass the clientDetails taken from async state, which has already been
            // checked for null.
            identifierService.UpdateIdentifier(clientIdentifier);

            // NOTE: if the queried client identifier is actually an account id (i.e., we searched by exact username, exact client, exact account id, or exact account ref number) we want to update the identifier to use the one searched for, since we may have found a client/username with multiple accounts by searching for an account id or ref id
            if ((queriedClientDetails.IdentifierType == ClientIdentifierType.BetAccount || queriedClientDetails.IdentifierType == ClientIdentifierType.SubAccount) && queriedClientDetails.HasAssociatedClient == true)
            {
                // Keyed by QueriedClientIdentifier, which holds the account the user searched for,
                // not the client. If it is not in the freshly built account list, nothing is
                // selected.
                var queriedAccountIdentifier = accountIdentifierService.GetIdentifier(queriedClientDetails.QueriedClientIdentifier);
                if (queriedAccountIdentifier == null)
                {
                    return;
                }

                if (queriedAccountIdentifier.IsLoaded == false)
                {
                    queriedAccountIdentifier.Details = _accountDetailsService.AccountLookup(queriedAccountIdentifier.Identifier);
                }

                accountIdentifierService.UpdateIdentifier(queriedAccountIdentifier);
            }
            else
            {
                // The preferred account is chosen when the search was by client or username, or by
                // an account without an associated client.
                var preferredAccount = accountIdentifierService.GetIdentifier(clientIdentifier.Details.PreferredAccountId);
                if (preferredAccount.IsLoaded == false)
                {
                    preferredAccount.Details = _accountDetailsService.AccountLookup(preferredAccount.Identifier);
                }

                accountIdentifierService.UpdateIdentifier(preferredAccount);
            }
        }

        /// <summary>
        /// GetNotes fills the client and account details for the coordinator's current identity,
        /// and both are handed to the view together.
        /// </summary>
        public void ShowNotes()
        {
            IAccountDetails accountDetails;
            IClientDetails clientDetails;

            GetNotes(_identityCoordinator, out clientDetails, out accountDetails, false);

            _accountInfoView.ShowNotes(clientDetails, accountDetails);
        }

        /// <summary>
        /// SuppressFinalize follows the managed cleanup, so the finalizer does not run again for a
        /// controller that has already been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeat calls return immediately once the flag is set. All cleanup and the flag itself
        /// are on the disposing path.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (_isDisposed == true)
            {
                return;
            }

            if (disposing)
            {
                if (_accountInfoModel != null)
                {
                    _accountInfoModel.PropertyChanged -= AccountInfoModelOnPropertyChanged;
                }

                // The controller created this service in its constructor, so it disposes it here
                // through IDisposable.
                if (_accountDetailsService != null)
                {
                    ((IDisposable)_accountDetailsService).Dispose();
                }

                // Detaching these handlers ends the coordinator's reference to this controller, so
                // coordinator events no longer reach the view.
                if (_identityCoordinator != null)
                {
                    _identityCoordinator.IdentifierChanged -= IdentityCoordinatorOnIdentifierChanged;
                    _identityCoordinator.AvailableIdentifiersChanged -= IdentityCoordinatorOnAvailableIdentifiersChanged;
                }

                // Set last; any pending lookup or token callback that completes after this returns
                // early without using the view or the services.
                _isDisposed = true;
            }
        }
    }
}
