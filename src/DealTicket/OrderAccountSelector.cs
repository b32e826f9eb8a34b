using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Combo of the user's approved profiles and sub-accounts, bound to an order: choosing an item
    /// sets the order's AccountProfile, and the order's own account is shown when the order is set
    /// or its account changes.
    /// </summary>
    public class OrderAccountSelector : ComboBox
    {
        #region Fields

        private readonly List<Control> _buddyControls = new List<Control>();
        private L2Order_Fix _l2OrderFix;
        private bool _showAccounts = true;
        private bool _showProfiles;
        private bool _alwaysValid;
        private bool _isAccountCompatible = true;
        private bool _enableAutoComplete;
        private bool _visible = true;
        private bool _initialising;
        private bool _physicalOnly;
        private Color _backColorWhenValid = SystemColors.Window;
        private string _defaultAccountNumber;

        #endregion

        public OrderAccountSelector()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Initialise();
        }

        #region Properties

        /// <summary>
        /// The order this control is concerned with. An order that has an account shows it; an
        /// order without one takes the current selection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                if (_l2OrderFix != null)
                {
                    _l2OrderFix.AccountProfileChanged -= OrderAccountProfileChanged;
                }

                _l2OrderFix = value;
                if (_l2OrderFix == null) return;

                if (_l2OrderFix.AccountProfile != null)
                {
                    ShowAllocator(_l2OrderFix.AccountProfile);
                }
                else if (SelectedAllocator != null)
                {
                    _l2OrderFix.AccountProfile = SelectedAllocator;
                }
                _l2OrderFix.AccountProfileChanged += OrderAccountProfileChanged;
            }
        }

        public IAllocationIdentifier SelectedAllocator => SelectedItem as IAllocationIdentifier;

        public AccountDefinition SelectedAccount => SelectedItem as AccountDefinition;

        public ProfileDefinition SelectedProfile => SelectedItem as ProfileDefinition;

        /// <summary>
        /// Valid when an account or profile is chosen and it suits the instrument, or always when
        /// AlwaysValid is set (an existing order keeps its account).
        /// </summary>
        public bool IsValid => _alwaysValid || (SelectedAllocator != null && _isAccountCompatible && (!_physicalOnly || (SelectedAccount != null && SelectedAccount.IsPhysicalAccount)));

        /// <summary>The site type the list is limited to (physical after InitialisePhysical), or null.</summary>
        public string AccountComboSiteType => _physicalOnly ? AccountSiteType.SiteTypePhysical : null;

        public bool AlwaysValid
        {
            get { return _alwaysValid; }
            set
            {
                _alwaysValid = value;
                UpdateBackColour();
            }
        }

        /// <summary>
        /// Cleared by the host when the chosen account's type can't deal the instrument.
        /// </summary>
        public bool IsAccountCompatible
        {
            get { return _isAccountCompatible; }
            set
            {
                _isAccountCompatible = value;
                UpdateBackColour();
            }
        }

        public Color BackColorWhenValid
        {
            get { return _backColorWhenValid; }
            set
            {
                _backColorWhenValid = value;
                UpdateBackColour();
            }
        }

        /// <summary>
        /// The account SetSelectionToDefault chooses. A new order (one without a base order) is
        /// moved to it at once.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultAccountNumber
        {
            get { return _defaultAccountNumber; }
            set
            {
                _defaultAccountNumber = value;
                if (HasAccountNumber(value) && (_l2OrderFix == null || _l2OrderFix.BaseOrder == null))
                {
                    SetSelectionToDefault();
                }
            }
        }

        public bool ShowAccounts
        {
            get { return _showAccounts; }
            set
            {
                if (_showAccounts == value) return;
                _showAccounts = value;
                Initialise();
            }
        }

        public bool ShowProfiles
        {
            get { return _showProfiles; }
            set
            {
                if (_showProfiles == value) return;
                _showProfiles = value;
                Initialise();
            }
        }

        public bool EnableAutoComplete
        {
            get { return _enableAutoComplete; }
            set
            {
                _enableAutoComplete = value;
                AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
            }
        }

        /// <summary>Treats the user as an internal (IG) user, who always gets the selector.</summary>
        public bool IGUserOverride { get; set; }

        /// <summary>The ticket books bet input for clients.</summary>
        public bool IsBetInput { get; set; }

        /// <summary>Account names show their funding restrictions.</summary>
        public bool AccountFundingRestrictionsMode { get; set; }

        /// <summary>Only the user's sub-accounts may be chosen.</summary>
        public bool OnlySelectSubAccounts { get; set; }

        /// <summary>The selector chooses the default account of the options rather than an order's.</summary>
        public bool IsDefaultAccountSelector { get; set; }

        /// <summary>
        /// The selector is worth showing when there is a choice to make, or for an internal user.
        /// </summary>
        public bool ShouldBeVisible => Items.Count > 1 || IGUserOverride || AccountManager.Instance.IGUser;

        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds the list: approved profiles, then sub-accounts, each in name order. The order's
        /// account, or else the previous choice, stays selected; otherwise the default is chosen.
        /// </summary>
        public void Initialise()
        {
            IAllocationIdentifier selected = _l2OrderFix != null && _l2OrderFix.AccountProfile != null ? _l2OrderFix.AccountProfile : SelectedAllocator;

            // The list is rebuilt without raising SelectedIndexChanged, so the order is not moved
            // to a half-built list.
            _initialising = true;
            BeginUpdate();
            Items.Clear();
            if (_showProfiles)
            {
                foreach (ProfileDefinition profile in ProfileManager.Instance.Profiles
                    .Where(p => p.Verify == ProfileDefinition.ProfileStatus.Approved)
                    .OrderBy(p => p.Account, StringComparer.OrdinalIgnoreCase))
                {
                    Items.Add(profile);
                }
            }
            if (_showAccounts)
            {
                foreach (AccountDefinition account in AccountManager.Instance.SubAccounts.Where(a => !_physicalOnly || a.IsPhysicalAccount).OrderBy(a => a.Account, StringComparer.OrdinalIgnoreCase))
                {
                    Items.Add(account);
                }
            }
            EndUpdate();
            _initialising = false;

            if (selected != null && FindItem(selected) != null)
            {
                ShowAllocator(selected);
            }
            else
            {
                SetSelectionToDefault();
            }
        }

        /// <summary>
        /// Lists the physical (share-dealing) accounts only; any other account the order has is not valid.
        /// </summary>
        public void InitialisePhysical()
        {
            _physicalOnly = true;
            _showProfiles = false;
            Initialise();
        }

        /// <summary>
        /// Lists every account and profile, whatever its site type.
        /// </summary>
        public void InitialiseNonSiteType()
        {
            _physicalOnly = false;
            Initialise();
        }

        /// <summary>
        /// Adds an account the list doesn't hold, and selects it when asked to.
        /// </summary>
        public void AddAccount(AccountDefinition account, bool select)
        {
            // Accounts may arrive on a worker thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => AddAccount(account, select)));
                return;
            }

            object item = FindItem(account);
            if (item == null)
            {
                Items.Add(account);
                item = account;
            }
            if (select)
            {
                SelectedItem = item;
            }
        }

        public bool HasAccountNumber(string account)
        {
            return Items.OfType<AccountDefinition>().Any(a => string.Equals(a.Account, account, StringComparison.OrdinalIgnoreCase));
        }

        public bool HasProfile(string profile)
        {
            return Items.OfType<ProfileDefinition>().Any(p => string.Equals(p.Account, profile, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Selects the first account or profile of that name; with no match nothing is selected.
        /// </summary>
        public void SetSelection(string account)
        {
            SelectedItem = Items.OfType<IAllocationIdentifier>().FirstOrDefault(a => string.Equals(a.Account, account, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Selects the item for the allocator (an account or profile another panel chose, or the
        /// order's profile) when the list holds it, else the first of that name.
        /// </summary>
        public void SetSelection(string account, IAllocationIdentifier allocator)
        {
            object item = allocator == null ? null : FindItem(allocator);
            if (item != null) SelectedItem = item;
            else SetSelection(account);
        }

        /// <summary>
        /// Selects the default account, else the first account, else the first item.
        /// </summary>
        public void SetSelectionToDefault()
        {
            List<AccountDefinition> accounts = Items.OfType<AccountDefinition>().ToList();
            object item = accounts.FirstOrDefault(a => string.Equals(a.Account, _defaultAccountNumber, StringComparison.OrdinalIgnoreCase))
                          ?? accounts.FirstOrDefault()
                          ?? Items.Cast<object>().FirstOrDefault();
            if (item != null)
            {
                SelectedItem = item;
            }
        }

        /// <summary>
        /// The buddy (the selector's label) is shown and hidden with the selector.
        /// </summary>
        public void AddBuddyControl(Control buddy)
        {
            _buddyControls.Add(buddy);
            buddy.Visible = _visible;
        }

        #endregion

        #region Overrides

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_initialising) return;

            // The order takes the choice before anyone is told of it.
            if (_l2OrderFix != null && SelectedAllocator != null && !IsSame(_l2OrderFix.AccountProfile, SelectedAllocator))
            {
                _l2OrderFix.AccountProfile = SelectedAllocator;
            }
            UpdateBackColour();
            base.OnSelectedIndexChanged(e);
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            _visible = value;
            foreach (Control buddy in _buddyControls)
            {
                buddy.Visible = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _l2OrderFix != null)
            {
                _l2OrderFix.AccountProfileChanged -= OrderAccountProfileChanged;
                _l2OrderFix = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void OrderAccountProfileChanged(IAllocationIdentifier allocator)
        {
            // The order may change its account on another thread.
            if (InvokeRequired)
            {
                BeginInvoke(new SingleParamDelegate<IAllocationIdentifier>(OrderAccountProfileChanged), allocator);
                return;
            }
            if (allocator != null && !IsSame(allocator, SelectedAllocator))
            {
                ShowAllocator(allocator);
            }
        }

        /// <summary>
        /// Selects the item for the account or profile, adding it when the list doesn't hold it
        /// (a working order's account that isn't one of the user's, a quick profile).
        /// </summary>
        private void ShowAllocator(IAllocationIdentifier allocator)
        {
            object item = FindItem(allocator);
            if (item == null)
            {
                Items.Add(allocator);
                item = allocator;
            }
            SelectedItem = item;
        }

        private object FindItem(IAllocationIdentifier allocator)
        {
            return Items.OfType<IAllocationIdentifier>().FirstOrDefault(a => IsSame(a, allocator));
        }

        /// <summary>Both profiles or both accounts, of the same name.</summary>
        private static bool IsSame(IAllocationIdentifier a, IAllocationIdentifier b)
        {
            return a != null && b != null && (a is ProfileDefinition) == (b is ProfileDefinition)
                   && string.Equals(a.Account, b.Account, StringComparison.OrdinalIgnoreCase);
        }

        private void UpdateBackColour()
        {
            BackColor = IsValid ? _backColorWhenValid : L2ScreenColours.L2ErrorBackground;
        }

        #endregion
    }
}
