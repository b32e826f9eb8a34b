/*
 * Keeps one shared instance that relays account selections between controls: subscribers hand in
 * AccountRequesterResultDelegate callbacks on either an account list or a POA list. A broadcast
 * stores the details as the most recent value, then calls each subscriber except those whose
 * delegate Target is the sender or an excluded object. A subscriber that joins later is called at
 * once with the stored value, if there is one. Any non-empty account that differs from the last
 * one is saved under the "LastSelectedUserAccount" option through the launcher, and the launcher's
 * copy flows back through UpdateLastSelectedAccount.
 */
using System.Collections.Generic;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary;
using L2.Business.AccountManagement;
using L2.Business.BetInputAccountService;

namespace L2.CommonControls.BetInput.Controls
{
    public class AccountChangeNotifier : IL2PluginConfig
    {
        #region Singleton Implementation


        private IL2LocalConfigRepositoryPluginHandle _pluginConfigOptions;
        /// <summary>
        /// Volatile together with the double-checked lock in Instance means the private constructor
        /// runs once, even if two threads reach Instance first at the same moment.
        /// </summary>
        static private volatile AccountChangeNotifier _instance = null;
        static readonly object _instanceLock = new object();

        private AccountChangeNotifier()
        {
            _pluginConfigOptions = new PluginConfigOptions();
            // Field initializers run before this body, so the option is registered with the empty
            // starting value, and UpdateLastSelectedAccount becomes the callback for values sent
            // back by the launcher.
            _pluginConfigOptions.AddConfigOption("LastSelectedUserAccount", _lastAccount, UpdateLastSelectedAccount);
            L2Application.RegisterPluginDirect(this);

        }

        /// <summary>
        /// The finalizer only unregisters the plugin when the config options were created, which
        /// the constructor always does before registering.
        /// </summary>
        ~AccountChangeNotifier()
        {
            if (_pluginConfigOptions != null)
            {
                L2Application.UnRegisterPluginDirect(this);
            }
        }

        private Business.AccountManagement.AccountDetails accountDetailsMostRecent = null;
        public Business.AccountManagement.AccountDetails AccountDetailsMostRecent
        {
            get { return accountDetailsMostRecent;}
            set { accountDetailsMostRecent = value; }
        }

        private Business.AccountManagement.AccountDetails pOAMostRecent = null;
        public Business.AccountManagement.AccountDetails POAMostRecent
        {
            get { return pOAMostRecent; }
            set { pOAMostRecent = value; }
        }

        public static AccountChangeNotifier Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AccountChangeNotifier();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion Singleton Implementation



