/*
 * Keeps a power-of-attorney panel's view in step with a shared bet-input identity coordinator and
 * a small model of positions mode and linked collateral account. The constructor subscribes to the
 * coordinator's account-identifier events, and the model's PropertyChanged event is what pushes
 * model values into the view. The public entry points that need coordinator services (listing
 * identifiers, finding one, showing notes) each start an asynchronous token acquisition with a
 * 30-second timeout. Each completion callback ends the acquisition inside a using block, so the
 * token is released when the callback's work ends. Dispose detaches the two coordinator handlers.
 */
using System;
using System.ComponentModel;

using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Accounts;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney
{
    /// <summary>
    /// GetNotes, used by both notes paths, is inherited from AccountInfoControllerBase; this class
    /// adds the coordinator wiring and the view updates.
    /// </summary>
    public class PowerOfAttorneyController : AccountInfoControllerBase, IDisposable
    {
        /// <summary>
        /// Passed to every BeginAcquireIdentityCoordinationToken call: 30000 ms, so each
        /// acquisition waits at most 30 seconds.
        /// </summary>
        private const int MillisecondsTimeout = 30000;
        /// <summary>
        /// Holds the two panel values exposed as properties below; writes go through it so its
        /// PropertyChanged handler can update the view.
        /// </summary>
        private readonly NewAccountInfoModel _powerOfAttorneyModel;
        private readonly AccountDetailsService _accountDetailsService;
        private readonly IPowerOfAttorneyView _powerOfAttorneyView;
        private readonly BetInputIdentityCoordinator _identityCoordinator;
        /// <summary>
        /// Set at the end of Dispose(bool) so a second Dispose or a later finalizer run does
        /// nothing.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Both arguments are used at once or from event handlers, so a null coordinator fails here
        /// on subscription and a null view fails on the first event.
        /// </summary>
        public PowerOfAttorneyController(IPowerOfAttorneyView powerOfAttorneyView, BetInputIdentityCoordinator identityCoordinator)
        {
            _powerOfAttorneyModel = new NewAccountInfoModel();
            _powerOfAttorneyModel.PropertyChanged += PowerOfAttorneyModelOnPropertyChanged;

            _accountDetailsService = new AccountDetailsService();
            _powerOfAttorneyView = powerOfAttorneyView;
            _identityCoordinator = identityCoordinator;
            _identityCoordinator.AccountIdentifierChanged += IdentityCoordinatorOnAccountIdentifierChanged;
            _identityCoordinator.AvailableAccountIdentifiersChanged += IdentityCoordinatorOnAvailableAccountIdentifiersChanged;
        }

        /// <summary>
        /// The finalizer passes false, so it never touches the coordinator's events and only marks
        /// the instance disposed.
        /// </summary>
        ~PowerOfAttorneyController()
        {
            Dispose(false);
        }

        /// <summary>
        /// Setting this does not call the view directly; the model raises PropertyChanged and the
        /// handler then calls UpdatePositionsMode.
        /// </summary>
        public bool PositionsMode
        {
            get { return _powerOfAttorneyModel.PositionsMode; }
            set { _powerOfAttorneyModel.PositionsMode = value; }
        }

        /// <summary>
        /// Set to null whenever the current identifier is cleared or has no loaded details, which
        /// the view then reflects through SetLinkedCollateralAccount.
        /// </summary>
        public string LinkedCollateralAccount
        {
            get { return _powerOfAttorneyModel.LinkedCollateralAccount; }
            set { _powerOfAttorneyModel.LinkedCollateralAccount = value; }
        }

        /// <summary>
        /// Only two identifier types are checked: a ClientAccountIdentifier is tested through its
        /// ClientAccount, and an AccountIdentifier through its Details. A null inner object or any
        /// other identifier type gives false, so for example an AccountIdentifier whose details are
        /// not loaded yet shows no warning.
        /// </summary>
        private static bool IsMetaTraderAccount(IAbstractIdentifier<IAccountDetails> identifier)
        {
            if (identifier is ClientAccountIdentifier)
            {
                ClientAccountIdentifier clientAccountIdentifier = identifier as ClientAccountIdentifier;
                if (clientAccountIdentifier.ClientAccount != null &&
                    clientAccountIdentifier.ClientAccount.IsMetaTraderAccount) { return true; }
            }
            else if (identifier is AccountIdentifier)
            {
                AccountIdentifier accountIdentifier = identifier as AccountIdentifier;
                if (accountIdentifier.Details != null &&
                    accountIdentifier.Details.IsMetaTraderAccount) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Property names are compared as literal strings, so they must match exactly the names the
        /// model raises or the view is never updated.
        /// </summary>
        private void PowerOfAttorneyModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PositionsMode")
            {
                _powerOfAttorneyView.UpdatePositionsMode(_powerOfAttorneyModel.PositionsMode);
            }
            if (e.PropertyName == "LinkedCollateralAccount")
            {
                _powerOfAttorneyView.SetLinkedCollateralAccount();
            }
        }

        /// <summary>
        /// A null identifier resets the panel: the lookup error is hidden, the identifier control
        /// is disabled and the collateral account is cleared.
        /// </summary>
        private void IdentityCoordinatorOnAccountIdentifierChanged(object sender, AccountIdentifierChangedEventArgs e)
        {
            if (e.Identifier == null)
            {
                _powerOfAttorneyView.UpdateAccountIdentifier(e.Identifier);
                _powerOfAttorneyView.HideAccountIdentifierLookupError();
                _powerOfAttorneyView.DisableAccountIdentifier();

                LinkedCollateralAccount = null;
            }
            else
            {
                _powerOfAttorneyView.UpdateAccountIdentifier(e.Identifier);
                _powerOfAttorneyView.HideAccountIdentifierLookupError();
                _powerOfAttorneyView.EnableAccountIdentifier();
                _powerOfAttorneyView.AccountIdentifierLookupSucceeded(e.Identifier);

                // The flag lives on the shared event args, so notes are shown once per change even
                // when several handlers receive the same args.
                if (!e.AccountNotesShown)
                {
                    e.AccountNotesShown = true;
                    ShowNotes();
                }

                // Runs after the notes so the warning is raised for every MetaTrader identifier,
                // whether or not notes were shown.
                if (IsMetaTraderAccount(e.Identifier))
                {
                    ShowMetaTraderAccountWarning();
                }

                // An identifier whose details are not yet loaded clears the collateral account
                // until its details arrive.
                LinkedCollateralAccount = e.Identifier.Details != null ? e.Identifier.Details.LinkedCollateralAccount : null;
            }
        }

        /// <summary>
        /// Reads notes for the coordinator's current identity through the inherited GetNotes and
        /// shows both the client and the account details it returns.
        /// </summary>
        private void ShowNotes()
        {
            IClientDetails clientDetails;
            IAccountDetails accountDetails;
            GetNotes(_identityCoordinator, out clientDetails, out accountDetails, true);
            _powerOfAttorneyView.ShowNotes(clientDetails, accountDetails);
        }

        /// <summary>
        /// Only the Add, Remove and Clear actions are handled; any other action leaves the view
        /// unchanged. Clear also hides the lookup error and disables the control, matching the
        /// null-identifier reset.
        /// </summary>
        private void IdentityCoordinatorOnAvailableAccountIdentifiersChanged(object sender, AvailableIdentifiersChangedEventArgs<IAbstractIdentifier<IAccountDetails>> e)
        {
            if (e.Action == IdentifiersChangedAction.Add)
            {
                _powerOfAttorneyView.AddIdentifiers(e.Added);
            }
            else if (e.Action == IdentifiersChangedAction.Remove)
            {
                _powerOfAttorneyView.RemoveIdentifiers(e.Removed);
            }
            else if (e.Action == IdentifiersChangedAction.Clear)
            {
                _powerOfAttorneyView.ClearIdentifiers();
                _powerOfAttorneyView.HideAccountIdentifierLookupError();
                _powerOfAttorneyView.DisableAccountIdentifier();
            }
        }

        /// <summary>
        /// Returns at once; the identifier list reaches the view later in
        /// OnCoordinationTokenForAccountIdentifiersComplete. No async state is passed.
        /// </summary>
        public void ConfigureAccountIdentifiers()
        {
            _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForAccountIdentifiersComplete, null);
        }
        private void OnCoordinationTokenForAccountIdentifiersComplete(IAsyncResult ar)
        {
            try
            {
                using (IdentityCoordinationToken<AbstractIdentityCoordinator<IBetInputCoordinator>> token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar))
                {
                    AbstractIdentityCoordinator<IBetInputCoordinator> identityCoordinator = token.Coordinator;
                    ICoordinatationServiceFactory factory = identityCoordinator.Factory;
                    AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> identityCoordinationService = factory.CreateAccountIdentifierService();
                    System.Collections.Generic.List<IAbstractIdentifier<IAccountDetails>> identifierList = identityCoordinationService.GetIdentifiers();

                    // An empty list gives the same reset as a cleared identifier; a non-empty list
                    // fills the view and selects the coordinator's current identifier.
                    if (identifierList.Count > 0)
                    {
                        _powerOfAttorneyView.AddIdentifiers(identifierList);
                        _powerOfAttorneyView.UpdateAccountIdentifier(identityCoordinator.AccountIdentifier);
                        _powerOfAttorneyView.HideAccountIdentifierLookupError();
                        _powerOfAttorneyView.EnableAccountIdentifier();

                        // Unlike the change handler, an identifier without loaded details leaves
                        // the collateral account as it was instead of clearing it.
                        if (identityCoordinator.AccountIdentifier != null && identityCoordinator.AccountIdentifier.Details != null)
                        {
                            LinkedCollateralAccount = identityCoordinator.AccountIdentifier.Details.LinkedCollateralAccount;
                        }
                    }
                    else
                    {
                        _powerOfAttorneyView.ClearIdentifiers();
                        _powerOfAttorneyView.HideAccountIdentifierLookupError();
                        _powerOfAttorneyView.DisableAccountIdentifier();
                        LinkedCollateralAccount = null;
                    }
                }
            }
            catch (TokenAcquisitionException ex)
            {
                Logger.LogError(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// The typed identifier text travels as the async state and is read back in the completion
        /// callback.
        /// </summary>
        public void FindIdentifier(string identifier)
        {
            _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForAccountComplete, identifier);
        }
        private void OnCoordinationTokenForAccountComplete(IAsyncResult ar)
        {
            try
            {
                using (IdentityCoordinationToken<AbstractIdentityCoordinator<IBetInputCoordinator>> token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar))
                {

                    // A non-string or empty state ends the lookup with no view change; the using
                    // block still releases the token.
                    string identifier = ar.AsyncState as string;

                    if (string.IsNullOrEmpty(identifier)) return;

                    AbstractIdentityCoordinator<IBetInputCoordinator> identityCoordinator = token.Coordinator;
                    ICoordinatationServiceFactory factory = identityCoordinator.Factory;
                    AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> identityCoordinationService = factory.CreateAccountIdentifierService();
                    // A null result also ends quietly; a missing identifier is reported only when
                    // the service throws IdentifierNotFoundException.
                    IAbstractIdentifier<IAccountDetails> guarantorIdentifier = identityCoordinationService.GetIdentifier(identifier);

                    if (guarantorIdentifier == null) return;

                    // Details are fetched through AccountDetailsService only when the identifier
                    // reports itself not loaded, and the result is written back to the
                    // coordination service.
                    if (!guarantorIdentifier.IsLoaded)
                        guarantorIdentifier.Details = _accountDetailsService.AccountLookup(identifier);

                    identityCoordinationService.UpdateIdentifier(guarantorIdentifier);

                    if (string.IsNullOrEmpty(guarantorIdentifier.Identifier))
                        return;
                }
            }
            catch (TokenAcquisitionException ex)
            {
                Logger.LogError(ex.Message, ex);
            }
            catch (IdentifierNotFoundException ex)
            {
                _powerOfAttorneyView.ShowAccountIdentifierLookupError(ex.Identifier);
                _powerOfAttorneyView.AccountIdentifierLookupFailed(ex.Identifier);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// The warning text is fixed; the identifier is not included in it.
        /// </summary>
        private void ShowMetaTraderAccountWarning()
        {
            _powerOfAttorneyView.ShowMetaTraderAccountWarning("MetaTrader 4 Account. Do not trade.");
        }

        /// <summary>
        /// Shows notes for a named identifier instead of the current one; a null identifier passes
        /// through the token acquisition and then does nothing.
        /// </summary>
        public void ShowNotes(string identifier)
        {
            _identityCoordinator.BeginAcquireIdentityCoordinationToken(MillisecondsTimeout, OnCoordinationTokenForNotesComplete, identifier);
        }
        /// <summary>
        /// Client details come from GetNotes on the coordinator's current identity, while account
        /// details come from the named identifier; the accountDetails output is not used. If
        /// GetIdentifier returns null, reading Details throws and the callback's general catch logs
        /// it.
        /// </summary>
        private void ShowNotesCore(string identifier, IdentityCoordinationToken<AbstractIdentityCoordinator<IBetInputCoordinator>> identityCoordinationToken)
        {
            if (identifier == null) return;

            AbstractIdentityCoordinator<IBetInputCoordinator> identityCoordinator = identityCoordinationToken.Coordinator;
            ICoordinatationServiceFactory factory = identityCoordinator.Factory;
            AbstractIdentityCoordinationService<IAbstractIdentifier<IAccountDetails>> identityCoordinationService = factory.CreateAccountIdentifierService();
            IAbstractIdentifier<IAccountDetails> identifierDetails = identityCoordinationService.GetIdentifier(identifier);
            IClientDetails clientDetails;
            IAccountDetails accountDetails;
            GetNotes(identityCoordinator, out clientDetails, out accountDetails, true);
            _powerOfAttorneyView.ShowNotes(clientDetails, identifierDetails.Details);
        }
        /// <summary>
        /// Same pattern as the other callbacks: end the acquisition, use the token, then release it
        /// by disposing.
        /// </summary>
        private void OnCoordinationTokenForNotesComplete(IAsyncResult ar)
        {
            try
            {
                using (IdentityCoordinationToken<AbstractIdentityCoordinator<IBetInputCoordinator>> token = _identityCoordinator.EndAcquireIdentityCoordinationToken(ar))
                {
                    string identifier = ar.AsyncState as string;
                    ShowNotesCore(identifier, token);
                }
            }
            catch (TokenAcquisitionException ex)
            {
                Logger.LogError(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards to the coordinator; any view changes arrive through the subscribed events, not
        /// from this call.
        /// </summary>
        public void Refresh()
        {
            _identityCoordinator.Refresh();
        }

        /// <summary>
        /// Suppresses finalization because the only cleanup, removing event handlers, has already
        /// run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed path removes the coordinator handlers, which stops coordinator events
        /// from reaching this controller and its view.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_isDisposed) return;
            if (disposing)
            {
                _identityCoordinator.AccountIdentifierChanged -= IdentityCoordinatorOnAccountIdentifierChanged;
                _identityCoordinator.AvailableAccountIdentifiersChanged -= IdentityCoordinatorOnAvailableAccountIdentifiersChanged;
            }
            _isDisposed = true;
        }
    }
}
