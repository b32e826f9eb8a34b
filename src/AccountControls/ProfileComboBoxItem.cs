/*
 * Wraps a ProfileDefinition as a combo-box item whose display text, raw display text and
 * upper-cased Key all come from the profile's Account. SortKey prefixes "b", so when sorted with
 * AccountComboBoxItem keys ("a" or "c"), profiles fall between IG master accounts and all other
 * accounts. AccountFundingRestrictionsMode is stored but doesn't affect the text.
 */
namespace L2.CommonControls.AccountControls
{
    using System;
    using L2.Business;
    using L2.GeneralFunctionLibrary;

    public class ProfileComboBoxItem : IComboBoxItem, IComparable
    {
        private ProfileDefinition _object;
        private bool _accountFundingRestrictionsMode;

        public ProfileComboBoxItem(ProfileDefinition profile)
        {
            _object = profile;
        }

        public object objectItem
        {
            get { return _object; }
            // The cast throws InvalidCastException for anything other than a ProfileDefinition.
            set { _object = (ProfileDefinition)value; }
        }

        public string Profile
        {
            get { return _object.Account; }
        }

        public string Key
        {
            get { return Profile.ToUpper(); }
        }

        public override string ToString()
        {
            return _object.Account ;
        }

        public string DisplayName
        {
            get { return ToString(); }
        }

        public bool AccountFundingRestrictionsMode 
        { 
            get => this._accountFundingRestrictionsMode; 
            set => this._accountFundingRestrictionsMode = value; 
        }

        public string RawDisplayName
        {
            get { return ToString(); }
        }

        public int CompareTo(object obj)
        {
            var item = obj as IComboBoxItem;
            if (item == null)
            {
                // A non-IComboBoxItem, including null, sorts after this item.
                return -1;
            }
            return string.Compare(this.SortKey, item.SortKey);
        }

        public string SortKey
        {
            get 
            {
                string val;
                // "Quick Profile" gets the bare key "b", which sorts before every other "b…" key
                // and so heads the profile group.
                if (DisplayName.Equals("Quick Profile"))
                {
                    val = "b";
                }
                else
                {
                    val = string.Format("b{0}", this.DisplayName);
                }
                return val;
            }
        }
    }
}