        private List<AccountRequesterResultDelegate> _listOfInterestedParties = new List<AccountRequesterResultDelegate>();
        private List<AccountRequesterResultDelegate> _listOfPOA = new List<AccountRequesterResultDelegate>();
        private string _lastAccount = string.Empty;


        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return _pluginConfigOptions; }
        }

        /// <summary>
        /// Null, empty and unchanged values are ignored, so the launcher can update the stored
        /// account but never clear it.
        /// </summary>
        protected void UpdateLastSelectedAccount(string optionName, string newValue)
        {
            if (_lastAccount != newValue && !string.IsNullOrEmpty(newValue))
            {
                _lastAccount = newValue;
            }
        }

        public string LastAccount
        {
            get
            {
                return _lastAccount;
            }
        }

        /// <summary>
        /// The new subscriber is sent the current account at once, so it does not wait for the next
        /// broadcast. Adding the same delegate twice makes it run twice on each broadcast.
        /// </summary>
        public void SubscribeToAccountChanges(AccountRequesterResultDelegate theDel)
        {
            _listOfInterestedParties.Add(theDel);
            if (accountDetailsMostRecent != null)
            {
                theDel.Invoke(accountDetailsMostRecent);
            }
        }

        public void SubscribeToPOAChanges(AccountRequesterResultDelegate theDel)
        {
            _listOfPOA.Add(theDel);
            if (pOAMostRecent != null)
            {
                theDel.Invoke(pOAMostRecent);
            }
        }

        /// <summary>
        /// List.Remove takes out only the first matching delegate, so a delegate added twice needs
        /// two calls to unsubscribe.
        /// </summary>
        public void UnsubscribeToAccountChanges(AccountRequesterResultDelegate theDel)
        {
            _listOfInterestedParties.Remove(theDel);
        }

        public void UnsubscribeToPOAChanges(AccountRequesterResultDelegate theDel)
        {
            _listOfPOA.Remove(theDel);
        }

        /// <summary>
        /// The stored POA value is replaced even by null. The sender is skipped by comparing each
        /// delegate's Target reference with origin.
        /// </summary>
        public void BroadcastPOAChange(AccountDetails accountDetails, object origin)
        {
                pOAMostRecent = accountDetails;

            foreach (AccountRequesterResultDelegate del in _listOfPOA)
            {
                if (origin != del.Target)
                {
                    del(accountDetails);
                }
            }

            // The option is saved only for a non-empty account that differs from the last one, so
            // repeat broadcasts do not write it again.
            if (_pluginConfigOptions != null && accountDetails != null && !string.IsNullOrEmpty(accountDetails.Account) && _lastAccount != accountDetails.Account)
            {
                _lastAccount = accountDetails.Account;
                _pluginConfigOptions.InformLauncherOfConfigChange("LastSelectedUserAccount", _lastAccount);
            }


        }

        /// <summary>
        /// Clearing the stored POA value means that later POA subscribers are sent nothing until
        /// BroadcastPOAChange runs again.
        /// </summary>
        public void BroadcastChange(AccountDetails accountDetails, object targetToAvoid, object caller)
        {
                accountDetailsMostRecent = accountDetails;
                pOAMostRecent = null;

            foreach (AccountRequesterResultDelegate del in _listOfInterestedParties)
            {
                if (targetToAvoid != del.Target && caller != del.Target)
                {
                    // && binds tighter than ||, so a subscriber is called when none of the three
                    // selector pairings match, or when it is an AccountSelector with
                    // SensitiveTOPOA. Example: for a POASelector caller, an AccountSelector target
                    // is called only if SensitiveTOPOA is true.
                    if ( !(caller is POASelector && del.Target is POASelector) &&
                       !(caller is POASelector && del.Target is AccountSelector) &&
                       !(caller is AccountSelector && del.Target is POASelector) || 
                       (del.Target is AccountSelector && ((AccountSelector)del.Target).SensitiveTOPOA )
                       )
                    {                   
                        del(accountDetails);
                    }
                }
            }

            if (_pluginConfigOptions != null && accountDetails != null && !string.IsNullOrEmpty(accountDetails.Account) && _lastAccount != accountDetails.Account)
            {
                _lastAccount = accountDetails.Account;
                _pluginConfigOptions.InformLauncherOfConfigChange("LastSelectedUserAccount", _lastAccount);
            }


        }


        /// <summary>
        /// This works like BroadcastChange but without the selector-pairing filter: only
        /// targetToAvoid and caller are skipped.
        /// </summary>
        public void BroadcastChangeUnrestricted(AccountDetails accountDetails, object targetToAvoid, object caller)
        {
                accountDetailsMostRecent = accountDetails;
                pOAMostRecent = null;

            foreach (AccountRequesterResultDelegate del in _listOfInterestedParties)
            {
                if (targetToAvoid != del.Target && caller != del.Target)
                {

                    del(accountDetails);
                }
            }

            if (_pluginConfigOptions != null && accountDetails != null && !string.IsNullOrEmpty(accountDetails.Account) && _lastAccount != accountDetails.Account)
            {
                _lastAccount = accountDetails.Account;
                _pluginConfigOptions.InformLauncherOfConfigChange("LastSelectedUserAccount", _lastAccount);
            }


        }

        /// <summary>
        /// Subscribers get a new empty AccountDetails rather than null. The POA list is not called,
        /// and the saved last account is left as it is.
        /// </summary>
        public void BroadcastClearDown(object caller)
        {
            accountDetailsMostRecent = null;
            pOAMostRecent = null;
            foreach (AccountRequesterResultDelegate del in _listOfInterestedParties)
            {
                if (caller != del.Target)
                {
                    if (!(caller is POASelector && del.Target is POASelector) &&
                        !(caller is POASelector && del.Target is AccountSelector) &&
                        !(caller is AccountSelector && del.Target is POASelector) ||
                        (del.Target is AccountSelector && ((AccountSelector)del.Target).SensitiveTOPOA)
                        )
                    {
                        del(new AccountDetails());
                    }
                }
            }

        }
    }
}
