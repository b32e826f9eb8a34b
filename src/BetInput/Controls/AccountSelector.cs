using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.BetInputAccountService;

namespace L2.CommonControls.BetInput.Controls
{
    public class AccountSelector : ComboBox, IAccountServiceMessagePropagator
    {
        #region Private Data

        private readonly string _dataFile;
        private readonly AccountComboDataList _dataList;
        private bool _sensitiveTopoa;
        private string _textEntered;
        private MethodInvoker _updateFromOtherPOADel;
        private MethodInvoker _updateFromOtherScreenDel;
        private bool _positionsWindowAccountSelector;
        private readonly Object _activeAccountPadLock = new Object();
        private readonly AccountDetailsMessageSerializer _messageQueue = AccountDetailsMessageSerializer.Instance;
        #endregion

        #region Constructors

        public AccountSelector()
        {
            try
            {
                if (Assembly.GetEntryAssembly() == null) return;
                string myDocuments = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                if(!string.IsNullOrEmpty(myDocuments))
                {
                    _dataFile = myDocuments + @"\My L2Dealer\Config Files\AccountComboDataList.bin";

                    if (!File.Exists(_dataFile))
                    {
                        _dataList = new AccountComboDataList();
                        return;
                    }

                    _dataList = SerializeToFromFile.RestoreObj<AccountComboDataList>(_dataFile);

                    foreach (string account in _dataList)
                    {
                        Items.Add(account);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogCritical("Error in BetInput AccountSelector, user probably wont have any accounts: " + e.Message);
                if (_dataList == null)
                {
                    _dataList = new AccountComboDataList();
                }
            }
            finally
            {
                AccountChangeNotifier.Instance.SubscribeToAccountChanges(DetailsUpdateFromOtherScreen);
                AccountChangeNotifier.Instance.SubscribeToPOAChanges(DetailsUpdateFromOtherPoa);
            }
        }
        #endregion

        #region Public Properties

        public bool SensitiveTOPOA
        {
            get
            {
                return _sensitiveTopoa;
            }

            set
            {
                _sensitiveTopoa = value;
            }
        }

        public bool PositionsWindowSelector
        {
            get { return _positionsWindowAccountSelector; }
            set { _positionsWindowAccountSelector = value; }
        }

        public string ActiveAccountNumber
        {
            get
            {
                using (TimedAccessLock<object> guard = new TimedAccessLock<object>(_activeAccountPadLock, 10000))
                {
                    if (guard.LockSuccessful)
                    {
                        return _textEntered;
                    }
                }
                Logger.LogError("ActiveAccountNumber get - unable to acquire lock!");

                return string.Empty;

            }

            set
            {
                using (TimedAccessLock<object> guard = new TimedAccessLock<object>(_activeAccountPadLock, 10000))
                {
                    if (guard.LockSuccessful)
                    {
                        _textEntered = value;

                        return;
                    }
                }

                Logger.LogError("ActiveAccountNumber set - unable to acquire lock!");
            }
        }
        #endregion

        #region Public Events

        public event AccountRequesterResultDelegate AccountLookupComplete;

        public event AccountRequesterFailedResultDelegate AccountLookupFailed;

        public event AccountRequesterSearchInitiatedDelegate AccountLookupInitiated;

        public event AccountRequesterResultDelegate POALookupComplete;

        #endregion

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (e.KeyChar == '\r')
            {
                LookUpAccount();
            }
        }

        private void LookUpAccount()
        {
            AccountPOAPanelUtils.DoLookup(Text, DetailsFound, DetailsNotFound, AccountLookupInitiated, _messageQueue);
        }

        protected override void Dispose(bool disposing)
        {
            if (Assembly.GetEntryAssembly() != null)
            {
                AccountChangeNotifier.Instance.UnsubscribeToAccountChanges(DetailsUpdateFromOtherScreen);
                AccountChangeNotifier.Instance.UnsubscribeToPOAChanges(DetailsUpdateFromOtherPoa);
            }

            AccountLookupComplete = null;
            AccountLookupFailed = null;
            AccountLookupInitiated = null;

            base.Dispose(disposing);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);

            AccountPOAPanelUtils.ResetBackColour(this);

            if (SelectedItem != null) AccountPOAPanelUtils.DoLookup(SelectedItem.ToString(), DetailsFound, DetailsNotFound, AccountLookupInitiated, _messageQueue);
        }

        public void TriggerSearch(string account)
        {
            Text = account;
            AccountPOAPanelUtils.DoLookup(Text, DetailsFound, DetailsNotFound, AccountLookupInitiated, _messageQueue);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            
            AccountPOAPanelUtils.ResetBackColour(this);
        }

