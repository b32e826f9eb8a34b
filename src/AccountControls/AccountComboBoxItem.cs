/*
 * Wraps an AccountDefinition as a combo-box item whose text is "Account - AccountID", with the
 * funding restrictions appended when AccountFundingRestrictionsMode is on. If the item was built
 * with the IG-user flag and holds a MasterAccountDefinition, its text is just "Master". CompareTo
 * orders items by SortKey. SortKey prefixes "a" to those master entries and "c" to all others, so
 * the masters sort first. The key is computed on first read and then cached.
 */
namespace L2.CommonControls.AccountControls
{
    using System;
    using System.ComponentModel;
    using L2.GeneralFunctionLibrary;
    using L2.Business;

    [Serializable]
    public class AccountComboBoxItem : IComboBoxItem, IComparable
    {
        /// <summary>
        /// Replaced through objectItem, whose setter casts; a value that isn't an AccountDefinition
        /// throws InvalidCastException.
        /// </summary>
        private AccountDefinition _object;
        /// <summary>
        /// Fixed at construction; it decides whether a master account shows as "Master" and gets
        /// the "a" sort prefix.
        /// </summary>
        private readonly bool _igUser;
        private string formattedBuffer;
        private bool _accountFundingRestrictionsMode;

        public AccountComboBoxItem(AccountDefinition account, bool IsIgUser)
        {
            this._object = account;
            this._igUser = IsIgUser;
        }

        public string DisplayName => ToString();

        public object objectItem
        {
            get { return _object; }
            set { _object = (AccountDefinition)value; }
        }

        public string Account
        {
            get { return _object.Account; }
        }

        public string AccountId
        {
            get { return _object.AccountID; }
        }

        public string Key
        {
            get { return Account.ToUpper(); }
        }

        public string RawDisplayName
        {
            get
            {
                var accountFundingRestrictions = string.Empty;
                // Restrictions are appended only when the mode is on and the text is non-empty,
                // after a single space; for example Account "ABC", ID "123" and restrictions "R"
                // give "ABC - 123 R".
                if (this.AccountFundingRestrictionsMode && this._object != null)
                {
                    if (!string.IsNullOrEmpty(this._object.AccountFundingRestrictions))
                    {
                        accountFundingRestrictions = " " + this._object.AccountFundingRestrictions;
                    }
                }

                // An empty string is returned when no account is set.
                return _object == null ? string.Empty : _object.Account + " - " + _object.AccountID + accountFundingRestrictions;
            }
        }

        public override string ToString()
        {
            var accountFundingRestrictions = string.Empty;
            if (this.AccountFundingRestrictionsMode && this._object != null)
            {
                if (!string.IsNullOrEmpty(this._object.AccountFundingRestrictions))
                {
                    accountFundingRestrictions = " " + this._object.AccountFundingRestrictions;
                }
            }
            // For IG users a master account collapses to "Master", and any other account gets the
            // same text RawDisplayName would build.
            if (this._igUser)
            {
                return _object == null ? string.Empty : _object is MasterAccountDefinition ? 
                    "Master"
                    : _object.Account + " - " + _object.AccountID + accountFundingRestrictions;
            }
            return RawDisplayName;
        }

        /// <summary>
        /// Anything that isn't an IComboBoxItem, null included, returns -1, so this item sorts
        /// before it.
        /// </summary>
        public int CompareTo(object obj)
        {
            
            var item = obj as IComboBoxItem;
            if (item == null)
            {
                return -1;
            }
            return string.Compare(this.SortKey, item.SortKey);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SortKey
        {
            get
            {
                // The first key computed is kept, so changing AccountFundingRestrictionsMode or
                // objectItem after the first read doesn't change the sort order.
                if (_igUser && _object is MasterAccountDefinition)
                {
                    if (string.IsNullOrEmpty(this.formattedBuffer))
                    {
                        // A master entry's display text is "Master", so its key is "aMaster".
                        this.formattedBuffer = string.Format("a{0}", this.DisplayName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(this.formattedBuffer))
                    {
                        // For example, "ABC - 123" becomes "cABC - 123", which sorts after "a"
                        // keys and after the "b" keys of ProfileComboBoxItem.
                        this.formattedBuffer = string.Format("c{0}", this.DisplayName);
                    }
                }
                return this.formattedBuffer;
            }
        }

        public bool AccountFundingRestrictionsMode 
        { 
            get => this._accountFundingRestrictionsMode; 
            set => this._accountFundingRestrictionsMode = value; 
        }
    }
}
