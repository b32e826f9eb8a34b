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
    /// Splits a deal across the user's accounts of the profile's site type: one quantity for each
    /// account, starting from the profile's allocations. OK writes the accounts with a quantity
    /// into Profile and closes with DialogResult.OK; Cancel closes with DialogResult.Cancel and
    /// leaves Profile as it was.
    /// </summary>
    public class QuickProfileForm : Form
    {
        private const string ColumnAccount = "Account";
        private const string ColumnQuantity = "Quantity";

        private readonly Translator _translator = Translator.Instance;
        private readonly ProfileDefinition _profile;
        private readonly decimal _fractionalSize;
        private readonly bool _checkFractionalSize;

        private Label lblSiteType;
        private Label lblOrderSize;
        private DataGridView gridAllocations;
        private Label lblTotal;
        private GraphicsButton btnOK;
        private GraphicsButton btnCancel;

        public QuickProfileForm(ProfileDefinition profile, int quantity, double fractionalSize)
            : this(profile, quantity, fractionalSize, true)
        {
        }

        /// <param name="quantity">The order's size, shown beside the total allocated.</param>
        /// <param name="fractionalSize">The smallest part of a unit that can be dealt.</param>
        /// <param name="checkFractionalSize">Each quantity must be a whole number of fractionalSize.</param>
        public QuickProfileForm(ProfileDefinition profile, int quantity, double fractionalSize, bool checkFractionalSize)
        {
            _profile = profile;
            _fractionalSize = Convert.ToDecimal(fractionalSize);
            _checkFractionalSize = checkFractionalSize;
            InitializeComponent();

            Text = profile.Account;
            lblSiteType.Text = profile.SiteTypeFullText;
            lblOrderSize.Text = string.Format("{0}: {1}", _translator.GetWord("PROFILE_QUANTITY"), quantity);
            gridAllocations.Columns[ColumnAccount].HeaderText = _translator.GetWord("PROFILE_ACCOUNT");
            gridAllocations.Columns[ColumnQuantity].HeaderText = _translator.GetWord("PROFILE_QUANTITY");
            foreach (AccountDefinition account in AccountManager.Instance.SubAccounts.Where(a => a.SiteType == profile.SiteType))
            {
                ProfileAllocation allocation = profile.Allocations.FirstOrDefault(a => a.Account == account.Account);
                gridAllocations.Rows.Add(account.Account, (allocation == null ? 0m : allocation.Quantity).ToString(CultureInfo.InvariantCulture));
            }
            ShowTotal();
        }

        /// <summary>The profile edited; OK replaces its allocations.</summary>
        public ProfileDefinition Profile
        {
            get { return _profile; }
        }

        /// <summary>The allocations typed, or null when a quantity is not valid.</summary>
        private List<ProfileAllocation> TypedAllocations()
        {
            var allocations = new List<ProfileAllocation>();
            foreach (DataGridViewRow row in gridAllocations.Rows)
            {
                decimal quantity;
                if (!decimal.TryParse(Convert.ToString(row.Cells[ColumnQuantity].Value, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out quantity)
                    || quantity < 0 || (_checkFractionalSize && _fractionalSize > 0 && quantity % _fractionalSize != 0))
                    return null;
                if (quantity > 0) allocations.Add(new ProfileAllocation((string)row.Cells[ColumnAccount].Value, quantity));
            }
            return allocations;
        }

        /// <summary>OK is offered once every quantity is valid and at least one is above zero.</summary>
        private void ShowTotal()
        {
            List<ProfileAllocation> allocations = TypedAllocations();
            btnOK.Enabled = allocations != null && allocations.Count > 0;
            lblTotal.Text = allocations == null ? _translator.GetWord("PROFILE_QUICK_INVALID")
                : string.Format("= {0}", allocations.Sum(a => a.Quantity).ToString(CultureInfo.InvariantCulture));
            lblTotal.ForeColor = allocations == null ? System.Drawing.Color.Red : System.Drawing.Color.White;
        }

        private void gridAllocations_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            ShowTotal();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<ProfileAllocation> allocations = TypedAllocations();
            if (allocations == null || allocations.Count == 0) return;

            _profile.Allocations = allocations;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSiteType = new System.Windows.Forms.Label();
            this.lblOrderSize = new System.Windows.Forms.Label();
            this.gridAllocations = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnOK = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridAllocations)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSiteType
            // 
            this.lblSiteType.AutoSize = true;
            this.lblSiteType.ForeColor = System.Drawing.Color.Yellow;
            this.lblSiteType.Location = new System.Drawing.Point(12, 10);
            this.lblSiteType.Name = "lblSiteType";
            // 
            // lblOrderSize
            // 
            this.lblOrderSize.AutoSize = true;
            this.lblOrderSize.Location = new System.Drawing.Point(140, 10);
            this.lblOrderSize.Name = "lblOrderSize";
            // 
            // gridAllocations
            // 
            this.gridAllocations.AllowUserToAddRows = false;
            this.gridAllocations.AllowUserToDeleteRows = false;
            this.gridAllocations.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAllocations.BackgroundColor = System.Drawing.Color.Black;
            this.gridAllocations.Columns.Add(ColumnAccount, ColumnAccount);
            this.gridAllocations.Columns.Add(ColumnQuantity, ColumnQuantity);
            this.gridAllocations.Columns[ColumnAccount].ReadOnly = true;
            this.gridAllocations.Location = new System.Drawing.Point(12, 30);
            this.gridAllocations.MultiSelect = false;
            this.gridAllocations.Name = "gridAllocations";
            this.gridAllocations.RowHeadersVisible = false;
            this.gridAllocations.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridAllocations.Size = new System.Drawing.Size(250, 150);
            this.gridAllocations.TabIndex = 0;
            this.gridAllocations.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAllocations_CellValueChanged);
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 186);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(250, 28);
            // 
            // btnOK
            // 
            this.btnOK.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnOK.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnOK.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnOK.LabelColor = System.Drawing.Color.White;
            this.btnOK.LabelText = "OK";
            this.btnOK.Location = new System.Drawing.Point(136, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 18);
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(202, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 18);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // QuickProfileForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(274, 248);
            this.Controls.Add(this.lblSiteType);
            this.Controls.Add(this.lblOrderSize);
            this.Controls.Add(this.gridAllocations);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickProfileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.gridAllocations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
