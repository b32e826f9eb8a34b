/*
 * Collects a name and a site type for a new profile, which the caller reads through ProfileName
 * and ProfileSiteType once the dialog closes with DialogResult.OK. The constructor translates the
 * captions, enables each site-type radio only when AccountManager reports sub-accounts of that
 * kind, and preselects CFD when it can, otherwise physical. OK stays disabled until the trimmed
 * name holds at least one character.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Profiles
{
    /// <summary>
    /// Asks for a profile's name and its site type (the kinds of account the user has). OK closes
    /// with DialogResult.OK once a name is typed; Cancel with DialogResult.Cancel.
    /// </summary>
    public class NameEntryForm : Form
    {
        private Translator _translator = Translator.Instance;
        private Label lblName;
        private TextBox textName;
        public Panel PanelnlRadioSiteType;
        private RadioButton radioCfd;
        private RadioButton radioPhysical;
        private GraphicsButton btnOK;
        private GraphicsButton btnCancel;

        public NameEntryForm()
        {
            InitializeComponent();
            Text = _translator.GetWord("PROFILE_NAME");
            lblName.Text = _translator.GetWord("PROFILE_NAME");
            radioCfd.Text = AccountSiteType.SiteTypeCfd;
            radioPhysical.Text = AccountSiteType.SiteTypePhysical;
            radioCfd.Enabled = AccountManager.Instance.HasCFDSubAccounts;
            radioPhysical.Enabled = AccountManager.Instance.HasPhysicalSubAccounts;
            // When neither kind of sub-account exists, both radios stay unchecked and disabled,
            // and ProfileSiteType then returns the CFD abbreviation because only a checked
            // physical radio selects the other.
            radioCfd.Checked = radioCfd.Enabled;
            radioPhysical.Checked = !radioCfd.Enabled && radioPhysical.Enabled;
            btnOK.Enabled = false;
        }

        public string ProfileName
        {
            // Trimmed, so a name of only spaces counts as empty and leaves OK disabled.
            get { return textName.Text.Trim(); }
        }

        /// <summary>The abbreviated site type chosen (AccountSiteType).</summary>
        public string ProfileSiteType
        {
            get { return radioPhysical.Checked ? AccountSiteType.SiteTypePhysicalAbr : AccountSiteType.SiteTypeCfdAbr; }
        }

        /// <summary>
        /// Re-evaluated on every keystroke, so deleting the last visible character disables OK
        /// again.
        /// </summary>
        private void textName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = ProfileName.Length > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.PanelnlRadioSiteType = new System.Windows.Forms.Panel();
            this.radioCfd = new System.Windows.Forms.RadioButton();
            this.radioPhysical = new System.Windows.Forms.RadioButton();
            this.btnOK = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.PanelnlRadioSiteType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(90, 12);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(170, 20);
            this.textName.TabIndex = 0;
            this.textName.TextChanged += new System.EventHandler(this.textName_TextChanged);
            // 
            // PanelnlRadioSiteType
            // 
            this.PanelnlRadioSiteType.Controls.Add(this.radioCfd);
            this.PanelnlRadioSiteType.Controls.Add(this.radioPhysical);
            this.PanelnlRadioSiteType.Location = new System.Drawing.Point(86, 38);
            this.PanelnlRadioSiteType.Name = "PanelnlRadioSiteType";
            this.PanelnlRadioSiteType.Size = new System.Drawing.Size(180, 24);
            // 
            // radioCfd
            // 
            this.radioCfd.Location = new System.Drawing.Point(4, 3);
            this.radioCfd.Size = new System.Drawing.Size(70, 18);
            this.radioCfd.Name = "radioCfd";
            this.radioCfd.TabIndex = 1;
            // 
            // radioPhysical
            // 
            this.radioPhysical.Location = new System.Drawing.Point(80, 3);
            this.radioPhysical.Size = new System.Drawing.Size(90, 18);
            this.radioPhysical.Name = "radioPhysical";
            this.radioPhysical.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnOK.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnOK.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.LabelColor = System.Drawing.Color.White;
            this.btnOK.LabelText = "OK";
            this.btnOK.Location = new System.Drawing.Point(134, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 18);
            this.btnOK.TabIndex = 3;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(200, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 18);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NameEntryForm
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 100);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.PanelnlRadioSiteType);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameEntryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.PanelnlRadioSiteType.ResumeLayout(false);
            this.PanelnlRadioSiteType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
