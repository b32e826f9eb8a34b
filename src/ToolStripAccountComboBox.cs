/*
 * A tool strip combo box that lists approved profiles and sub-accounts from the profile and
 * account managers, and checks what the user types or picks against that list. Initialise rebuilds
 * the shared _myList, binds it as the data source and chooses a default item. It runs at
 * construction, on each account manager update and when ShowAccounts or ShowProfiles changes, and
 * is posted to the parent's thread when that is needed. Text and selection changes both run
 * CheckValid, which sets IsValid, recolours the background and raises ValidationChanged. When
 * there is no entry assembly, as in the designer, most of this work is skipped.
 */
using System;
using System.ComponentModel;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business;
using L2.Business.AccountManagement;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using L2.GeneralFunctionLibrary.Delegates;
using L2.CommonControls.AccountControls;
using System.Reflection;

namespace L2.CommonControls
{
    /// <summary>
    /// Account combo box with validation 
    /// </summary>
    public class ToolStripAccountComboBox : ToolStripComboBox, IValidatable
    {
        /// <summary>
        /// Used only by SetbackgroundColour, so that two colour updates do not interleave; list
        /// access is locked on _myList instead.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Colour to show for errors
        /// </summary>
        private Color _errorColour = L2ScreenColours.L2ErrorBackground;

        /// <summary>
        /// By default only accounts are listed; profiles appear only after ShowProfiles is set,
        /// which rebuilds the list.
        /// </summary>
        private bool _showAccounts = true;
        private bool _showProfiles = false;
        private bool _onlySelectSubAccounts = false;

        /// <summary>
        /// Changed only through the IsValid setter, so ValidityChanged is raised only when the
        /// value actually flips.
        /// </summary>
        private bool _isValid = false;

        /// <summary>
        /// Chosen by SetDefaultSelection and applied by SetSelectionToDefault, which matches by
        /// reference, so it must be an element of the current _myList; null means no default is
        /// applied.
        /// </summary>
        private IComboBoxItem _defaultSelection = null;

        /// <summary>
        /// Updated when the selected index changes; nothing else in this class reads it.
        /// </summary>
        private string _lastText = string.Empty;

        /// <summary>
        /// Given to the inner ComboBox at construction; Initialise later replaces it with a fresh
        /// context on each rebuild.
        /// </summary>
        private BindingContext _bindingContext = new BindingContext();
        /// <summary>
        /// Stays null when there is no entry assembly; the methods here that use it return early in
        /// that case.
        /// </summary>
        internal readonly AccountManager Man = null;
        /// <summary>
        /// This notifies the parent when the validity has changed
        /// </summary>
        public event SingleParamDelegate<bool> ValidityChanged;

        /// <summary>
        /// The list bound as the inner ComboBox's DataSource, and also the lock object for every
        /// read and rebuild of the items. List.Sort orders it by the items' own comparison.
        /// </summary>
        private List<IComboBoxItem> _myList = new List<IComboBoxItem>();
        /// <summary>
        /// The background colour captured at construction; it is restored while the list is dropped
        /// down or the entry is valid.
        /// </summary>
        private Color _savedColor;

        public ToolStripAccountComboBox()
        {
            // Ordering comes from sorting _myList, and the Sorted property below ignores writes,
            // so the control itself never sorts the bound list.
            base.Sorted = false;

            DropDownWidth = 170;
            this.ComboBox.BindingContext = _bindingContext;

            // Captured before any validation can switch the background to the error colour.
            _savedColor = this.BackColor;

            // Without an entry assembly, construction stops here: Man stays null and no event
            // handlers are attached.
            if (Assembly.GetEntryAssembly() == null) return;

            Man = AccountManager.Instance;
            // This subscription is removed again in Dispose.
            Man.UpdateEvent += Man_UpdateEvent;
            // Runs before the TextChanged and SelectedIndexChanged handlers are attached, so the
            // first build and its default selection do not go through CheckValid.
            Initialise();

            AutoCompleteMode = AutoCompleteMode.Suggest;


            this.TextChanged += AccountComboBox_TextChanged;
            this.SelectedIndexChanged += ToolStripAccountComboBox_SelectedIndexChanged;

            this.DropDown += AccountComboBox_DropDown;
            this.DropDownClosed += AccountComboBox_DropDownClosed;
        }

