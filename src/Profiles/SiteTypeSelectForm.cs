using System;
using System.Linq;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;

namespace L2.CommonControls.Profiles
{
    /// <summary>
    /// Asks which kind of account (site type) a new quick profile splits a deal across; only the
    /// kinds the user has accounts of can be chosen. OK closes with DialogResult.OK, Cancel with
    /// DialogResult.Cancel.
    /// </summary>
    public class SiteTypeSelectForm : Form
    {
        private RadioButton radioCfd;
        private RadioButton radioPhysical;
        private RadioButton radioBetting;
        private GraphicsButton btnOK;
        private GraphicsButton btnCancel;

        public SiteTypeSelectForm()
        {
            InitializeComponent();
            radioCfd.Text = AccountSiteType.SiteTypeCfd;
            radioPhysical.Text = AccountSiteType.SiteTypePhysical;
            radioBetting.Text = AccountSiteType.SiteTypeBetting;
            radioCfd.Enabled = HasAccounts(AccountSiteType.SiteTypeCfdAbr);
            radioPhysical.Enabled = HasAccounts(AccountSiteType.SiteTypePhysicalAbr);
            radioBetting.Enabled = HasAccounts(AccountSiteType.SiteTypeBettingAbr);
            RadioButton first = new[] { radioCfd, radioPhysical, radioBetting }.FirstOrDefault(r => r.Enabled);
            if (first != null) first.Checked = true;
            btnOK.Enabled = first != null;
        }

        /// <summary>The abbreviated site type chosen (AccountSiteType).</summary>
        public string ProfileSiteType
        {
            get
            {
                return radioPhysical.Checked ? AccountSiteType.SiteTypePhysicalAbr
                    : radioBetting.Checked ? AccountSiteType.SiteTypeBettingAbr
                    : AccountSiteType.SiteTypeCfdAbr;
            }
        }

        private static bool HasAccounts(string siteType)
        {
            return AccountManager.Instance.SubAccounts.Any(a => a.SiteType == siteType);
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
            this.radioCfd = new System.Windows.Forms.RadioButton();
            this.radioPhysical = new System.Windows.Forms.RadioButton();
            this.radioBetting = new System.Windows.Forms.RadioButton();
            this.btnOK = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.SuspendLayout();
            // 
            // radioCfd
            // 
            this.radioCfd.Location = new System.Drawing.Point(12, 12);
            this.radioCfd.Name = "radioCfd";
            this.radioCfd.Size = new System.Drawing.Size(70, 18);
            this.radioCfd.TabIndex = 0;
            // 
            // radioPhysical
            // 
            this.radioPhysical.Location = new System.Drawing.Point(86, 12);
            this.radioPhysical.Name = "radioPhysical";
            this.radioPhysical.Size = new System.Drawing.Size(80, 18);
            this.radioPhysical.TabIndex = 1;
            // 
            // radioBetting
            // 
            this.radioBetting.Location = new System.Drawing.Point(170, 12);
            this.radioBetting.Name = "radioBetting";
            this.radioBetting.Size = new System.Drawing.Size(110, 18);
            this.radioBetting.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnOK.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnOK.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.LabelColor = System.Drawing.Color.White;
            this.btnOK.LabelText = "OK";
            this.btnOK.Location = new System.Drawing.Point(154, 44);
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
            this.btnCancel.Location = new System.Drawing.Point(220, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 18);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SiteTypeSelectForm
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 72);
            this.Controls.Add(this.radioCfd);
            this.Controls.Add(this.radioPhysical);
            this.Controls.Add(this.radioBetting);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SiteTypeSelectForm";
            this.ShowInTaskbar = false;
            this.Text = "Quick Profile";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