        private void DetailsFound(AccountDetails theDeets)
        {
            try
            {
                if (IsDisposed)
                    return;

                AccountPOAPanelUtils.ShowNotes(this, null, theDeets);

                AccountPOAPanelUtils.ResetBackColour(this);

                AddAccountToComboDropDown(theDeets.Account);

                AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets,
                    _messageQueue);

                if (PositionsWindowSelector)
                {
                    AccountChangeNotifier.Instance.BroadcastChangeUnrestricted(theDeets, null, this);
                }
                else
                {
                    AccountChangeNotifier.Instance.BroadcastChange(theDeets, null, this);
                }

                Invoke(new MethodInvoker(delegate
                {
                    Text = theDeets.Account;
                }));
            }
            catch (Exception error)
            {
                Logger.LogDebug("AccountSelector::DetailsFound handled an exception. Probably it was disposed before receiving its callback.", error);
            }
        }

        void DetailsUpdateFromOtherScreen(AccountDetails theDeets)
        {
            MethodInvoker updateDel = new MethodInvoker(() =>
            {
                try
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        if (theDeets.IsEmptyAccount)
                        {
                            Text = string.Empty;

                            AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets,
                                _messageQueue);
                        }
                        else
                        {
                            bool alreadyHere = Text == theDeets.Account;

                            if (!alreadyHere)
                            {
                                InitWithAccount(theDeets.Account);
                                AddAccountToComboDropDown(theDeets.Account);
                                AccountServiceMessageInvoker.InvokeRequesterSearchInitiatedDelegate(AccountLookupInitiated, theDeets.Account, _messageQueue);

                                AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(AccountLookupComplete, theDeets, _messageQueue);
                            }
                        }
                    }));
                }
                catch (Exception error)
                {
                    Logger.LogDebug("AccountSelector::DetailsFound handled an exception. Probably it was disposed before receiving its callback.", error);
                }
            });

            if (IsHandleCreated)
            {
                updateDel();
            }
            else
            {
                _updateFromOtherScreenDel = updateDel;
            }
        }

        void DetailsUpdateFromOtherPoa(AccountDetails poaDetails)
        {
            MethodInvoker updateDel = new MethodInvoker(() =>
            {
                try
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        AccountServiceMessageInvoker.InvokeAccountRequesterResultDelegate(POALookupComplete, poaDetails, _messageQueue);
                    }));
                }
                catch (Exception error)
                {
                    Logger.LogDebug("AccountSelector:: POA DetailsFound handled an exception. Probably it was disposed before receiving its callback.", error);
                }
            });

            if (IsHandleCreated)
            {
                updateDel();
            }
            else
            {
                _updateFromOtherPOADel = updateDel;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_updateFromOtherScreenDel != null)
            {
                _updateFromOtherScreenDel();
                _updateFromOtherScreenDel = null;
            }
            if(_updateFromOtherPOADel != null)
            {
                _updateFromOtherPOADel();
                _updateFromOtherPOADel = null;
            }
        }

        public void InitWithAccount(string theAccount)
        {
            Invoke(new MethodInvoker(delegate
            {
                Text = theAccount;
            }));
            ActiveAccountNumber = theAccount;
        }

        void AddAccountToComboDropDown(string account)
        {
            _dataList.EnqueueWithDequeue(account);

            if (!string.IsNullOrEmpty(_dataFile))
            {
                try
                {
                    SerializeToFromFile.SaveObj(_dataList, _dataFile);
                }
                catch (Exception error)
                {
                    Logger.LogError("Unable to Write Bet Input Account Selector Data", error);
                }
            }

            Invoke(new MethodInvoker(delegate
            {
                Items.Clear();

                foreach (string data in _dataList)
                {
                    Items.Add(data);
                }
            }));
        }

        void DetailsNotFound(string theAccount)
        {
            try
            {
                if (IsDisposed)
                    return;

                AccountPOAPanelUtils.ColourTextAreaRed(this);
                AccountServiceMessageInvoker.InvokeRequesterFailedResultDelegate(AccountLookupFailed, theAccount, _messageQueue);
            }
            catch (Exception error)
            {
                Logger.LogDebug("AccountSelector::DetailsNotFound handled an exception. Probably it was disposed before receiving its callback.", error);
            }
        }

        internal void ReRequestCurrentAccount()
        {
            AccountPOAPanelUtils.DoLookup(Text, DetailsFound, DetailsNotFound, AccountLookupInitiated, _messageQueue);
        }
    }
}