        private bool _disposed = false;
        /// <summary>
        /// _disposed makes the unsubscription happen once even if Dispose runs again; SetSelection
        /// also checks it and does nothing after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (Man != null)
                {
                    Man.UpdateEvent -= Man_UpdateEvent;
                }
            }
            base.Dispose(disposing);
        }

        public void Initialise()
        {
            if (this.DesignMode) return;    // don't do anything if in the designer
            if (Assembly.GetEntryAssembly() == null) return;

            _defaultSelection = null;
            lock (_myList)
            {
                try
                {
                    // Detached so that clearing and rebinding the data source does not run
                    // CheckValid part-way through the rebuild; it is attached again after the new
                    // binding is in place.
                    this.SelectedIndexChanged -= ToolStripAccountComboBox_SelectedIndexChanged;
                    // The control is unbound before _myList is cleared, so it is never bound to a
                    // list that is being changed.
                    this.ComboBox.DataSource = null;
                    _myList.Clear();


                    // Profiles are added first, and only those whose Verify status is Approved.
                    if (ShowProfiles)
                    {
                        var profMan = ProfileManager.Instance;
                        foreach (ProfileDefinition pd in profMan.Profiles)
                        {
                            if (pd.Verify == ProfileDefinition.ProfileStatus.Approved)
                            {
                                _myList.Add(new ProfileComboBoxItem(pd));
                            }                                
                        }
                    }

                    if (ShowAccounts)
                    {
                        // A null SubAccounts list adds no accounts rather than throwing.
                        var lstSubAccouns = Man.SubAccounts;
						if (lstSubAccouns != null)
						{
			                foreach (AccountDefinition acc in lstSubAccouns)
			                {
			                    _myList.Add(new AccountComboBoxItem(acc, Man.IGUser));
			                }
			            }
					}

					
                    // The list is sorted first, so for IGUser the default is the first master
                    // account in sorted order.
                    _myList.Sort();
                    SetDefaultSelection();

                    // _myList is the same instance on every rebuild; a new BindingContext gives
                    // the rebound list a fresh CurrencyManager instead of one cached for that
                    // instance.
                    this.ComboBox.BindingContext = new BindingContext();  //Clearing down the BindingContext

                    this.ComboBox.DataSource = _myList;
                    this.ComboBox.DisplayMember = "DisplayName";
					this.ComboBox.ValueMember = "DisplayName";

                    this.SelectedIndexChanged += ToolStripAccountComboBox_SelectedIndexChanged;
                    // Enabled when the user is IGUser or when there is a choice to make. For
                    // example, a non-IGUser user with a single sub-account and no profiles gets a
                    // disabled box.
                    this.Enabled = Man.IGUser || _myList.Count > 1;
                }
                catch (Exception exc)
                {
                    // Build errors are logged and swallowed, so the box may be left with a partial
                    // or empty list.
                    Logger.Log(LogLevel.Error, "Account combo Initialse Error", exc);
                }
            }
            // Called outside the lock; SetSelectionToDefault takes the same lock itself.
            SetSelectionToDefault();
        }

        public void AddAccount(AccountDefinition account)
        {
            if (Assembly.GetEntryAssembly() == null) return;

            // Called from another thread, the method posts itself to the parent's thread and
            // returns at once.
            if (Parent.InvokeRequired)
            {
                Parent.BeginInvoke(new SingleParamDelegate<AccountDefinition>(AddAccount), account);
            }
            else
            {
                // Adds nothing when accounts are hidden or the account number is already listed
                // (compared ignoring case).
                if (ShowAccounts && !HasAccountNumber(account.Account))
                {
                    lock (_myList)
                    {
                        this.SelectedIndexChanged -= ToolStripAccountComboBox_SelectedIndexChanged;
                        // The current item is saved because setting DataSource to null clears the
                        // selection; it is restored by reference after the rebind.
                        object previousItem = this.SelectedItem;
                        ComboBox.DataSource = null;
                        _myList.Add(new AccountComboBoxItem(account, Man.IGUser));
                        _myList.Sort();
                        ComboBox.DataSource = _myList;
                        ComboBox.DisplayMember = "DisplayName";
                        if (previousItem != null)
                        {
                            this.SelectedItem = previousItem;
                        }
                        this.SelectedIndexChanged += ToolStripAccountComboBox_SelectedIndexChanged;

                        // The default is recomputed for the new list but not applied, so the
                        // restored selection stays.
                        SetDefaultSelection();
                    }
                }
            }
        }
        /// <summary>
        /// For IGUser the default is the first MasterAccountDefinition in list order, and the
        /// method returns at once. If there is none, both candidates stay null and the default
        /// becomes null. For other users the default is the profile whose RawDisplayName sorts
        /// lowest ignoring case, or the lowest account when there are no profiles. For example,
        /// profiles "beta" and "Alpha" give "Alpha".
        /// </summary>
        private void SetDefaultSelection()
        {
            if (Assembly.GetEntryAssembly() == null) return;

            IComboBoxItem firstProfile = null;
            IComboBoxItem firstAccount = null;
          
            lock (_myList)
            {
                foreach (IComboBoxItem icboi in _myList)
                {
                    if (Man.IGUser)
                    {
                        // if there is a master ID use that as the default
                        if (icboi.objectItem is MasterAccountDefinition)
                        {
                            _defaultSelection = icboi;
                            return;
                        }
                    }
                    else // not an LORROTEC user
                    {
                        if (icboi.objectItem is ProfileDefinition)
                        {
                            if (firstProfile == null || string.Compare(icboi.RawDisplayName, firstProfile.RawDisplayName, true) < 0)
                            {
                                firstProfile = icboi;
                            }
                        }
                        else // account
                        {
							if (firstAccount == null || string.Compare(icboi.RawDisplayName, firstAccount.RawDisplayName, true) < 0)
                            {
                                firstAccount = icboi;
                            }
                        }
                    }
                }
                _defaultSelection = firstProfile ?? firstAccount;
            }
        }

        /// <summary>
        /// An entry is valid at once when an account or profile is selected and its text equals the
        /// box text ignoring case. Otherwise text in account ID format is looked up. It is valid
        /// when an account is matched, or when the user is IGUser and OnlySelectSubAccounts is
        /// false, even if the number is not listed. Other text must match an item's key or display
        /// text. Empty text is invalid.
        /// </summary>
        private void CheckValid()
        {
            if (Assembly.GetEntryAssembly() == null) return;

            if ((SelectedAccount != null || SelectedProfile != null)
                && string.Compare(this.SelectedItem.ToString(), this.Text, true) == 0)
            {
                IsValid = true;
            }
            else if (!string.IsNullOrEmpty(this.Text))
            {
                // you can either do an exact lookup for the number, or take the snippet
                bool useNumber = AccountDefinition.IsAccountIDValid(this.Text);

                if (useNumber)
                {
                    SetSelection(this.Text);
                    
                    // SetSelection clears SelectedItem when the number is not listed. An IGUser
                    // can therefore enter an unlisted number and still be valid; RequestedAccount
                    // then reports that text.
                    this.IsValid = (Man.IGUser && _onlySelectSubAccounts == false) || SelectedAccount != null;
                }
                else if (HasSelection(this.Text))
                {
                    SetSelection(this.Text);
                    this.IsValid = (SelectedAccount != null || SelectedProfile != null);
                }
                else
                {
                    IsValid = false;
                }
            }
            else
            {
                IsValid = false;
            }
            // The colour update and ValidationChanged run on every call, even when IsValid did not
            // change; ValidityChanged fires only on a change.
            SetbackgroundColour();
            FireValidationChanged();
        }


		/// <summary>
		/// returns if we have an account number in our list
		/// </summary>
		/// <param name="strAccount"></param>
		/// <returns></returns>
		public bool HasAccountNumber(string strAccount)
		{
			// Only account items are checked; a profile whose name equals strAccount does not
			// count.
			lock (_myList)
			{
				foreach (IComboBoxItem icboi in _myList)
				{
					AccountComboBoxItem acbi = icboi as AccountComboBoxItem;
					if( acbi != null )
					{
						if (string.Compare(acbi.Account, strAccount, true) == 0)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

        public bool HasAccountOrProfile(string entry)
        {
            // Account items are matched on Account and profile items on Profile, both ignoring
            // case; items of any other type are skipped.
            lock (_myList)
            {
                foreach (IComboBoxItem obj in _myList)
                {
                    AccountComboBoxItem acbi = obj as AccountComboBoxItem;
                    if (acbi != null)
                    {
                        if (string.Compare(acbi.Account, entry, true) == 0)
                            return true;
                    }
                    else
                    {
                        ProfileComboBoxItem pcbi = obj as ProfileComboBoxItem;
                        if (pcbi != null)
                        {
                            if (string.Compare(pcbi.Profile, entry, true) == 0)
                                return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// checks if a profile is in the list
        /// </summary>
        /// <param name="strProfile"></param>
        /// <returns></returns>
        public bool HasProfile(string strProfile)
        {
            lock (_myList)
            {
                foreach (IComboBoxItem icboi in _myList)
                {
                    ProfileComboBoxItem pcbi = icboi as ProfileComboBoxItem;
                    if (pcbi != null)
                    {
                        if (string.Compare(pcbi.Profile, strProfile, true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The first item, in sorted order, whose Key or ToString equals strSearch ignoring case is
        /// selected and marked valid. With no match the selection is cleared and IsValid is left
        /// unchanged. Setting SelectedItem can raise SelectedIndexChanged, which runs CheckValid
        /// again inside this call.
        /// </summary>
        public void SetSelection(string strSearch)
        {
            if (_disposed) return;

            try
            {
                lock (_myList)
                {
                    foreach (IComboBoxItem icboi in _myList)
                    {
                        if (icboi != null && icboi.objectItem != null &&
                            (string.Compare(icboi.Key, strSearch, true) == 0 ||
                            string.Compare(icboi.ToString(), strSearch, true) == 0))
                        {
                            this.SelectedItem = icboi;
                            IsValid = true;
                            SetbackgroundColour();
                            return;
                        }
                    }
                }
                SelectedItem = null;
            }
            catch (Exception exc)
            {
                Logger.Log(LogLevel.Error, "SetSelection error", exc);
            }
        }

        public void ClearSelection()
        {
            // When the selection handler is attached, this leads to CheckValid through
            // SelectedIndexChanged.
            this.SelectedIndex = -1;
        }

		/// <summary>
		/// set if we have this account in our list
		/// </summary>
		/// <param name="strSearch"></param>
		/// <returns></returns>
        public bool HasSelection(string strSearch)
        {
            // Uses the same matching as SetSelection but changes nothing. A null strSearch throws
            // at ToUpper, and that exception is logged and false is returned.
            try
            {
                strSearch = strSearch.ToUpper();
                lock (_myList)
                {
                    foreach (IComboBoxItem icboi in _myList)
                    {
                        if (icboi != null && icboi.objectItem != null &&
                            (string.Compare(icboi.Key, strSearch, true) == 0 ||
                            string.Compare(icboi.ToString(), strSearch, true) == 0))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(LogLevel.Error, "HasSelection error", exc);
            }
            return false;
        }

        /// <summary>
        /// Try and select the default account (this should be the filter page account)
        /// </summary>
        public void SetSelectionToDefault()
        {
            try
            {
                // The match is by reference to the chosen default; if the default is null, nothing
                // is selected and the current selection stays.
                lock (_myList)
                {
                    foreach (IComboBoxItem icboi in _myList)
                    {
                        if (icboi == _defaultSelection)
                        {
                            SelectedItem = icboi;
                            IsValid = true;
                            SetbackgroundColour();
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(LogLevel.Error, "SetSelectionToMaster error", exc);
            }
        }

        /// <summary>
        /// The update argument is ignored, so the property setters pass null to force a rebuild.
        /// With no parent, Initialise runs on the calling thread.
        /// </summary>
        private void Man_UpdateEvent(IUpdate param)
        {
            if (Parent != null && Parent.InvokeRequired)
            {
                Parent.BeginInvoke(new MethodInvoker(Initialise));
            }
            else
            {
                Initialise();
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            private set
            {
                if (value != _isValid)
                {
                    _isValid = value;
                    // Invalidate requests a repaint so the new state is drawn.
                    this.Invalidate();

                    // Fire Event
                    if (ValidityChanged != null)
                    {
                        ValidityChanged(_isValid);
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new bool Sorted
        {
            get
            {
                return base.Sorted;
            }
            // Writes are ignored, so the data-bound list cannot be switched to control-side
            // sorting; the property is also hidden from the designer.
            set
            {
                // don't allow sorted to be set to true
            }
        }

        /// <summary>
        /// Set this flag if you only want to select sub accounts.
        /// </summary>
        public bool OnlySelectSubAccounts
        {
            get
            {
                return _onlySelectSubAccounts;
            }
            // Read only by CheckValid when typed text is in account ID format; changing it does
            // not re-run validation.
            set
            {
                _onlySelectSubAccounts = value;
            }
        }

        public bool ShowAccounts
        {
            get
            {
                return _showAccounts;
            }
            set
            {
                // Only a real change triggers a full rebuild of the list.
                if (_showAccounts != value)
                {
                    _showAccounts = value;
                    Man_UpdateEvent(null);
                }
            }
        }

        public bool ShowProfiles
        {
            get
            {
                return _showProfiles;
            }
            set
            {
                if (_showProfiles != value)
                {
                    _showProfiles = value;
                    Man_UpdateEvent(null);
                }
            }
        }

        /// <summary>
        /// A pick from the drop-down updates Text, so CheckValid sees the item and the text agree
        /// and marks the entry valid.
        /// </summary>
        private void ToolStripAccountComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            //if we select from the drop down, we want the filed to become valid
            if (_lastText != this.Text)
            {
                _lastText = this.Text;
            }
            CheckValid();
        }

        private void AccountComboBox_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so validity and colour follow each keystroke.
            CheckValid();
        }

        private void AccountComboBox_DropDownClosed(object sender, EventArgs e)
        {
            SetbackgroundColour();
        }

        /// <summary>
        /// While the list is open the normal colour is shown; SetbackgroundColour on close applies
        /// the error colour again if the entry is invalid.
        /// </summary>
        private void AccountComboBox_DropDown(object sender, EventArgs e)
        {
            // we changed color in the test changed.
            // when we lose focus, we want the backcolour to look like an ordinary account box.
            this.BackColor = _savedColor;
        }

        private void SetbackgroundColour()
        {
            // DroppedDown is read before taking the lock; while the list is open the saved colour
            // always wins, whatever the validity.
            bool isDroppedDown = DroppedDown;
            lock (_lock)
            {
                // the background colour has flashes when we select items from the drop down box
                // the solution is to colour the backcolour when we drop down, and reset the
                // colour when we close.
                if (isDroppedDown)
                {
                    if (this.BackColor != _savedColor)
                    {
                        this.BackColor = _savedColor;
                    }
                }
                else
                {
                    if (IsValid)
                    {
                        if (this.BackColor != _savedColor)
                        {
                            this.BackColor = _savedColor;
                        }
                    }
                    else
                    {
                        // BackColor is compared first so it is assigned only when the colour
                        // actually changes.
                        if (this.BackColor != _errorColour)
                        {
                            this.BackColor = _errorColour;
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IAllocationIdentifier SelectedAllocator
        {
            // Returns the selected account first, then the selected profile, then an unlisted
            // requested account. In that last case a new AccountDefinition is built from the text
            // and used to try a selection, and the new object is returned, not a list item.
            get
            {
                if (SelectedAccount != null)
                {
                    return SelectedAccount;
                }
                else if (SelectedProfile != null)
                {
                    return SelectedProfile;
                }
                else if (RequestedAccount != null)
                {
                    Business.AccountDefinition ad = new AccountDefinition(RequestedAccount);
                    SetSelection(ad.Account);
                    return ad;
                }
                return null;
            }
        }
        /// <summary>
        /// this is if we don't have an account in our list, but we being passed an ID
        /// </summary>
        public string RequestedAccount
        {
            get
            {
                // Non-null whenever the entry is valid and no profile is selected, including when
                // a listed account is selected; the text is returned upper-cased.
                if (SelectedProfile == null && IsValid)
                {
                    return Text.ToUpper();
                }
                return null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AccountDefinition SelectedAccount
        {
            get
            {
                if (SelectedItem != null 
                    && SelectedItem is IComboBoxItem)
                {
                    // The as cast yields null when the selected item wraps a profile.
                    return (SelectedItem as IComboBoxItem).objectItem as AccountDefinition;
                }
                return null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ProfileDefinition SelectedProfile
        {
            get
            {
                if (SelectedItem != null
                    && SelectedItem is IComboBoxItem)
                {
                    return (SelectedItem as IComboBoxItem).objectItem as ProfileDefinition;
                }
                return null;
            }
        }

        /// <summary>
        /// Count of elements in Items, needed for users of combobox (e.g. users who can't see owner users)
        /// </summary>
        public int Count
        {
            get
            {
                // Reads the base collection, because the Items property below hides it and returns
                // null.
                return base.Items.Count;
            }
        }
        #region IValidatable Members

        // Event handler to notify user of a change in validation status
        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;
        // Event firing method
        protected void FireValidationChanged()
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot make it null.
            TwoParamsDelegate<IValidatable, bool> handlers = ValidationChanged;

            if (handlers != null)
            {
                handlers(this, IsValid);
            }
        }
        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ComboBox.ObjectCollection Items
        {
            // Reads through this type give null and writes are discarded; items come only from the
            // _myList binding.
            get
            {
                return null;
            }
            set
            {
            }
        }

    }
}
