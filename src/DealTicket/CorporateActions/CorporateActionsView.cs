/*
 * A modal picker for a corporate action type on a given account. Once Account is set and the form
 * has loaded, a CorporateActionsModel built from a CorporateActionsProvider for that account feeds
 * the binding source that fills the drop-down list. OK copies the binding source's current item
 * into CurrentCorporateAction, while Cancel leaves it untouched.
 */
using System;
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket.CorporateActions
{
    using L2.Business.AccountManagement.Accounts;

    public class CorporateActionsView : Form, ICorporateActionsView
    {
        private CorporateAction _currentCorporateAction;

        private string _account;

        private GraphicsButton btnOk;
        private GraphicsButton btnCancel;
        private Label lblTitle;
        private ComboBox corporateActionsComboBox;
        private BindingSource corporateActionsModelBindingSource;
        private System.ComponentModel.IContainer components = null;

        public CorporateActionsView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            BindCorporateActions();

            base.OnLoad(e);
        }

        private void BindCorporateActions()
        {
            // With no account the provider is never built, and the combo box stays bound to
            // whatever the binding source already holds.
            if (string.IsNullOrEmpty(Account)) return;

            corporateActionsModelBindingSource.DataSource = new CorporateActionsModel(new CorporateActionsProvider(Account, new AccountDetailsService()));
        }

        public CorporateAction CurrentCorporateAction
        {
            get { return _currentCorporateAction; }
            set { _currentCorporateAction = value; }
        }

        public string Account
        {
            get { return _account; }
            set
            {
                _account = value;

                // Before the handle exists, OnLoad does the binding instead, so the model is built
                // once whether Account is set before or after showing.
                if (IsHandleCreated) BindCorporateActions();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            // btnOk has DialogResult None in the designer, so this handler sets the result itself;
            // Current follows the combo box selection through the shared binding source.
            CurrentCorporateAction = (CorporateAction)corporateActionsModelBindingSource.Current;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorporateActionsView));
            this.btnOk = new GraphicsButton();
            this.btnCancel = new GraphicsButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.corporateActionsComboBox = new System.Windows.Forms.ComboBox();
            this.corporateActionsModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.corporateActionsModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.AllowKeyboard = true;
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Depressed = ((System.Drawing.Image)(resources.GetObject("btnOk.Depressed")));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Disabled = null;
            this.btnOk.DrawDropDownArrow = false;
            this.btnOk.DrawFocusRectangle = false;
            this.btnOk.Highlit = ((System.Drawing.Image)(resources.GetObject("btnOk.Highlit")));
            this.btnOk.Icon = null;
            this.btnOk.LabelColor = System.Drawing.Color.White;
            this.btnOk.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.LabelText = "OK";
            this.btnOk.Location = new System.Drawing.Point(68, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Normal = ((System.Drawing.Image)(resources.GetObject("btnOk.Normal")));
            this.btnOk.Size = new System.Drawing.Size(77, 22);
            this.btnOk.TabIndex = 3;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Depressed = ((System.Drawing.Image)(resources.GetObject("btnCancel.Depressed")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Disabled = null;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Highlit = ((System.Drawing.Image)(resources.GetObject("btnCancel.Highlit")));
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(151, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = ((System.Drawing.Image)(resources.GetObject("btnCancel.Normal")));
            this.btnCancel.Size = new System.Drawing.Size(77, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(113, 13);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Corporate Action Type";
            // 
            // corporateActionsComboBox
            // 
            this.corporateActionsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.corporateActionsComboBox.DataSource = this.corporateActionsModelBindingSource;
            this.corporateActionsComboBox.DisplayMember = "DisplayName";
            this.corporateActionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.corporateActionsComboBox.FormattingEnabled = true;
            this.corporateActionsComboBox.Location = new System.Drawing.Point(12, 36);
            this.corporateActionsComboBox.Name = "corporateActionsComboBox";
            this.corporateActionsComboBox.Size = new System.Drawing.Size(263, 21);
            this.corporateActionsComboBox.TabIndex = 6;
            // 
            // corporateActionsModelBindingSource
            // 
            this.corporateActionsModelBindingSource.DataSource = typeof(CorporateActionsModel);
            // 
            // CorporateActionsView
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(287, 114);
            this.Controls.Add(this.corporateActionsComboBox);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "CorporateActionsView";
            this.Text = "Corporate Action Type";
            ((System.ComponentModel.ISupportInitialize)(this.corporateActionsModelBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
