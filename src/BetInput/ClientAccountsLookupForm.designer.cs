namespace L2.CommonControls.BetInput
{
    partial class ClientAccountsLookupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientAccountsLookupForm));
            this.accountInfoPanel = new L2.CommonControls.BetInput.AccountManagement.Panels.AccountInfo.NewAccountInfoPanel();
            this.powerOfAttorneyPanel = new L2.CommonControls.BetInput.AccountManagement.Panels.PowerOfAttorney.NewPowerOfAttorneyPanel();
            this.SuspendLayout();
            // 
            // accountInfoPanel
            // 
            this.accountInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.accountInfoPanel.BackColor = System.Drawing.Color.Black;
            this.accountInfoPanel.Location = new System.Drawing.Point(9, 9);
            this.accountInfoPanel.Margin = new System.Windows.Forms.Padding(0);
            this.accountInfoPanel.Name = "accountInfoPanel";
            this.accountInfoPanel.PositionsMode = false;
            this.accountInfoPanel.Size = new System.Drawing.Size(476, 40);
            this.accountInfoPanel.TabIndex = 0;
            // 
            // powerOfAttorneyPanel
            // 
            this.powerOfAttorneyPanel.AccountIdentifier = null;
            this.powerOfAttorneyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.powerOfAttorneyPanel.BackColor = System.Drawing.Color.Black;
            this.powerOfAttorneyPanel.Location = new System.Drawing.Point(9, 49);
            this.powerOfAttorneyPanel.Margin = new System.Windows.Forms.Padding(0);
            this.powerOfAttorneyPanel.Name = "powerOfAttorneyPanel";
            this.powerOfAttorneyPanel.PositionsMode = false;
            this.powerOfAttorneyPanel.Size = new System.Drawing.Size(476, 40);
            this.powerOfAttorneyPanel.TabIndex = 1;
            // 
            // ClientAccountsLookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(494, 96);
            this.Controls.Add(this.powerOfAttorneyPanel);
            this.Controls.Add(this.accountInfoPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ClientAccountsLookupForm";
            this.Text = "Client and Account Lookup";
            this.ResumeLayout(false);

        }

        #endregion

        private AccountManagement.Panels.AccountInfo.NewAccountInfoPanel accountInfoPanel;
        private AccountManagement.Panels.PowerOfAttorney.NewPowerOfAttorneyPanel powerOfAttorneyPanel;
    }
}
