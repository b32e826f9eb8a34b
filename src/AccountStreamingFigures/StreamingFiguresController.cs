/*
 * Drives an account figures panel by keeping a StreamingFiguresModel of one account's live
 * balances and pushing each change to an IStreamingFiguresView. A search (FindIdentifier or
 * ConfigureLastAccount) starts a client lookup, which may chain into an account lookup. The result
 * is written to the model's AccountIdentifier, and the resulting PropertyChanged switches the view
 * and starts an asynchronous subscription for that account. Subscription updates are copied field
 * by field into the model, whose notifications become view updates in the account's currency. The
 * figure layout follows the view-state facade's active view, and Dispose detaches the external
 * handlers and ends the live subscription.
 */
using System;
using System.Collections.Generic;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Accounts;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.Business.AccountStreamingFigures;
using L2.CommonControls.AccountStreamingFigures.Facade;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.AccountStreamingFigures
{
    /// <summary>
    /// Handlers on the coordinator, the facade and the subscription are attached here or on
    /// subscription, and are only detached through Dispose().
    /// </summary>
    internal class StreamingFiguresController : IDisposable
    {
        #region Private Fields

        private readonly IStreamingFiguresView _streamingFiguresView;
        private readonly IResourcesAdapter _resources;
        private readonly IBusinessAccountManager _accountManager;
        private readonly IBetInputCoordinator _identityCoordinator;
        private readonly IClientDetailsService _clientDetailsService;
        private readonly IAccountDetailsService _accountDetailsService;
        private readonly IStreamingFiguresService _streamingFiguresService;
        private readonly IStreamingFiguresViewStateFacade _streamingFiguresViewStateFacade;
        private readonly ILogger _logger;

        /// <summary>
        /// Orders the figure view states before they are added to the view in
        /// UpdateStreamingFigureView.
        /// </summary>
        private readonly IComparer<StreamingFigureViewState> _streamingFigureViewStateComparer;
        /// <summary>
        /// Owned model whose PropertyChanged is the path by which both figure values and account
        /// switches reach the view.
        /// </summary>
        private readonly StreamingFiguresModel _streamingFiguresModel;

        /// <summary>
        /// Starts as StreamingFiguresSubscription.Empty so every teardown (empty account,
        /// identifier not found, replacement, Dispose) can call Unsubscribe and detach the handler
        /// before any real subscription has been made.
        /// </summary>
        private IStreamingFiguresSubscription _streamingFiguresSubscription = StreamingFiguresSubscription.Empty;
        /// <summary>
        /// Copy of the account manager's sub-accounts, taken once here and sorted; its count
        /// decides whether the triangle icon and sub-account list are offered, and
        /// IsAuthorisedToViewAccount searches it.
        /// </summary>
        private readonly List<AccountDefinition> _sortedSubAccounts;
        /// <summary>
        /// Account most recently passed to BeginSubscribe. Completions whose async state differs,
        /// and updates whose Account differs, are discarded, so a late reply for an earlier account
        /// cannot overwrite the current one.
        /// </summary>
        private string _accStreamFigs = String.Empty;
        /// <summary>
        /// Set by Dispose; a subscription that completes afterwards is unsubscribed at once instead
        /// of being installed.
        /// </summary>
        private bool _isDisposed;

        #endregion

        #region Constructor

        public StreamingFiguresController(IStreamingFiguresView streamingFiguresView,
                                          IResourcesAdapter resources,
                                          IBusinessAccountManager accountManager,
                                          IBetInputCoordinator identityCoordinator,
                                          IClientDetailsService clientDetailsService,
                                          IAccountDetailsService accountDetailsService,
                                          IStreamingFiguresService streamingFiguresService,
                                          IStreamingFiguresViewStateFacade streamingFiguresViewStateFacade,
                                          ILogger logger)
        {
            _streamingFiguresView = streamingFiguresView;
            _resources = resources;
            _accountManager = accountManager;
            _identityCoordinator = identityCoordinator;
            _clientDetailsService = clientDetailsService;
            _accountDetailsService = accountDetailsService;
            _streamingFiguresService = streamingFiguresService;
            _logger = logger;
            _streamingFigureViewStateComparer = new StreamingFigureViewStateComparer();
            _streamingFiguresModel = new StreamingFiguresModel();
            // Attached before any identifier is assigned, so every later model change, account
            // switches included, reaches the view.
            _streamingFiguresModel.PropertyChanged += StreamingFiguresModelOnPropertyChanged;

            // Coordinator changes are not applied directly; they are written into the model so
            // they follow the same path as search results.
            _identityCoordinator.AccountIdentifierChanged += IdentityCoordinatorOnAccountIdentifierChanged;

            _streamingFiguresViewStateFacade = streamingFiguresViewStateFacade;
            _streamingFiguresViewStateFacade.ActiveViewChanged += StreamingFiguresViewStateFacadeOnActiveViewChanged;
            _streamingFiguresViewStateFacade.StreamingFigureVisibleChanged += StreamingFiguresViewStateFacadeOnStreamingFigureVisibleChanged;

            // Sorted with AccountDefinition's default ordering; the list is not refreshed later,
            // so sub-accounts added to the manager after construction are not seen here.
            _sortedSubAccounts = new List<AccountDefinition>(_accountManager.SubAccounts);
            _sortedSubAccounts.Sort();

            // The first layout comes from whichever view the facade reports as active at
            // construction; later layouts come from ActiveViewChanged.
            var streamingFigureViewType = _streamingFiguresViewStateFacade.ActiveView;
            var streamingFigureViewStates = _streamingFiguresViewStateFacade.GetStreamingFigureViewStates(streamingFigureViewType);
            UpdateStreamingFigureView(streamingFigureViewStates);
        }

        /// <summary>
        /// The finalizer path only marks the instance disposed; handlers are detached only through
        /// Dispose().
        /// </summary>
        ~StreamingFiguresController() => Dispose(false);

        #endregion

        #region Event Handlers

        /// <summary>
        /// Translates a model property name into the figure name the view uses and passes the new
        /// value with the current account's currency. Example: a Deposit change is shown under the
        /// figure "Margin", and ProfitLoss under "Profit/Loss". Names with no branch are ignored,
        /// and AccountIdentifier is routed to the account switch instead of a value update.
        /// </summary>
        private void StreamingFiguresModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "Funds")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Funds", _streamingFiguresModel.Funds, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "Deposit")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Margin", _streamingFiguresModel.Deposit, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "Equity")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Equity", _streamingFiguresModel.Equity, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "ProfitLoss")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Profit/Loss", _streamingFiguresModel.ProfitLoss, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "EquityUsed")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Equity Used", _streamingFiguresModel.EquityUsed, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "AvailableToWithdraw")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Available to Withdraw", _streamingFiguresModel.AvailableToWithdraw, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "AvailableToDeal")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Available to Deal", _streamingFiguresModel.AvailableToDeal, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "UnsettledCredit")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Unsettled Credit", _streamingFiguresModel.UnsettledCredit, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "UnsettledDebit")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Unsettled Debit", _streamingFiguresModel.UnsettledDebit, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "ValueOfHoldings")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Value Of Holdings", _streamingFiguresModel.ValueOfHoldings, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "TotalAccountValue")
            {
                // Raised by the model itself, never by the subscription handler, each time Funds
                // or ValueOfHoldings is assigned.
                _streamingFiguresView.UpdateStreamingFigureValue("Total Account Value", _streamingFiguresModel.TotalAccountValue, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "Collateral")
            {
                _streamingFiguresView.UpdateStreamingFigureValue("Collateral", _streamingFiguresModel.Collateral, _streamingFiguresModel.AccountIdentifier.Details.Currency);
            }
            else if (args.PropertyName == "AccountIdentifier")
            {
                // The model raises this on every assignment, even of the same identifier, so the
                // switch logic runs again each time.
                OnAccountIdentifierChanged();
            }
        }

        /// <summary>
        /// Runs inside the model's setter notification; exceptions from UpdateAccountIdentifier,
        /// such as a null or unloaded identifier, are logged here rather than thrown back through
        /// the setter.
        /// </summary>
        private void OnAccountIdentifierChanged()
        {
            try
            {
                var abstractIdentifier = _streamingFiguresModel.AccountIdentifier;
                UpdateAccountIdentifier(abstractIdentifier);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Chooses one of three outcomes. An empty account ends the current subscription, clears
        /// the values and selects the default view. A non-empty account viewable when IGUser is
        /// true, or when it is among the sub-accounts, is shown with cleared values and a new
        /// subscription is requested; the old one stays live until
        /// StreamingFiguresServiceOnSubscribeComplete replaces it. Any other account leaves view
        /// and subscription unchanged.
        /// </summary>
        private void UpdateAccountIdentifier(IAbstractIdentifier<IAccountDetails> abstractIdentifier)
        {
            if (abstractIdentifier == null)
                throw new ArgumentNullException(nameof(abstractIdentifier));

            // Details is only read once the identifier reports that it is loaded.
            if (!abstractIdentifier.IsLoaded)
                throw new InvalidOperationException("Abstract identifier is not loaded.");

            var accountDetails = abstractIdentifier.Details;

            if (accountDetails.IsEmptyAccount)
            {
                _streamingFiguresSubscription.Unsubscribe();
                _streamingFiguresSubscription.StreamingFiguresUpdate -= StreamingFiguresSubscriptionOnStreamingFiguresUpdate;
                _streamingFiguresView.UpdateAccountDetails(abstractIdentifier);
                _streamingFiguresView.ResetStreamingFigureValues();
                _streamingFiguresViewStateFacade.ActiveView = StreamingFigureViewType.DefaultView;
            }
            else if (_accountManager.IGUser || IsAuthorisedToViewAccount(accountDetails.Account))
            {
                _streamingFiguresView.UpdateAccountDetails(abstractIdentifier);
                _streamingFiguresView.FocusAccountSearch();
                _streamingFiguresView.ResetStreamingFigureValues();
                // Recorded before BeginSubscribe so the completion can be matched. Example:
                // switching from A to B before A's subscription completes leaves _accStreamFigs as
                // "B"; A's completion carries async state "A", so its subscription is unsubscribed
                // at once and B's is kept.
                _accStreamFigs = accountDetails.Account;
                // The account is passed both as the account to subscribe to and as the async state
                // that the completion compares with _accStreamFigs.
                _streamingFiguresService.BeginSubscribe(accountDetails.Account, StreamingFiguresServiceOnSubscribeComplete, accountDetails.Account);
                // Physical accounts select PhysicalView and all others DefaultView; the facade's
                // ActiveViewChanged handler rebuilds the layout for the chosen view.
                _streamingFiguresViewStateFacade.ActiveView = accountDetails.IsPhysicalAccount ? StreamingFigureViewType.PhysicalView : StreamingFigureViewType.DefaultView;
            }
        }

        /// <summary>
        /// A null identifier is replaced with an AccountIdentifier over an empty string and new
        /// AccountDetails, the same value the model starts with. A non-null identifier that is not
        /// yet loaded is ignored, so the panel keeps its current account.
        /// </summary>
        private void IdentityCoordinatorOnAccountIdentifierChanged(object sender, AccountIdentifierChangedEventArgs e)
        {
            if (e.Identifier == null)
            {
                _streamingFiguresModel.AccountIdentifier = new AccountIdentifier(string.Empty, new AccountDetails());
            }
            else if (e.Identifier.IsLoaded)
            {
                _streamingFiguresModel.AccountIdentifier = e.Identifier;
            }
        }

        /// <summary>
        /// Rebuilds the whole figure layout from the facade's states for the newly active view
        /// type.
        /// </summary>
        private void StreamingFiguresViewStateFacadeOnActiveViewChanged(object sender, ActiveViewChangedEventArgs args)
        {
            try
            {
                var streamingFigureViewStates = _streamingFiguresViewStateFacade.GetStreamingFigureViewStates(args.StreamingFigureViewType);
                UpdateStreamingFigureView(streamingFigureViewStates);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Clears the view and sorts the states in place with the comparer, so the caller's list is
        /// reordered. It then adds every figure with its display name, tooltip and visibility, and
        /// only once all are present applies the display orders in a second pass. Any exception is
        /// logged and ends the rebuild where it occurred.
        /// </summary>
        private void UpdateStreamingFigureView(List<StreamingFigureViewState> streamingFigureViewStates)
        {
            try
            {
                _streamingFiguresView.ClearStreamingFigures();
                streamingFigureViewStates.Sort(_streamingFigureViewStateComparer);

                foreach (var streamingFigureViewState in streamingFigureViewStates)
                {
                    _streamingFiguresView.UpdateStreamingFigureDisplayName(streamingFigureViewState.StreamingFigureName, streamingFigureViewState.DisplayName, streamingFigureViewState.ToolTip);
                    _streamingFiguresView.AddStreamingFigure(streamingFigureViewState.StreamingFigureName, streamingFigureViewState.IsVisible);
                }

                foreach (var streamingFigureViewState in streamingFigureViewStates)
                {
                    _streamingFiguresView.UpdateStreamingFigureDisplayOrder(streamingFigureViewState.StreamingFigureName, streamingFigureViewState.DisplayOrder);
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// A visibility change updates that one figure without rebuilding the layout.
        /// </summary>
        private void StreamingFiguresViewStateFacadeOnStreamingFigureVisibleChanged(object sender, StreamingFigureVisibleChangedEventArgs args) => _streamingFiguresView.UpdateStreamingFigureVisibility(args.StreamingFigureName, args.IsVisible);

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the account label text from the resources adapter; as in the other Configure
        /// methods, a failure is only logged.
        /// </summary>
        public void ConfigureAccountText()
        {
            try
            {
                _streamingFiguresView.UpdateAccountText(_resources.Account);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// The notes icon is shown only when BetInputUser is true.
        /// </summary>
        public void ConfigureNotesIcon()
        {
            try
            {
                if (_accountManager.BetInputUser)
                {
                    _streamingFiguresView.ShowNotesIcon();
                }
                else
                {
                    _streamingFiguresView.HideNotesIcon();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// The lookup icon is shown when either IGUser or BetInputUser is true.
        /// </summary>
        public void ConfigureAccountLookupIcon()
        {
            try
            {
                if (_accountManager.IGUser || _accountManager.BetInputUser)
                {
                    _streamingFiguresView.ShowAccountLookupIcon();
                }
                else
                {
                    _streamingFiguresView.HideAccountLookupIcon();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Shown for two or more sub-accounts. With zero or one the icon is hidden and
        /// ConfigureSubAccounts and ShowSubAccounts do nothing, so all three use the same
        /// threshold.
        /// </summary>
        public void ConfigureTriangleIcon()
        {
            try
            {
                if (_sortedSubAccounts.Count > 1)
                {
                    _streamingFiguresView.ShowTriangleIcon();
                }
                else
                {
                    _streamingFiguresView.HideTriangleIcon();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Hands the sorted list to the view only when there is more than one sub-account to choose
        /// from.
        /// </summary>
        public void ConfigureSubAccounts()
        {
            try
            {
                if (_sortedSubAccounts.Count <= 1)
                    return;

                _streamingFiguresView.UpdateSubAccounts(_sortedSubAccounts);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Each call flips the sub-account list's visibility rather than forcing it visible.
        /// </summary>
        public void ShowSubAccounts()
        {
            try
            {
                if (_sortedSubAccounts.Count <= 1)
                    return;

                _streamingFiguresView.ToggleSubAccountsVisibility();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Starts the same client-lookup chain as FindIdentifier for the account manager's current
        /// account, without upper-casing it; a null or empty account does nothing.
        /// </summary>
        public void ConfigureLastAccount()
        {
            try
            {
                if (string.IsNullOrEmpty(_accountManager.Account))
                    return;

                _clientDetailsService.BeginClientLookup(_accountManager.Account, OnClientLookupComplete, null);
            }
            catch(Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Completion of the account lookup started in OnClientLookupComplete. Assigning the
        /// model's AccountIdentifier triggers UpdateAccountIdentifier through PropertyChanged, and
        /// notes are then shown when IGUser or BetInputUser is true. An IdentifierNotFoundException
        /// clears the figures without logging.
        /// </summary>
        private void OnAccountLookupComplete(IAsyncResult ar)
        {
            try
            {
                var accountDetails = _accountDetailsService.EndAccountLookup(ar);
                _streamingFiguresModel.AccountIdentifier = new AccountIdentifier(accountDetails.Account, accountDetails);

                if (_accountManager.IGUser || _accountManager.BetInputUser)
                {
                    _streamingFiguresView.ShowNotes(accountDetails);
                }
            }
            catch (IdentifierNotFoundException)
            {
                IdentifierNotFound();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Not-found case with nothing to log.
        /// </summary>
        private void IdentifierNotFound()
        {
            IdentifierNotFound(null);
        }

        /// <summary>
        /// Ends and detaches the current subscription, clears the figure values and returns focus
        /// to the account search. Account details already on the view are left as they were, and
        /// only a supplied exception is logged.
        /// </summary>
        private void IdentifierNotFound(Exception exception)
        {
            _streamingFiguresSubscription.Unsubscribe();
            _streamingFiguresSubscription.StreamingFiguresUpdate -= StreamingFiguresSubscriptionOnStreamingFiguresUpdate;
            _streamingFiguresView.ResetStreamingFigureValues();
            _streamingFiguresView.FocusAccountSearch();

            if (exception != null)
                _logger.Error(exception);
        }

        /// <summary>
        /// Routes the client lookup by identifier type. BetAccount and SubAccount, and Client or
        /// Username with an associated client, are resolved from the client's own accounts. Client
        /// or Username without one starts an account lookup for the queried identifier, continuing
        /// in OnAccountLookupComplete. Other types change nothing. An InvalidOperationException,
        /// thrown when the queried identifier is missing from the client's accounts, clears the
        /// figures and is logged.
        /// </summary>
        private void OnClientLookupComplete(IAsyncResult ar)
        {
            try
            {
                var clientDetails = _clientDetailsService.EndClientLookup(ar);
                var identifierType = clientDetails.IdentifierType;

                if (identifierType == ClientIdentifierType.BetAccount || identifierType == ClientIdentifierType.SubAccount)
                {
                    _streamingFiguresModel.AccountIdentifier = GetClientAccountIdentifier(clientDetails);
                }

                if ((identifierType == ClientIdentifierType.Client || identifierType == ClientIdentifierType.Username)
                    && clientDetails.HasAssociatedClient)
                {
                    _streamingFiguresModel.AccountIdentifier = GetClientAccountIdentifier(clientDetails);
                }
                else if ((identifierType == ClientIdentifierType.Client || identifierType == ClientIdentifierType.Username)
                    && !clientDetails.HasAssociatedClient)
                {
                    _accountDetailsService.BeginAccountLookup(clientDetails.QueriedClientIdentifier, OnAccountLookupComplete, null);
                }
            }
            catch (InvalidOperationException invalidOperationException)
            {
                IdentifierNotFound(invalidOperationException);
            }
            catch (IdentifierNotFoundException)
            {
                IdentifierNotFound();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Finds the client account whose AccountId equals the queried identifier ignoring case
        /// (for example "ab123" matches "AB123"), throws InvalidOperationException when none does,
        /// and fills Details with a synchronous AccountLookup of the queried identifier.
        /// </summary>
        private ClientAccountIdentifier GetClientAccountIdentifier(IClientDetails clientDetails)
        {
            var clientAccount = clientDetails.Accounts.Find(ca => ca.AccountId.Equals(clientDetails.QueriedClientIdentifier, StringComparison.InvariantCultureIgnoreCase));

            if (clientAccount == null)
                throw new InvalidOperationException(string.Format("Client details does not contain queried identifier {0}.", clientDetails.QueriedClientIdentifier));

            var identifier = new ClientAccountIdentifier(clientAccount.AccountId, clientAccount) { Details = _accountDetailsService.AccountLookup(clientDetails.QueriedClientIdentifier) };
            return identifier;
        }

        /// <summary>
        /// Returns false when IGUser is true or there are no sub-accounts. Otherwise it returns
        /// true only if a sub-account with a non-null Account equals the given account once both
        /// are upper-cased; for example "ab1" matches a sub-account "AB1".
        /// </summary>
        private bool IsAuthorisedToViewAccount(string account)
        {
            if (_accountManager.IGUser || _sortedSubAccounts.Count <= 0)
                return false;

            var accountToUpper = account.ToUpper();
            return _sortedSubAccounts.Exists(accountDefinition => accountDefinition.Account != null
                && accountDefinition.Account.ToUpper().Equals(accountToUpper, StringComparison.Ordinal));
        }

        /// <summary>
        /// Completion of BeginSubscribe. EndSubscribe runs first so a stale or post-Dispose
        /// subscription can still be closed. Otherwise the old subscription is unsubscribed and
        /// detached before the swap, and the handler is attached before Subscribe is called. Only a
        /// timeout exception is caught and logged with its account; other exceptions leave this
        /// callback.
        /// </summary>
        private void StreamingFiguresServiceOnSubscribeComplete(IAsyncResult ar)
        {
            try
            {
                var streamingFiguresSubscription = _streamingFiguresService.EndSubscribe(ar);

                if (_isDisposed || (ar.AsyncState as string) != _accStreamFigs)
                {
                    streamingFiguresSubscription.Unsubscribe();
                    return;
                }

                _streamingFiguresSubscription.Unsubscribe();
                _streamingFiguresSubscription.StreamingFiguresUpdate -= StreamingFiguresSubscriptionOnStreamingFiguresUpdate;

                _streamingFiguresSubscription = streamingFiguresSubscription;

                _streamingFiguresSubscription.StreamingFiguresUpdate += StreamingFiguresSubscriptionOnStreamingFiguresUpdate;
                _streamingFiguresSubscription.Subscribe();
            }
            catch (StreamingFiguresTimeoutException streamingFiguresTimeoutException)
            {
                var message = string.Format("Failed to establish a streaming figures subscription for account {0}.", streamingFiguresTimeoutException.Account);
                _logger.Error(message, streamingFiguresTimeoutException);
            }
        }

        /// <summary>
        /// Drops updates for any account other than _accStreamFigs. Each figure is copied only when
        /// the update carries a value, so a partial update leaves the rest unchanged, and each
        /// assignment raises PropertyChanged on its way to the view. Source names differ:
        /// AvailableCash feeds Funds, TotalDeposit feeds Deposit, TotalGainLoss feeds ProfitLoss
        /// and EquityPercentage feeds EquityUsed.
        /// </summary>
        private void StreamingFiguresSubscriptionOnStreamingFiguresUpdate(object sender, StreamingFiguresUpdateEventArgs e)
        {
            try
            {
                if (_accStreamFigs != e.Account)
                    return;

                // Assigning Funds, and ValueOfHoldings below, also makes the model recompute and
                // announce TotalAccountValue.
                if (e.StreamingFigures.AvailableCash.HasValue)
                    _streamingFiguresModel.Funds = e.StreamingFigures.AvailableCash.Value;

                if (e.StreamingFigures.TotalDeposit.HasValue)
                    _streamingFiguresModel.Deposit = e.StreamingFigures.TotalDeposit.Value;

                if (e.StreamingFigures.Equity.HasValue)
                    _streamingFiguresModel.Equity = e.StreamingFigures.Equity.Value;

                if (e.StreamingFigures.TotalGainLoss.HasValue)
                    _streamingFiguresModel.ProfitLoss = e.StreamingFigures.TotalGainLoss.Value;

                if (e.StreamingFigures.EquityPercentage.HasValue)
                    _streamingFiguresModel.EquityUsed = e.StreamingFigures.EquityPercentage.Value;

                if (e.StreamingFigures.AvailableToWithdraw.HasValue)
                    _streamingFiguresModel.AvailableToWithdraw = e.StreamingFigures.AvailableToWithdraw.Value;

                if (e.StreamingFigures.AvailableToDeal.HasValue)
                    _streamingFiguresModel.AvailableToDeal = e.StreamingFigures.AvailableToDeal.Value;

                if (e.StreamingFigures.UnsettledCreditCash.HasValue)
                    _streamingFiguresModel.UnsettledCredit = e.StreamingFigures.UnsettledCreditCash.Value;

                if (e.StreamingFigures.UnsettledDebitCash.HasValue)
                    _streamingFiguresModel.UnsettledDebit = e.StreamingFigures.UnsettledDebitCash.Value;

                if (e.StreamingFigures.ValueOfHoldings.HasValue)
                    _streamingFiguresModel.ValueOfHoldings = e.StreamingFigures.ValueOfHoldings.Value;

                if (e.StreamingFigures.Collateral.HasValue)
                    _streamingFiguresModel.Collateral = e.StreamingFigures.Collateral.Value;
            }
            catch (Exception exception)
            {
                var message = string.Format("Failed to update streaming figures for account {0}.", e.Account);
                _logger.Error(message, exception);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Upper-cases the search text before the client lookup; null or empty text does nothing.
        /// The result arrives in OnClientLookupComplete.
        /// </summary>
        public void FindIdentifier(string account)
        {
            try
            {
                if (string.IsNullOrEmpty(account))
                    return;

                string ss = account.ToUpper();

                _clientDetailsService.BeginClientLookup(ss, OnClientLookupComplete, null);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Shows notes only for a loaded, non-empty account; otherwise the call does nothing.
        /// </summary>
        public void ShowNotes()
        {
            try
            {
                var abstractIdentifier = _streamingFiguresModel.AccountIdentifier;

                if (!abstractIdentifier.IsLoaded)
                    return;

                var accountDetails = abstractIdentifier.Details;

                if (accountDetails.IsEmptyAccount)
                    return;

                _streamingFiguresView.ShowNotes(accountDetails);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Runs the full cleanup, then suppresses finalization because nothing is left for the
        /// finalizer to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detaches event handlers and ends the subscription; the flag makes repeated calls harmless.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            // Only the explicit Dispose path detaches the coordinator, facade and subscription
            // handlers and ends the subscription.
            if (disposing)
            {
                _identityCoordinator.AccountIdentifierChanged -= IdentityCoordinatorOnAccountIdentifierChanged;
                _streamingFiguresViewStateFacade.ActiveViewChanged -= StreamingFiguresViewStateFacadeOnActiveViewChanged;
                _streamingFiguresViewStateFacade.StreamingFigureVisibleChanged -= StreamingFiguresViewStateFacadeOnStreamingFigureVisibleChanged;
                _streamingFiguresSubscription.Unsubscribe();
                _streamingFiguresSubscription.StreamingFiguresUpdate -= StreamingFiguresSubscriptionOnStreamingFiguresUpdate;
            }

            // Also makes any subscription completing afterwards be unsubscribed rather than
            // installed.
            _isDisposed = true;
        }

        #endregion
    }
}
