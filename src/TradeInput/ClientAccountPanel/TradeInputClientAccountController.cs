/*
 * Drives a trade-input panel where the user types a client, username, bet account or sub-account
 * identifier and the resolved identity is shared through a coordinator. The typed value is looked
 * up asynchronously with the client details service, and sometimes also with the account details
 * service. A coordination token is then acquired, and while it is held the coordinator's
 * identifier list and account identifier list are rewritten and the chosen account's details are
 * loaded. The view is updated by direct calls in the callbacks and by coordinator events
 * subscribed in the constructor. Identifier-not-found failures are shown in the view and other
 * exceptions are only logged.
 */
using System;
using System.Linq;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Accounts;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.TradeInput.ClientAccountPanel
{
	/// <summary>
	/// Controller that pairs an account info view with a trade-input identity coordinator; it
	/// builds its own model and both lookup services instead of receiving them.
	/// </summary>
	public class TradeInputClientAccountController : AccountInfoControllerBase, IDisposable
	{
		#region Constructors

		/// <summary>
		/// Wires model and coordinator events at construction, so the view gets identifier and
		/// positions-mode updates even before ConfigureIdentifiers runs; the coordinator
		/// subscriptions stay live until Dispose.
		/// </summary>
		public TradeInputClientAccountController(IAccountInfoView accountInfoView,
												 AbstractIdentityCoordinator<ITradeInputCoordinator> identityCoordinator) 
		{
			// The model is created here, so PositionsMode always reads and writes this
			// controller's own instance.
			_accountInfoModel = new NewAccountInfoModel();
			_accountInfoModel.PropertyChanged += AccountInfoModelOnPropertyChanged;

			_clientDetailsService = new ClientDetailsService();
			_accountDetailsService = new AccountDetailsService();

			_accountInfoView = accountInfoView;
			_identityCoordinator = identityCoordinator;
			// These two handlers are the only subscriptions that Dispose removes.
			_identityCoordinator.IdentifierChanged += IdentityCoordinatorOnIdentifierChanged;
			_identityCoordinator.AvailableIdentifiersChanged 
				+= IdentityCoordinatorOnAvailableIdentifiersChanged;
		}

		/// <summary>
		/// Runs only if Dispose was never called, since Dispose suppresses finalization; with false
		/// it only marks the instance disposed and touches no other object.
		/// </summary>
		~TradeInputClientAccountController() 
		{
			Dispose(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Pass-through to the model; a write reaches the view through
		/// AccountInfoModelOnPropertyChanged, not directly.
		/// </summary>
		public bool PositionsMode
		{
			get { return _accountInfoModel.PositionsMode; }
			set { _accountInfoModel.PositionsMode = value; }
		}

		#endregion

		#region Coordinator Coordination Logic

		/// <summary>
		/// Filters on the property name so only PositionsMode changes are forwarded; changes to any
		/// other model property are ignored.
		/// </summary>
		private void AccountInfoModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) 
		{
			if (e.PropertyName == nameof(NewAccountInfoModel.PositionsMode))
			{
				_accountInfoView.UpdatePositionsMode(_accountInfoModel.PositionsMode);
			}
		}

		/// <summary>
		/// Mirrors a coordinator identifier change into the view in the same order
		/// ConfigureIdentifiers uses: set the text, clear any earlier error, then report success.
		/// </summary>
		private void IdentityCoordinatorOnIdentifierChanged(object sender, IdentifierChangedEventArgs e)
		{
			_accountInfoView.UpdateIdentifier(e.Identifier);
			_accountInfoView.HideIdentifierLookupError();
			_accountInfoView.IdentifierLookupSucceeded(e.Identifier);
		}

		/// <summary>
		/// The checks are independent ifs, each mapping one action to one view call, so an action
		/// other than Add, Remove or Clear changes nothing in the view.
		/// </summary>
		private void IdentityCoordinatorOnAvailableIdentifiersChanged(object sender, AvailableIdentifiersChangedEventArgs<IAbstractIdentifier> e)
		{
			if (e.Action == IdentifiersChangedAction.Add)       _accountInfoView.AddIdentifiers(e.Added);
			if (e.Action == IdentifiersChangedAction.Remove)    _accountInfoView.RemoveIdentifiers(e.Removed);
			if (e.Action == IdentifiersChangedAction.Clear)   _accountInfoView.ClearIdentifiers();
		}

		#endregion

		#region Panel Methods

		/// <summary>
		/// Returns at once; the initial fill happens in OnCoordinationTokenForIdentifiersComplete
		/// once the token is granted or the 30 second timeout ends.
		/// </summary>
		public void ConfigureIdentifiers() 
		{
			_identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForIdentifiersComplete, null);
		}

		private void OnCoordinationTokenForIdentifiersComplete(IAsyncResult ar) 
		{
			try 
			{
				// The using block releases the token on every exit path, including when a view
				// call throws.
				using (IdentityCoordinationToken<AbstractIdentityCoordinator<ITradeInputCoordinator>> token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar)) 
				{
					AbstractIdentityCoordinator<ITradeInputCoordinator> coordinator = token.Coordinator;
					ICoordinatationServiceFactory serviceFactory = coordinator.Factory;
					AbstractIdentityCoordinationService<IAbstractIdentifier> recentIdsService = serviceFactory.CreateIdentifierService();

					// Recent identifiers are added to the view first, then the coordinator's
					// current identifier is shown as a successful lookup.
					var recentIdentifiers = recentIdsService.GetIdentifiers();
					_accountInfoView.AddIdentifiers(recentIdentifiers);
					_accountInfoView.UpdateIdentifier(coordinator.Identifier);
					_accountInfoView.HideIdentifierLookupError();
					_accountInfoView.IdentifierLookupSucceeded(coordinator.Identifier);
				}
			}
			catch (TokenAcquisitionException ex) 
			{
				Logger.LogError(ex.Message, ex);
			}
			catch (Exception e) 
			{
				Logger.LogError(e.Message, e);
			}
		}

		/// <summary>
		/// Null or empty input is ignored with no view feedback. Otherwise the value is upper-cased
		/// with the invariant culture, so "ab12" and "AB12" start the same lookup.
		/// </summary>
		public void FindIdentifier(string identifier) 
		{
			if (string.IsNullOrEmpty(identifier)) return;
			string uppercasedIdentifier = identifier.ToUpperInvariant();
			_clientDetailsService.BeginClientLookup(uppercasedIdentifier, OnClientLookupComplete, null);
		}

		/// <summary>
		/// Routes the client lookup result by the kind of identifier typed. Client identifiers, and
		/// usernames or bet/sub-accounts that belong to a client, take the client token path; bet
		/// or sub-accounts without a client get an account lookup first. A username without an
		/// associated client matches no case, so nothing further happens.
		/// </summary>
		private void OnClientLookupComplete(IAsyncResult ar) 
		{
			try 
			{
				IClientDetails clientDetails = _clientDetailsService.EndClientLookup(ar);

				switch (clientDetails.IdentifierType) 
				{
					// The when clause binds only to the Username label, so a Client result takes
					// this branch whatever HasAssociatedClient is.
					case ClientIdentifierType.Client: 
					case ClientIdentifierType.Username 
						when clientDetails.HasAssociatedClient: 
						_identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForClientComplete, clientDetails);
						break;
					// The client details travel as async state so
					// OnCoordinationTokenForClientComplete can read them back from ar.AsyncState.
					case ClientIdentifierType.BetAccount 
						when clientDetails.HasAssociatedClient: 
					case ClientIdentifierType.SubAccount 
						when clientDetails.HasAssociatedClient: 
						_identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForClientComplete, clientDetails);
						break;
					// The queried identifier is used for the account lookup because there is no
					// client to key on.
					case ClientIdentifierType.BetAccount 
						when !clientDetails.HasAssociatedClient: 
					case ClientIdentifierType.SubAccount 
						when !clientDetails.HasAssociatedClient: 
						_accountDetailsService.BeginAccountLookup(clientDetails.QueriedClientIdentifier, OnAccountLookupComplete, null);
						break;
				}
			}
			catch (IdentifierNotFoundException ex) 
			{
				// The exception carries the identifier that failed, which the view uses both to
				// show the error and to report the failure.
				_accountInfoView.ShowIdentifierLookupError(ex.Identifier);
				_accountInfoView.IdentifierLookupFailed(ex.Identifier);
			}
			catch (Exception e) 
			{
				Logger.LogError(e.Message, e);
			}
		}

		/// <summary>
		/// Second step of the account-only path: turns the account lookup result into a token
		/// request.
		/// </summary>
		private void OnAccountLookupComplete(IAsyncResult ar) 
		{
			try 
			{
				IAccountDetails accountDetails = _accountDetailsService.EndAccountLookup(ar);
				// The account details are passed as async state for
				// OnCoordinationTokenForAccountComplete to read back.
				_identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForAccountComplete, accountDetails);
			}
			catch (IdentifierNotFoundException ex) 
			{
				_accountInfoView.ShowIdentifierLookupError(ex.Identifier);
				_accountInfoView.IdentifierLookupFailed(ex.Identifier);
			}
			catch (Exception e) 
			{
				Logger.LogError(e.Message, e);
			}
		}

		/// <summary>
		/// While holding the token, records the looked-up client in the coordinator's identifier
		/// list and rebuilds its account list. A new username is added as a ClientIdentifier, an
		/// existing Deferred entry is filled in or refreshed, and an existing Client entry is
		/// refreshed. Every handled branch hides the view's lookup error at the end.
		/// </summary>
		private void OnCoordinationTokenForClientComplete(IAsyncResult ar) 
		{
			try 
			{
				using (IdentityCoordinationToken<AbstractIdentityCoordinator<ITradeInputCoordinator>> token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar)) 
				{
					// An early return here still releases the token through the using block.
					if (!(ar.AsyncState is IClientDetails clientDetails)) return;    //only if client lookup step returned a result.

					AbstractIdentityCoordinator<ITradeInputCoordinator> coordinator = token.Coordinator;
					ICoordinatationServiceFactory serviceFactory = coordinator.Factory;
					AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService = serviceFactory.CreateIdentifierService();
					AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService = serviceFactory.CreateAccountIdentifierService();

					// Client entries are keyed by username even when a bet or sub-account was
					// typed, so either identifier for the same client finds the same entry.
					IAbstractIdentifier identifier = identifierService.GetIdentifier(clientDetails.Username);

					if (identifier == null) 
					{
						//Create new ClientIdentifier instance for client id.
						ClientIdentifier clientIdentifier = new ClientIdentifier(clientDetails.Username, clientDetails);
						// With 15 entries already stored, the first one is removed before the add,
						// so the count goes 15, 14, then back to 15.
						if (identifierService.Count >= MaxIdentifiers) identifierService.RemoveIdentifier(identifierService.FirstOrDefault());  //clear out oldest identifier.
						identifierService.AddIdentifier(clientIdentifier);

						///Update/Create ClientAccountIdentifier instances for the available account ids of the client.
						UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);

						// Must run after the account list is rebuilt, because it looks up the
						// queried or preferred account id in that list.
						UpdateIdentifiers(identifierService, accountIdentifierService, clientIdentifier, clientDetails);

						_accountInfoView.HideIdentifierLookupError();
					}
					else 
					{
						// Identifier types other than Deferred and Client match no case here and
						// leave both lists unchanged.
						switch (identifier.IdentifierType) 
						{
							case IdentifierType.Deferred:
							{
								if (!(identifier is DeferredIdentifier deferredIdentifier)) return;

								if (deferredIdentifier.IsLoaded) 
								{
									///Update/Create ClientAccountIdentifier instances for the available account ids of the client.
									UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);

									///Only update identifier information is service says that identifier has been loaded.
									UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier, clientDetails);

									_accountInfoView.HideIdentifierLookupError();
								}
								else 
								{
									///Immediately update identifier information with client and account details for instances where identifier has not been loaded. 
									///Store client details in case account was looked up via acct id, so that identifier can still be loaded.
									ClientIdentifier clientIdentifier = new ClientIdentifier(clientDetails.Username, clientDetails);
									// Details is set before UpdateIdentifiers because that method
									// switches on Details.IdentifierType to choose between its
									// client and account branches.
									deferredIdentifier.Details = clientIdentifier;

									///Update/Create ClientAccountIdentifier instances for the available account ids of the client.
									UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);
									UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier, clientDetails);
									_accountInfoView.HideIdentifierLookupError();
								}
								break;
							}
							// The stored entry is reused as it is; the fresh client details only
							// rebuild the account list and decide which account id is loaded.
							case IdentifierType.Client:
							{
								ClientIdentifier clientIdentifier = identifier as ClientIdentifier;

								///Update/Create ClientAccountIdentifier instances for the available account ids of the client.
								UpdateAvailableAccountIdentifiers(clientDetails, accountIdentifierService);

								///Always update identifier information for ClientIdentifier instances.
								UpdateIdentifiers(identifierService, accountIdentifierService, clientIdentifier, clientDetails);
								_accountInfoView.HideIdentifierLookupError();
								break;
							}
						}
					}
				}
			}
			catch (TokenAcquisitionException ex) 
			{
				Logger.LogError(ex.Message, ex);
			}
			catch (Exception e) 
			{
				Logger.LogError(e.Message, e);
			}
		}

		/// <summary>
		/// Same flow as the client token callback, but for the account-only path: entries are keyed
		/// by account id and no client details exist, so the account id is resolved directly.
		/// </summary>
		private void OnCoordinationTokenForAccountComplete(IAsyncResult ar) 
		{
			try 
			{
				using (IdentityCoordinationToken<AbstractIdentityCoordinator<ITradeInputCoordinator>> token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar)) 
				{
					///only if account lookup step returned a result.
					if (!(ar.AsyncState is IAccountDetails accountDetails)) return;    

					AbstractIdentityCoordinator<ITradeInputCoordinator> coordinator = token.Coordinator;
					ICoordinatationServiceFactory serviceFactory = coordinator.Factory;
					AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService = serviceFactory.CreateIdentifierService();
					AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService = serviceFactory.CreateAccountIdentifierService();

					// Account-only entries share the identifier list with client entries, keyed by
					// account id instead of username.
					IAbstractIdentifier identifier = identifierService.GetIdentifier(accountDetails.Account);

					if (identifier == null) 
					{
						///Create new AccountIdentifier instance for account id.
						AccountIdentifier accountIdentifier = new AccountIdentifier(accountDetails.Account, accountDetails);
						// Same 15-entry cap as the client path, applied before the add.
						if (identifierService.Count >= MaxIdentifiers) identifierService.RemoveIdentifier(identifierService.FirstOrDefault());  //clear out oldest identifier.
						identifierService.AddIdentifier(accountIdentifier);

						///Update/Create AccountIdentifier instances for the available account ids.
						UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);

						UpdateIdentifiers(identifierService, accountIdentifierService, accountIdentifier);

						_accountInfoView.HideIdentifierLookupError();
					}
					else 
					{
						switch (identifier.IdentifierType) 
						{
							case IdentifierType.Deferred:
							{
								if (!(identifier is DeferredIdentifier deferredIdentifier)) return;

								if (deferredIdentifier.IsLoaded) 
								{
									///Update/Create AccountIdentifier instances for the available account ids.
									UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);

									///Only update identifier information is service says that identifier has been loaded.
									UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier);

									_accountInfoView.HideIdentifierLookupError();
								}
								else 
								{
									///Immediately update identifier information with client and account details for instances where identifier has not been loaded. 
									///Store client details in case account was looked up via acct id, so that identifier can still be loaded.
									AccountIdentifier accountIdentifier = new AccountIdentifier(accountDetails.Account, accountDetails);
									// As in the client path, Details is set first so
									// UpdateIdentifiers takes its Account branch.
									deferredIdentifier.Details = accountIdentifier;

									///Update/Create AccountIdentifier instances for the available account ids.
									UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);

									UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier);
									_accountInfoView.HideIdentifierLookupError();
								}
								break;
							}
							case IdentifierType.Account:
							{
								AccountIdentifier accountIdentifier = identifier as AccountIdentifier;

								///Update/Create AccountIdentifier instances for the available account ids.
								UpdateAvailableAccountIdentifiers(accountDetails, accountIdentifierService);

								///Always update identifier information for AccountIdentifier instances.
								UpdateIdentifiers(identifierService, accountIdentifierService, accountIdentifier);

								_accountInfoView.HideIdentifierLookupError();
								break;
							}
						}
					}
				}
			}
			catch (TokenAcquisitionException ex) 
			{
				Logger.LogError(ex.Message, ex);
			}
			catch (Exception e) 
			{
				Logger.LogError(e.Message, e);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Replaces the coordinator's account list with one ClientAccountIdentifier per client
		/// account, each carrying that account's data from the client lookup; a client with no
		/// accounts leaves the list empty.
		/// </summary>
		private static void UpdateAvailableAccountIdentifiers(IClientDetails clientDetails, 
			AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService) 
		{
			if (accountIdentifierService.Count > 0) accountIdentifierService.Clear();
			foreach (IClientAccount clientAccount in clientDetails.Accounts) 
			{
				ClientAccountIdentifier clientAccountIdentifier = new ClientAccountIdentifier(clientAccount.AccountId, clientAccount);
				accountIdentifierService.AddIdentifier(clientAccountIdentifier);
			}
		}

		/// <summary>
		/// Replaces the account list with the sub-accounts of the looked-up account; each
		/// AccountIdentifier is built from the id alone, with no account details passed in.
		/// </summary>
		private static void UpdateAvailableAccountIdentifiers(IAccountDetails accountDetails, 
			AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService) 
		{
			if (accountIdentifierService.Count > 0) accountIdentifierService.Clear();
			foreach (string subAcct in accountDetails.SubAccounts) 
			{
				AccountIdentifier accountIdentifier = new AccountIdentifier(subAcct);
				accountIdentifierService.AddIdentifier(accountIdentifier);
			}
		}

		/// <summary>
		/// Overload for the account path, where no client details exist; passing null makes the
		/// Client branch of the four-argument overload stop right after storing the deferred entry.
		/// </summary>
		private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService, 
			AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService,
			DeferredIdentifier deferredIdentifier) 
		{
			UpdateIdentifiers(identifierService, accountIdentifierService, deferredIdentifier, null);
		}

		/// <summary>
		/// Stores the deferred entry, then picks one account id from the rebuilt account list and
		/// makes sure its details are loaded. For a client entry, the typed bet or sub-account id
		/// is chosen if the client was found through one, otherwise the client's preferred account
		/// id. For an account entry, that account's own id is chosen. The chosen entry is written
		/// back whether or not a lookup was needed.
		/// </summary>
		private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService,
			AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService,
			DeferredIdentifier deferredIdentifier, IClientDetails queriedClientDetails) 
		{
			//Update identifier to DeferredIdentifier
			identifierService.UpdateIdentifier(deferredIdentifier);

			switch (deferredIdentifier.Details.IdentifierType) 
			{
				case IdentifierType.Client:
				{
					if (!(deferredIdentifier.Details is ClientIdentifier clientIdentifier)) return;

					///Determine which account id is being looked up and update it.
					if (queriedClientDetails == null) return;
					if ((queriedClientDetails.IdentifierType == ClientIdentifierType.BetAccount ||
						 queriedClientDetails.IdentifierType == ClientIdentifierType.SubAccount) &&
						queriedClientDetails.HasAssociatedClient) 
					{
						///Client details were found for this account. Find the associated account id and proceed
						IAbstractIdentifier<IAccountDetails> queryIdentifier = accountIdentifierService.GetIdentifier(queriedClientDetails.QueriedClientIdentifier);
						if (queryIdentifier == null) return;
						// AccountLookup returns its details directly and is called while the
						// coordination token is still held, so the token is released only after
						// the lookup returns.
						if (!queryIdentifier.IsLoaded) queryIdentifier.Details = _accountDetailsService.AccountLookup(queryIdentifier.Identifier);
						accountIdentifierService.UpdateIdentifier(queryIdentifier);
					}
					else 
					{
						///Proceed to find client's preferred account id and proceed.
						IAbstractIdentifier<IAccountDetails> clientIdentifierDetails = accountIdentifierService.GetIdentifier(clientIdentifier.Details.PreferredAccountId);
						// This result is used without a null check, so the preferred account id
						// must be in the list built by UpdateAvailableAccountIdentifiers.
						if (!clientIdentifierDetails.IsLoaded) clientIdentifierDetails.Details = _accountDetailsService.AccountLookup(clientIdentifierDetails.Identifier);
						accountIdentifierService.UpdateIdentifier(clientIdentifierDetails);
					}
					break;
				}
				case IdentifierType.Account:
				{
					// The as-cast plus null check means a Details object of another class with an
					// Account type leaves the account list untouched.
					AccountIdentifier accountIdentifier = deferredIdentifier.Details as AccountIdentifier;
					if (accountIdentifier == null) return;
					IAbstractIdentifier<IAccountDetails> accountIdentifierDetails = accountIdentifierService.GetIdentifier(accountIdentifier.Identifier);
					if (!accountIdentifierDetails.IsLoaded) 
					{
						accountIdentifierDetails.Details = _accountDetailsService.AccountLookup(accountIdentifierDetails.Identifier);
					}
					accountIdentifierService.UpdateIdentifier(accountIdentifierDetails);
					break;
				}
			}
		}

		/// <summary>
		/// Stores an account entry, then loads details for the account-list entry with the same id
		/// if it has none and writes it back; that id must be present in the account list.
		/// </summary>
		private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService,
			AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService,
			AccountIdentifier accountIdentifier) 
		{
			//Update identifier to AccountIdentifier
			identifierService.UpdateIdentifier(accountIdentifier);

			IAbstractIdentifier<IAccountDetails> accountIdentifierDetails = accountIdentifierService.GetIdentifier(accountIdentifier.Identifier);
			if (!accountIdentifierDetails.IsLoaded) 
			{
				accountIdentifierDetails.Details = _accountDetailsService.AccountLookup(accountIdentifierDetails.Identifier);
			}
			accountIdentifierService.UpdateIdentifier(accountIdentifierDetails);
		}

		/// <summary>
		/// Client-entry counterpart of the deferred overload, with the same choice between the
		/// typed bet or sub-account id and the client's preferred account id. queriedClientDetails
		/// is read without a null check, and both callers pass the fresh client lookup result.
		/// </summary>
		private void UpdateIdentifiers(AbstractIdentityCoordinationService<IAbstractIdentifier> identifierService, 
			AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> accountIdentifierService,
			ClientIdentifier clientIdentifier, IClientDetails queriedClientDetails) 
		{
			//Update identifier to ClientIdentifier
			identifierService.UpdateIdentifier(clientIdentifier);

			///Determine which account id is being looked up and update it.
			if ((queriedClientDetails.IdentifierType == ClientIdentifierType.BetAccount || 
				 queriedClientDetails.IdentifierType == ClientIdentifierType.SubAccount) && 
				queriedClientDetails.HasAssociatedClient) 
			{
				///Client details were found for this account. Find the associated account id and proceed
				IAbstractIdentifier<IAccountDetails> queryIdentifier = accountIdentifierService.GetIdentifier(queriedClientDetails.QueriedClientIdentifier);
				if (queryIdentifier == null) return;
				if (!queryIdentifier.IsLoaded) queryIdentifier.Details = _accountDetailsService.AccountLookup(queryIdentifier.Identifier);
				accountIdentifierService.UpdateIdentifier(queryIdentifier);
			}
			else 
			{
				///Proceed to find client's preferred account id and proceed.
				IAbstractIdentifier<IAccountDetails> clientIdentifierDetails = accountIdentifierService.GetIdentifier(clientIdentifier.Details.PreferredAccountId);
				if (!clientIdentifierDetails.IsLoaded) clientIdentifierDetails.Details = _accountDetailsService.AccountLookup(clientIdentifierDetails.Identifier);
				accountIdentifierService.UpdateIdentifier(clientIdentifierDetails);
			}
		}

		#endregion

		#region Notes Logic

		/// <summary>
		/// Gets notes through the base class helper for the current coordinator identity and passes
		/// the client and account details on to the view.
		/// </summary>
		public void ShowNotes() 
		{
			GetNotes(_identityCoordinator, out var clientDetails, out IAccountDetails accountDetails, false);
			_accountInfoView.ShowNotes(clientDetails, accountDetails);
		}

		#endregion

		#region Interface

		/// <summary>
		/// Detaches the event handlers, then suppresses the finalizer because nothing is left for
		/// it to do.
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Calls after the first return at once. Only the explicit Dispose path detaches the
		/// coordinator handlers; the finalizer path just sets the flag.
		/// </summary>
		private void Dispose(bool disposing) 
		{
			if (_isDisposed) return;
			if (disposing) 
			{
				_identityCoordinator.IdentifierChanged -= IdentityCoordinatorOnIdentifierChanged;
				_identityCoordinator.AvailableIdentifiersChanged -= IdentityCoordinatorOnAvailableIdentifiersChanged;
			}

			_isDisposed = true;
		}

		#endregion

		#region Class Members

		/// <summary>
		/// Timeout for every token acquisition in this class: 30,000 ms, which is 30 seconds.
		/// </summary>
		private const int MillisecondsTimeout = 30000;
		/// <summary>
		/// Cap on entries in the coordinator's identifier list, checked before each add in the two
		/// token callbacks.
		/// </summary>
		private const int MaxIdentifiers = 15;
		private readonly NewAccountInfoModel                                                _accountInfoModel;
		/// <summary>
		/// In this class, every change to the identifier and account lists happens while a token
		/// from this coordinator is held.
		/// </summary>
		private readonly AbstractIdentityCoordinator<ITradeInputCoordinator>                _identityCoordinator;
		private readonly IClientDetailsService                                              _clientDetailsService;
		private readonly IAccountDetailsService                                             _accountDetailsService;
		private readonly IAccountInfoView                                                   _accountInfoView;
		/// <summary>
		/// Set once by Dispose(bool) and never cleared.
		/// </summary>
		private bool                                                                        _isDisposed;

		#endregion
	}
}
