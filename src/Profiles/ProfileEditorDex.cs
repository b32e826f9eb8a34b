/*
 * Edits one profile's allocations, meaning which accounts of its site type share a deal and the
 * quantity on each. The edits go to a working copy, so the stored profile changes only on save.
 * Setting Profile builds that copy and fills the grid and the account selector. Add, Remove and
 * quantity edits change the copy, mark it dirty and redraw. ShowValidity recomputes RHSValid after
 * each change and enables Save only when the copy is both dirty and valid. StoreProfile copies the
 * working profile again under the stored profile's Account and hands it to ProfileManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Profiles
{
    /// <summary>
    /// Edits a profile's allocations: the accounts of the profile's site type that it splits a
    /// deal across and the quantity on each. Edits are made on a copy; StoreProfile stores it
    /// through ProfileManager. RHSValid tells whether the allocations are complete and valid.
    /// </summary>
    public class ProfileEditorDex : UserControl
    {
        private const string ColumnAccount = "Account";
        private const string ColumnQuantity = "Quantity";

        private readonly Translator _translator;
        private ProfileDefinition _profile;
        /// <summary>
        /// Row i of the grid stands for _working.Allocations[i], because ShowAllocations adds rows
        /// in list order. Remove and the cell handler rely on that index match.
        /// </summary>
        private ProfileDefinition _working;
        private bool _dirty;
        /// <summary>
        /// True while ShowAllocations refills the grid, so that CellValueChanged does not treat the
        /// rows it writes as user edits.
        /// </summary>
        private bool _loading;

        private TopSection sectionEditor;
        private Label lblSiteType;
        private DataGridView gridAllocations;
        private ComboBox comboAccounts;
        private GraphicsButton btnAdd;
        private GraphicsButton btnRemove;
        private GraphicsButton btnSave;
        private Label lblValidity;

        public ProfileEditorDex(Translator translator)
        {
            _translator = translator;
            InitializeComponent();
            btnAdd.LabelText = _translator.GetWord("PROFILE_ADD_ACCOUNT");
            btnRemove.LabelText = _translator.GetWord("PROFILE_REMOVE_ACCOUNT");
            btnSave.LabelText = _translator.GetWord("PROFILE_SAVE");
            gridAllocations.Columns[ColumnAccount].HeaderText = _translator.GetWord("PROFILE_ACCOUNT");
            gridAllocations.Columns[ColumnQuantity].HeaderText = _translator.GetWord("PROFILE_QUANTITY");
            // Starts the control empty: no title, no rows, an empty selector, Add and Save
            // disabled.
            Profile = null;
        }

        /// <summary>The stored profile being edited; setting it shows a fresh copy, not dirty.</summary>
        public ProfileDefinition Profile
        {
            get { return _profile; }
            set
            {
                _profile = value;
                // Edits are made on a new ProfileDefinition built from value, and _profile is kept
                // as the stored state.
                _working = value == null ? null : new ProfileDefinition(value);
                _dirty = false;
                sectionEditor.Title = value == null ? string.Empty : value.Account;
                ShowAllocations();
                ReloadAccountSelector();
            }
        }

        /// <summary>The editor holds changes that are not stored.</summary>
        public bool Dirty
        {
            get { return _dirty; }
            // Setting it refreshes the validity label and the Save button, so every edit path goes
            // through here.
            set { _dirty = value; ShowValidity(); }
        }

        /// <summary>
        /// The allocations are complete and valid: at least one account; each account one of the
        /// user's accounts of the profile's site type, and only once; each quantity above zero.
        /// </summary>
        public bool RHSValid
        {
            get
            {
                // For example, [A:5, A:3] fails because Distinct gives 1 account for 2
                // allocations. [A:0] fails on the quantity, and an account not among the current
                // sub-accounts of the site type fails too.
                if (_working == null || _working.Allocations.Count == 0) return false;
                List<string> accounts = AccountsOfSiteType().Select(a => a.Account).ToList();
                return _working.Allocations.All(a => a.Quantity > 0 && accounts.Contains(a.Account))
                    && _working.Allocations.Select(a => a.Account).Distinct().Count() == _working.Allocations.Count;
            }
        }

        /// <summary>Stores the edited profile through ProfileManager and writes the profiles.</summary>
        public void StoreProfile()
        {
            if (_working == null) return;

            // The Account comes from _profile, which the Profile setter always sets together with
            // _working. Afterwards _profile becomes the stored copy while _working stays the
            // object being edited.
            var stored = new ProfileDefinition(_working) { Account = _profile.Account };
            ProfileManager.Instance.AddProfile(stored);
            ProfileManager.Instance.WriteProfiles();
            _profile = stored;
            Dirty = false;
        }

        /// <summary>Shows the profile's site type again, or none without a profile.</summary>
        public void ResetProfileSiteType()
        {
            // Changes only the label text, not _working.SiteType, which the account filter uses.
            SetSiteType(_profile == null ? string.Empty : _profile.SiteTypeFullText);
            ReloadAccountSelector();
        }

        public void SetSiteType(string siteTypeFullText)
        {
            lblSiteType.Text = siteTypeFullText;
        }

        /// <summary>Offers the user's accounts of the profile's site type that it does not hold yet.</summary>
        public void ReloadAccountSelector()
        {
            comboAccounts.Items.Clear();
            if (_working != null)
            {
                foreach (AccountDefinition account in AccountsOfSiteType())
                {
                    // Accounts the profile already holds are left out, so Add cannot create a
                    // duplicate through the selector.
                    if (!_working.Allocations.Any(a => a.Account == account.Account))
                        comboAccounts.Items.Add(account.Account);
                }
            }
            if (comboAccounts.Items.Count > 0) comboAccounts.SelectedIndex = 0;
            // With no account left to offer, Add is disabled rather than leaving an empty
            // selection.
            btnAdd.Enabled = comboAccounts.Items.Count > 0;
            ShowValidity();
        }

        private IEnumerable<AccountDefinition> AccountsOfSiteType()
        {
            // Yields nothing without a working profile. The query is deferred, so each enumeration
            // reads the current SubAccounts.
            return AccountManager.Instance.SubAccounts.Where(a => _working != null && a.SiteType == _working.SiteType);
        }

        private void ShowAllocations()
        {
            _loading = true;
            gridAllocations.Rows.Clear();
            if (_working != null)
            {
                foreach (ProfileAllocation allocation in _working.Allocations)
                    gridAllocations.Rows.Add(allocation.Account, allocation.Quantity.ToString(CultureInfo.InvariantCulture));
            }
            _loading = false;
            ShowValidity();
        }

        private void ShowValidity()
        {
            bool valid = RHSValid;
            // Without a profile the text is empty, although the colour is still set for an invalid
            // state.
            lblValidity.Text = _working == null ? string.Empty : _translator.GetWord(valid ? "PROFILE_VALID" : "PROFILE_INVALID");
            lblValidity.ForeColor = valid ? System.Drawing.Color.LimeGreen : System.Drawing.Color.Red;
            btnSave.Enabled = _dirty && valid;
            btnRemove.Enabled = gridAllocations.CurrentRow != null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string account = comboAccounts.SelectedItem as string;
            if (_working == null || account == null) return;

            // A new allocation starts at quantity 0, which makes the profile invalid and keeps
            // Save disabled until a positive quantity is typed.
            _working.Allocations.Add(new ProfileAllocation(account, 0));
            Dirty = true;
            ShowAllocations();
            // Reloading after the grid drops the added account from the selector.
            ReloadAccountSelector();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (_working == null || gridAllocations.CurrentRow == null) return;

            // Removes by grid row index, relying on the row-to-allocation match kept by
            // ShowAllocations.
            _working.Allocations.RemoveAt(gridAllocations.CurrentRow.Index);
            Dirty = true;
            ShowAllocations();
            ReloadAccountSelector();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checks validity again, so a click on an invalid profile stores nothing.
            if (RHSValid) StoreProfile();
        }

        /// <summary>A quantity that is not a number counts as zero, which is invalid.</summary>
        private void gridAllocations_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips edits during loading and row indexes outside the allocation list, such as -1.
            if (_loading || _working == null || e.RowIndex < 0 || e.RowIndex >= _working.Allocations.Count) return;

            decimal quantity;
            object value = gridAllocations.Rows[e.RowIndex].Cells[ColumnQuantity].Value;
            // Parsed with the invariant culture: "12.5" gives 12.5, "1,000" gives 1000, and an
            // empty cell or "abc" gives 0.
            if (!decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out quantity))
                quantity = 0;
            _working.Allocations[e.RowIndex].Quantity = quantity;
            // The profile is marked dirty even when the value equals the old one, which enables
            // Save once the allocations are valid.
            Dirty = true;
        }

        #region Component Designer generated code

        /// <summary>
        /// The Account column is read-only and the user cannot add or delete rows, so quantity
        /// cells are the only grid edits that reach CellValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionEditor = new L2.CommonControls.Profiles.TopSection();
            this.lblSiteType = new System.Windows.Forms.Label();
            this.gridAllocations = new System.Windows.Forms.DataGridView();
            this.comboAccounts = new System.Windows.Forms.ComboBox();
            this.btnAdd = new L2.CommonControls.GraphicsButton();
            this.btnRemove = new L2.CommonControls.GraphicsButton();
            this.btnSave = new L2.CommonControls.GraphicsButton();
            this.lblValidity = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridAllocations)).BeginInit();
            this.sectionEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // sectionEditor
            // 
            this.sectionEditor.BackColor = System.Drawing.Color.Black;
            this.sectionEditor.Controls.Add(this.lblSiteType);
            this.sectionEditor.Controls.Add(this.gridAllocations);
            this.sectionEditor.Controls.Add(this.comboAccounts);
            this.sectionEditor.Controls.Add(this.btnAdd);
            this.sectionEditor.Controls.Add(this.btnRemove);
            this.sectionEditor.Controls.Add(this.btnSave);
            this.sectionEditor.Controls.Add(this.lblValidity);
            this.sectionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sectionEditor.ForeColor = System.Drawing.Color.Silver;
            this.sectionEditor.GradBackground = false;
            this.sectionEditor.HelpButtonVisible = false;
            this.sectionEditor.Name = "sectionEditor";
            this.sectionEditor.Size = new System.Drawing.Size(573, 462);
            // 
            // lblSiteType
            // 
            this.lblSiteType.AutoSize = true;
            this.lblSiteType.BackColor = System.Drawing.Color.Transparent;
            this.lblSiteType.ForeColor = System.Drawing.Color.Yellow;
            this.lblSiteType.Location = new System.Drawing.Point(8, 30);
            this.lblSiteType.Name = "lblSiteType";
            // 
            // gridAllocations
            // 
            this.gridAllocations.AllowUserToAddRows = false;
            this.gridAllocations.AllowUserToDeleteRows = false;
            this.gridAllocations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAllocations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAllocations.BackgroundColor = System.Drawing.Color.Black;
            this.gridAllocations.Columns.Add(ColumnAccount, ColumnAccount);
            this.gridAllocations.Columns.Add(ColumnQuantity, ColumnQuantity);
            this.gridAllocations.Columns[ColumnAccount].ReadOnly = true;
            this.gridAllocations.Location = new System.Drawing.Point(8, 50);
            this.gridAllocations.MultiSelect = false;
            this.gridAllocations.Name = "gridAllocations";
            this.gridAllocations.RowHeadersVisible = false;
            this.gridAllocations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridAllocations.Size = new System.Drawing.Size(555, 340);
            this.gridAllocations.TabIndex = 0;
            this.gridAllocations.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAllocations_CellValueChanged);
            // 
            // comboAccounts
            // 
            this.comboAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAccounts.Location = new System.Drawing.Point(8, 398);
            this.comboAccounts.Name = "comboAccounts";
            this.comboAccounts.Size = new System.Drawing.Size(120, 21);
            this.comboAccounts.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnAdd.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnAdd.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnAdd.LabelColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(134, 399);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 20);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonRedUp_down;
            this.btnRemove.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonRedUp_lit;
            this.btnRemove.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonRedUp_Unlit;
            this.btnRemove.LabelColor = System.Drawing.Color.White;
            this.btnRemove.Location = new System.Drawing.Point(230, 399);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(90, 20);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnSave.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnSave.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnSave.LabelColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(473, 428);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 20);
            this.btnSave.TabIndex = 4;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblValidity
            // 
            this.lblValidity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblValidity.AutoSize = true;
            this.lblValidity.BackColor = System.Drawing.Color.Transparent;
            this.lblValidity.Location = new System.Drawing.Point(8, 431);
            this.lblValidity.Name = "lblValidity";
            // 
            // ProfileEditorDex
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.sectionEditor);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ProfileEditorDex";
            this.Size = new System.Drawing.Size(573, 462);
            ((System.ComponentModel.ISupportInitialize)(this.gridAllocations)).EndInit();
            this.sectionEditor.ResumeLayout(false);
            this.sectionEditor.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
