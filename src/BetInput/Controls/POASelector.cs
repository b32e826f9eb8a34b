/*
 * Drives a combo box listing the sub-accounts of the account chosen elsewhere on the screen, and
 * runs account lookups for the one the user picks. Sub-account lists arrive from a bound
 * AccountSelector and from AccountChangeNotifier, and they fill the items, text and enabled state.
 * A user pick runs AccountPOAPanelUtils.DoLookup, and its callbacks act only while the returned
 * account still equals ActiveAccountNumber. Outcomes are raised as this control's own lookup
 * events through the shared message serializer, and are broadcast back to AccountChangeNotifier.
 * Most UI changes go through Invoke, so they need a created window handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.AccountManagement;
using L2.Business.BetInputAccountService;
using L2.GeneralFunctionLibrary;
using System.Reflection;

namespace L2.CommonControls.BetInput.Controls
{
    public class POASelector : ComboBox, IAccountServiceMessagePropagator
    {
        #region Private vars

        /// <summary>
        /// Details of the account to show as selected. InitialiseSelector uses them to override the
        /// first list entry, and DetailsFound forwards results only while this is null.
        /// </summary>
        private AccountDetails _POADeets;
        /// <summary>
        /// Set by SubscribeToAccountSelectorMessages and cleared on dispose. POADetailsFound
        /// compares against its ActiveAccountNumber to decide whether to show notes.
        /// </summary>
        private AccountSelector _mainAccountSelector;
        /// <summary>
        /// Backing store for ActiveAccountNumber; read and written only under activeAccountPadLock.
        /// </summary>
        private string textEntered;
        private Object activeAccountPadLock = new Object();
        /// <summary>
        /// Every event this control raises is passed through this shared serializer instance rather
        /// than invoked directly, except the completion call inside DetailsFound.
        /// </summary>
        private AccountDetailsMessageSerializer messageQueue = AccountDetailsMessageSerializer.Instance;

        #endregion

        #region Events

        public event AccountRequesterResultDelegate AccountLookupComplete;
        public event AccountRequesterFailedResultDelegate AccountLookupFailed;
        public event AccountRequesterSearchInitiatedDelegate AccountLookupInitiated;

        #endregion

        #region Startup and Instantiation

        public POASelector()
        {
            // With no entry assembly the constructor returns before subscribing, and Dispose makes
            // the same check before unsubscribing.
            if (Assembly.GetEntryAssembly() == null)
                return;

            AccountChangeNotifier.Instance.SubscribeToAccountChanges(DetailsUpdateFromOtherScreen);
            AccountChangeNotifier.Instance.SubscribeToPOAChanges(DetailsUpdateFromOtherPOA);
        }

        /// <summary>
        /// The POA component listens for account changes which have arisen from other POA components
        /// This method is called when this happens, but only if the account is listed in this POA
        /// component.
        /// </summary>
        /// <param name="theDeets"></param>
        private void DetailsUpdateFromOtherPOA(AccountDetails theDeets)
        {
            // Updates for accounts not among the current items are ignored, so only the selector
            // that lists the account follows the change.
            if (Items.Contains(theDeets.Account))
            {
                Action theAction = () =>
                 {
                     Text = theDeets.Account;
                     ActiveAccountNumber = Text;
                     // Storing the details lets later InitialiseSelector calls reselect this
                     // account instead of the first list entry.
                     InitBasedOnDeets( theDeets);
                     EnableMyself();
                     // An empty account leaves the control blank and disabled after briefly
                     // enabling it. Any other account raises initiated, then complete, so
                     // listeners see a full lookup cycle.
                     if (theDeets.IsEmptyAccount)
                     {
                         UpdateTextbox(string.Empty);
                         DisableMyself();
                     }
                     else
                     {
                         AccountServiceMessageInvoker.InvokeRequesterSearchInitiatedDelegate( AccountLookupInitiated,ActiveAccountNumber, messageQueue);
                         AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets, messageQueue);
                     }
                 };
                // Without a window handle Invoke would throw, so in that case the update is
                // dropped.
                if (IsHandleCreated)
                {
                    Invoke(theAction);
                }
            }
        }

        /// <summary>
        /// The POA component listens for account changes which have arisen from other account screen
        /// controls (such as the Acc component). This method is called when this happens.
        /// </summary>
        /// <param name="theDeets"></param>
        private void DetailsUpdateFromOtherScreen(AccountDetails theDeets)
        {
            // An empty account clears and disables the control but still reports completion. An
            // account with sub-accounts fills the list and reports initiated, then complete. Any
            // other account blanks the control and reports failure.
            Action theAction = () =>
                {
                    if (theDeets.IsEmptyAccount)
                    {
                        ClearAccountText(theDeets);
                        AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets,messageQueue);
                    }
                    else if (theDeets.HasSubAccounts)
                    {
                        ActiveAccountNumber = theDeets.Account;
                        // This must come before InitialiseSelector. With _POADeets set,
                        // SetActiveAccount puts the main account number in the text box in place
                        // of the first sub-account.
                        InitBasedOnDeets(theDeets);
                        InitialiseSelector(theDeets);
                        AccountServiceMessageInvoker.InvokeRequesterSearchInitiatedDelegate(AccountLookupInitiated,ActiveAccountNumber, messageQueue);
                        AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets,messageQueue);
                    }
                    else
                    {
                        UpdateTextbox(string.Empty);
                        DisableMyself();
                        AccountServiceMessageInvoker.InvokeRequesterFailedResultDelegate(AccountLookupFailed,theDeets.Account,messageQueue);
                    }
                };

            if (IsHandleCreated)
            {
                // Runs directly on the calling thread. The helpers it calls marshal their own UI
                // work through Invoke.
                theAction();
            }
        }

        public void InitBasedOnDeets(AccountDetails poaDeets)
        {
            _POADeets = poaDeets;
        }

        /// <summary>
        /// A null account does nothing. An account with sub-accounts fills and enables the list,
        /// then reselects _POADeets if set. An account without sub-accounts is cleared, disabled
        /// and recorded as AccountChangeNotifier.POAMostRecent.
        /// </summary>
        private void InitialiseSelector(AccountDetails account)
        {
            if (account != null)
            {
                if (account.IsEmptyAccount)
                {
                    ClearAccountText(account);
                }
                else
                {
                    if (account.HasSubAccounts)
                    {
                        PopulateTheList(account.SubAccounts);
                        EnableMyself();
                    }
                    else
                    {
                        ClearAccountText(account);
                        AccountChangeNotifier.Instance.POAMostRecent = account;
                        return;
                    }

                    if (_POADeets != null)
                    {
                        SetActiveAccount(_POADeets);
                    }
                }
            }
        }

        /// <summary>
        /// The text box is emptied, but ActiveAccountNumber still keeps the account number, so
        /// later callbacks for that account still match.
        /// </summary>
        private void ClearAccountText(AccountDetails account)
        {
            UpdateTextbox(string.Empty);
            ActiveAccountNumber = account.Account;
            DisableMyself();
        }

        private void SetActiveAccount(AccountDetails account)
        {
            UpdateTextbox(account.Account);
            ActiveAccountNumber = account.Account;
            EnableMyself();
        }

        /// <summary>
        /// Invoke runs the text change synchronously on the control's UI thread and throws if no
        /// handle exists yet.
        /// </summary>
        private void UpdateTextbox(string text)
        {
            Invoke(new MethodInvoker(
                                    () =>
                                    {
                                        Text = text;
                                    }));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Guarded by a TimedAccessLock built with 10000. If the lock is not obtained, the getter
        /// returns an empty string and the setter drops the value without error.
        /// </summary>
        public string ActiveAccountNumber
        {
            get
            {
                using (TimedAccessLock<Object> accessLock = new TimedAccessLock<Object>(activeAccountPadLock, 10000))
                {
                    if (accessLock.LockSuccessful)
                    {
                        return textEntered;
                    }
                }
                return string.Empty;
            }

            set
            {
                using (TimedAccessLock<Object> accessLock = new TimedAccessLock<Object>(activeAccountPadLock, 10000))
                {
                    if (accessLock.LockSuccessful)
                    {
                        textEntered = value;
                    }
                }
            }
        }

        public AccountDetails POADetails
        {
            get
            {
                return _POADeets;
            }
            set
            {
                _POADeets = value;
            }
        }

        #endregion

        #region ComboBox Overriden Methods

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);

            // Because this is the kind of combobox you type into, we must be cautionary of one possibility.
            // The user reaches in from another account screen control, fully types 
            // an acc "ABC123" then clicks on of its sub-accounts, we will make a lookup for
            // "ABC1236XW" because this has the highest combobox index.
            // The result is the "ABC1236XW" pops up in the text box in Red
            // and the gui state on the ACC tab is in a state of "Fail"
            //This solves this issue.
            AccountPOAPanelUtils.ResetBackColour(this);
            Lookup(SelectedItem as string);
        }

        /// <summary>
        /// Null or empty selections start no lookup. The upper-cased number is stored first, so the
        /// callbacks can tell whether their result is still current.
        /// </summary>
        private void Lookup(string acc)
        {
            ActiveAccountNumber = acc;

            if (!string.IsNullOrEmpty(ActiveAccountNumber))
            {
                ActiveAccountNumber = ActiveAccountNumber.ToUpper();
                AccountPOAPanelUtils.DoLookup(ActiveAccountNumber, POADetailsFound, DetailsNotFound, AccountLookupInitiated,messageQueue);
            }
        }

        /// <summary>
        /// Clears the colour that DetailsNotFound may have set red, once the user opens the list to
        /// choose again.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            AccountPOAPanelUtils.ResetBackColour(this);
        }

        #endregion

        #region AccountSelector Binding

        /// <summary>
        /// When a POA Component is disposed it must be decoupled from the main account selector.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Assembly.GetEntryAssembly() != null)
            {
                // These unsubscriptions run even when disposing is false. Event and selector
                // cleanup below runs only on an explicit dispose.
                AccountChangeNotifier.Instance.UnsubscribeToAccountChanges(DetailsUpdateFromOtherScreen);
                AccountChangeNotifier.Instance.UnsubscribeToPOAChanges(DetailsUpdateFromOtherPOA);
            }
            if (disposing)
            {
                if (_mainAccountSelector != null)
                {
                    _mainAccountSelector.AccountLookupFailed -= theSelector_AccountLookupFailed;
                    _mainAccountSelector.AccountLookupComplete -= theSelector_AccountLookupComplete;
                    _mainAccountSelector.AccountLookupInitiated -= theSelector_AccountLookupInitiated;
                }
                _mainAccountSelector = null;
                AccountLookupComplete = null;
                AccountLookupFailed = null;
                AccountLookupInitiated = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A null selector is ignored. Each call adds the handlers again, so calling twice with the
        /// same selector makes each of its events run these handlers twice.
        /// </summary>
        public void SubscribeToAccountSelectorMessages(AccountSelector theSelector)
        {
            if (theSelector == null)
                return;
            _mainAccountSelector = theSelector;
            _mainAccountSelector.AccountLookupComplete += theSelector_AccountLookupComplete;
            _mainAccountSelector.AccountLookupFailed += theSelector_AccountLookupFailed;
            _mainAccountSelector.AccountLookupInitiated += theSelector_AccountLookupInitiated;
            _mainAccountSelector.POALookupComplete += DetailsUpdateFromOtherPOA;
        }

        private void theSelector_AccountLookupInitiated(string theAccount)
        {
            // A new main-account lookup empties the list, text and colour, so sub-accounts of the
            // previous account cannot be picked meanwhile.
            ClearTheList();
            AccountServiceMessageInvoker.InvokeRequesterSearchInitiatedDelegate(AccountLookupInitiated, theAccount, messageQueue);
        }

        /// <summary>
        /// Mirrors a failed main-account lookup: the control is blanked and disabled, and the
        /// failure is re-raised to this control's listeners.
        /// </summary>
        private void theSelector_AccountLookupFailed(string theAccount)
        {
            UpdateTextbox(string.Empty);
            DisableMyself();
            AccountServiceMessageInvoker.InvokeRequesterFailedResultDelegate(AccountLookupFailed, theAccount, messageQueue);
        }

        private void theSelector_AccountLookupComplete(AccountDetails theDeets)
        {
            DoComplete(theDeets);
        }

        /// <summary>
        /// The account number is stored before DetailsFound, whose delegate compares against it.
        /// InitialiseSelector then runs only if a handle exists.
        /// </summary>
        private void DoComplete(AccountDetails theDeets)
        {
            ActiveAccountNumber = theDeets.Account;

            DetailsFound(theDeets);

            Action theAction = () =>
                                {
                                    InitialiseSelector(theDeets);
                                };
            if (IsHandleCreated)
            {
                theAction();
            }
        }

        #endregion

        #region Account Detail Retrievers

        private void DetailsFound(AccountDetails theDeets)
        {
            try
            {
                if (IsDisposed)
                    return;
                AccountRequesterResultDelegate dele = accountDetails =>
                {
                    // Forwards the result only when it is still the active account and no POA
                    // details are set. The broadcast passes this control as the sender.
                    if (theDeets.Account == ActiveAccountNumber && _POADeets == null)
                    {
                        // The "fault" here was that we had another AccountSelector in the mix that we needed to preclude.
                        AccountRequesterResultDelegate completeHandler = AccountLookupComplete;
                        if (completeHandler != null)
                            completeHandler(accountDetails);
                        AccountChangeNotifier.Instance.BroadcastChange(accountDetails, null, this);
                    }
                };
                AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(dele, theDeets, messageQueue);
            }
            catch (Exception ex)
            {
                Logger.LogDebug("POASelector::DetailsFound handled an exception. Probably it was disposed before receiving its callback.", ex);
            }
        }

        /// <summary>
        /// to notify the ACC control of the changes
        /// </summary>
        /// <param name="theDeets"></param>
        private void POADetailsFound(AccountDetails theDeets)
        {
            try
            {
                if (IsDisposed)
                    return;
                // A result for an account the user has since moved away from is ignored.
                if (theDeets.Account == ActiveAccountNumber)
                {
                    // Notes are shown only when the picked sub-account differs from the main
                    // selector's account, so picking the main account itself shows none here.
                    if (ActiveAccountNumber != _mainAccountSelector.ActiveAccountNumber)
                    {
                        AccountPOAPanelUtils.ShowNotes(this, null, theDeets);
                    }
                    AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets, messageQueue);
                    // The broadcast reaches other POASelectors through DetailsUpdateFromOtherPOA,
                    // and they update only if they list this account.
                    AccountChangeNotifier.Instance.BroadcastPOAChange(theDeets, this);
                }
            }
            catch (Exception ex)
            {
                Logger.LogDebug("POASelector::DetailsFound handled an exception. Probably it was disposed before receiving its callback.", ex);
            }
        }

        private void DetailsNotFound(string theAccount)
        {
            try
            {
                if (IsDisposed)
                    return;
                // As with success, a failure for a stale account is ignored. The red colour is
                // cleared again by OnDropDown, ClearTheList or the next selection.
                if (theAccount == ActiveAccountNumber)
                {
                    AccountPOAPanelUtils.ColourTextAreaRed(this);
                    AccountServiceMessageInvoker.InvokeRequesterFailedResultDelegate(AccountLookupFailed, theAccount, messageQueue);
                }
            }
            catch (Exception ex)
            {
                Logger.LogDebug("POASelector::DetailsNotFound handled an exception. Probably it was disposed before receiving its callback.", ex);
            }
        }

        #endregion

        #region Private utilities

        /// <summary>
        /// Null or empty lists leave the items unchanged. Items are shown sorted, but the text
        /// takes the first entry of the unsorted list. For example, ["B","A"] shows items A, B with
        /// text "B".
        /// </summary>
        private void PopulateTheList(List<string> list)
        {
            if (list == null)
                return;

            if (list.Count == 0)
                return;

            Invoke(new MethodInvoker(
                                    () =>
                                        {
                                            Items.Clear();
                                            string[] areaStrings = list.ToArray();
                                            Array.Sort(areaStrings);
                                            Items.AddRange(areaStrings);
                                            Text = list[0];
                                            // Sets the active account to the shown entry.
                                            // InitialiseSelector may then replace it through
                                            // SetActiveAccount.
                                            ActiveAccountNumber = Text;
                                        }));
        }

        private void EnableMyself()
        {
            Invoke(new MethodInvoker(
                                    () =>
                                    {
                                        Enabled = true;
                                    }));
        }

        private void ClearTheList()
        {
            Invoke(new MethodInvoker(
                                    () =>
                                        {
                                            Items.Clear();
                                            Text = string.Empty;
                                            ActiveAccountNumber = string.Empty;
                                            AccountPOAPanelUtils.ResetBackColour(this);
                                        }));
        }

        private void DisableMyself()
        {
            Invoke(new MethodInvoker(
                                    () =>
                                    {
                                        Enabled = false;
                                    }));
        }

        #endregion
    }
}
