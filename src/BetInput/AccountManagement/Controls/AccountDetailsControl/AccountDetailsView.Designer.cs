namespace L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl
{
    partial class AccountDetailsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpAccountDetails;
        private System.Windows.Forms.ToolTip toolTipAccountName;
        private System.Windows.Forms.TableLayoutPanel tlpSiteIdAndAccountType;
        private System.Windows.Forms.Label labelSiteId;
        private System.Windows.Forms.Label labelAccountType;
        private System.Windows.Forms.Label labelSiteType;
        private System.Windows.Forms.Label labelAccountName;
        private System.Windows.Forms.Label labelAccountFundingRestrictions;
        private System.Windows.Forms.Label labelLabel;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpAccountDetails = new System.Windows.Forms.TableLayoutPanel();
            this.tlpSiteIdAndAccountType = new System.Windows.Forms.TableLayoutPanel();
            this.labelSiteType = new System.Windows.Forms.Label();
            this.labelSiteId = new System.Windows.Forms.Label();
            this.labelAccountType = new System.Windows.Forms.Label();
            this.labelAccountFundingRestrictions = new System.Windows.Forms.Label();
            this.labelAccountName = new System.Windows.Forms.Label();
            this.labelLabel = new System.Windows.Forms.Label();
            this.toolTipAccountName = new System.Windows.Forms.ToolTip(this.components);
            this.tlpAccountDetails.SuspendLayout();
            this.tlpSiteIdAndAccountType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpAccountDetails
            // 
            this.tlpAccountDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpAccountDetails.ColumnCount = 3;
            this.tlpAccountDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAccountDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAccountDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAccountDetails.Controls.Add(this.tlpSiteIdAndAccountType, 2, 0);
            this.tlpAccountDetails.Controls.Add(this.labelAccountName, 0, 0);
            this.tlpAccountDetails.Controls.Add(this.labelLabel, 1, 0);
            this.tlpAccountDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAccountDetails.Location = new System.Drawing.Point(0, 0);
            this.tlpAccountDetails.Name = "tlpAccountDetails";
            this.tlpAccountDetails.RowCount = 1;
            this.tlpAccountDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAccountDetails.Size = new System.Drawing.Size(355, 45);
            this.tlpAccountDetails.TabIndex = 134;
            // 
            // tlpSiteIdAndAccountType
            // 
            this.tlpSiteIdAndAccountType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpSiteIdAndAccountType.AutoSize = true;
            this.tlpSiteIdAndAccountType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSiteIdAndAccountType.ColumnCount = 2;
            this.tlpSiteIdAndAccountType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSiteIdAndAccountType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSiteIdAndAccountType.Controls.Add(this.labelSiteType, 0, 0);
            this.tlpSiteIdAndAccountType.Controls.Add(this.labelSiteId, 1, 0);
            this.tlpSiteIdAndAccountType.Controls.Add(this.labelAccountType, 1, 1);
            this.tlpSiteIdAndAccountType.Controls.Add(this.labelAccountFundingRestrictions, 0, 1);
            this.tlpSiteIdAndAccountType.Location = new System.Drawing.Point(218, 3);
            this.tlpSiteIdAndAccountType.Name = "tlpSiteIdAndAccountType";
            this.tlpSiteIdAndAccountType.RowCount = 2;
            this.tlpSiteIdAndAccountType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSiteIdAndAccountType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSiteIdAndAccountType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSiteIdAndAccountType.Size = new System.Drawing.Size(134, 39);
            this.tlpSiteIdAndAccountType.TabIndex = 135;
            // 
            // labelSiteType
            // 
            this.labelSiteType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSiteType.AutoSize = true;
            this.labelSiteType.BackColor = System.Drawing.Color.Transparent;
            this.labelSiteType.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSiteType.ForeColor = System.Drawing.Color.White;
            this.labelSiteType.Location = new System.Drawing.Point(1, 1);
            this.labelSiteType.Margin = new System.Windows.Forms.Padding(1);
            this.labelSiteType.Name = "labelSiteType";
            this.labelSiteType.Size = new System.Drawing.Size(66, 16);
            this.labelSiteType.TabIndex = 132;
            this.labelSiteType.Text = "siteType";
            this.labelSiteType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSiteId
            // 
            this.labelSiteId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSiteId.AutoSize = true;
            this.labelSiteId.BackColor = System.Drawing.Color.Transparent;
            this.labelSiteId.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSiteId.ForeColor = System.Drawing.Color.White;
            this.labelSiteId.Location = new System.Drawing.Point(69, 1);
            this.labelSiteId.Margin = new System.Windows.Forms.Padding(1);
            this.labelSiteId.Name = "labelSiteId";
            this.labelSiteId.Size = new System.Drawing.Size(47, 16);
            this.labelSiteId.TabIndex = 132;
            this.labelSiteId.Text = "siteId";
            this.labelSiteId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAccountType
            // 
            this.labelAccountType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAccountType.AutoSize = true;
            this.labelAccountType.BackColor = System.Drawing.Color.Transparent;
            this.labelAccountType.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAccountType.ForeColor = System.Drawing.Color.White;
            this.labelAccountType.Location = new System.Drawing.Point(69, 21);
            this.labelAccountType.Margin = new System.Windows.Forms.Padding(1);
            this.labelAccountType.Name = "labelAccountType";
            this.labelAccountType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelAccountType.Size = new System.Drawing.Size(64, 16);
            this.labelAccountType.TabIndex = 131;
            this.labelAccountType.Text = "accType";
            this.labelAccountType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelAccountFundingRestrictions
            // 
            this.labelAccountFundingRestrictions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAccountFundingRestrictions.AutoSize = true;
            this.labelAccountFundingRestrictions.BackColor = System.Drawing.Color.Transparent;
            this.labelAccountFundingRestrictions.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAccountFundingRestrictions.ForeColor = System.Drawing.Color.White;
            this.labelAccountFundingRestrictions.Location = new System.Drawing.Point(1, 21);
            this.labelAccountFundingRestrictions.Margin = new System.Windows.Forms.Padding(1);
            this.labelAccountFundingRestrictions.Name = "labelAccountFundingRestrictions";
            this.labelAccountFundingRestrictions.Size = new System.Drawing.Size(27, 16);
            this.labelAccountFundingRestrictions.TabIndex = 132;
            this.labelAccountFundingRestrictions.Text = "afr";
            this.labelAccountFundingRestrictions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAccountName
            // 
            this.labelAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.labelAccountName.AutoEllipsis = true;
            this.labelAccountName.BackColor = System.Drawing.Color.Transparent;
            this.labelAccountName.Font = new System.Drawing.Font("Arial", 5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAccountName.ForeColor = System.Drawing.Color.White;
            this.labelAccountName.Location = new System.Drawing.Point(3, 11);
            this.labelAccountName.Name = "labelAccountName";
            this.labelAccountName.Size = new System.Drawing.Size(109, 22);
            this.labelAccountName.TabIndex = 0;
            this.labelAccountName.Text = "accName";
            this.labelAccountName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLabel
            // 
            this.labelLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLabel.ForeColor = System.Drawing.Color.White;
            this.labelLabel.Location = new System.Drawing.Point(118, 0);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(94, 42);
            this.labelLabel.TabIndex = 136;
            this.labelLabel.Text = "Professional";
            this.labelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AccountDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tlpAccountDetails);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AccountDetailsView";
            this.Size = new System.Drawing.Size(355, 45);
            this.tlpAccountDetails.ResumeLayout(false);
            this.tlpAccountDetails.PerformLayout();
            this.tlpSiteIdAndAccountType.ResumeLayout(false);
            this.tlpSiteIdAndAccountType.PerformLayout();
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
