namespace L2.CommonControls.DealTicket
{
    partial class TieredMarginsGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BorderMargins = new L2.CommonControls.PanelWithBorder();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblHeadText = new System.Windows.Forms.Label();
            this.lblTierD = new System.Windows.Forms.Label();
            this.lblDepD = new System.Windows.Forms.Label();
            this.lblPosD = new System.Windows.Forms.Label();
            this.lblDepC = new System.Windows.Forms.Label();
            this.lblPosC = new System.Windows.Forms.Label();
            this.lblTierC = new System.Windows.Forms.Label();
            this.lblDepB = new System.Windows.Forms.Label();
            this.lblPosB = new System.Windows.Forms.Label();
            this.lblTierB = new System.Windows.Forms.Label();
            this.lblDepA = new System.Windows.Forms.Label();
            this.lblPosA = new System.Windows.Forms.Label();
            this.lblTierA = new System.Windows.Forms.Label();
            this.lblDepositFactor = new System.Windows.Forms.Label();
            this.lblHeadingPosition = new System.Windows.Forms.Label();
            this.lblHeadingTier = new System.Windows.Forms.Label();
            this.labelSizeType = new System.Windows.Forms.Label();
            this.BorderMargins.SuspendLayout();
            this.SuspendLayout();
            // 
            // BorderMargins
            // 
            this.BorderMargins.AutoSize = true;
            this.BorderMargins.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderMargins.BackColor = System.Drawing.Color.Black;
            this.BorderMargins.BorderColor = System.Drawing.Color.Orange;
            this.BorderMargins.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.BorderMargins.BorderThickness = ((uint)(3u));
            this.BorderMargins.Controls.Add(this.labelSizeType);
            this.BorderMargins.Controls.Add(this.txtInfo);
            this.BorderMargins.Controls.Add(this.lblHeadText);
            this.BorderMargins.Controls.Add(this.lblTierD);
            this.BorderMargins.Controls.Add(this.lblDepD);
            this.BorderMargins.Controls.Add(this.lblPosD);
            this.BorderMargins.Controls.Add(this.lblDepC);
            this.BorderMargins.Controls.Add(this.lblPosC);
            this.BorderMargins.Controls.Add(this.lblTierC);
            this.BorderMargins.Controls.Add(this.lblDepB);
            this.BorderMargins.Controls.Add(this.lblPosB);
            this.BorderMargins.Controls.Add(this.lblTierB);
            this.BorderMargins.Controls.Add(this.lblDepA);
            this.BorderMargins.Controls.Add(this.lblPosA);
            this.BorderMargins.Controls.Add(this.lblTierA);
            this.BorderMargins.Controls.Add(this.lblDepositFactor);
            this.BorderMargins.Controls.Add(this.lblHeadingPosition);
            this.BorderMargins.Controls.Add(this.lblHeadingTier);
            this.BorderMargins.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BorderMargins.ForeColor = System.Drawing.Color.White;
            this.BorderMargins.GradientBackground = false;
            this.BorderMargins.Location = new System.Drawing.Point(0, 0);
            this.BorderMargins.Margin = new System.Windows.Forms.Padding(0);
            this.BorderMargins.MinimumSize = new System.Drawing.Size(0, 139);
            this.BorderMargins.Name = "BorderMargins";
            this.BorderMargins.Size = new System.Drawing.Size(247, 183);
            this.BorderMargins.TabIndex = 98;
            this.BorderMargins.Paint += new System.Windows.Forms.PaintEventHandler(this.BorderMargins_Paint);
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.Black;
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtInfo.ForeColor = System.Drawing.Color.White;
            this.txtInfo.Location = new System.Drawing.Point(7, 135);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ShortcutsEnabled = false;
            this.txtInfo.Size = new System.Drawing.Size(233, 45);
            this.txtInfo.TabIndex = 16;
            this.txtInfo.TabStop = false;
            this.txtInfo.Text = "If your aggregate position is larger than Tier A, your margin requirement will no" +
                "t be reduced by non-guaranteed stops";
            // 
            // lblHeadText
            // 
            this.lblHeadText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadText.Location = new System.Drawing.Point(6, 6);
            this.lblHeadText.Name = "lblHeadText";
            this.lblHeadText.Size = new System.Drawing.Size(238, 31);
            this.lblHeadText.TabIndex = 15;
            this.lblHeadText.Text = "Your aggregate position in this market will be margined in the following tiers:";
            this.lblHeadText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTierD
            // 
            this.lblTierD.AutoSize = true;
            this.lblTierD.Location = new System.Drawing.Point(14, 115);
            this.lblTierD.Name = "lblTierD";
            this.lblTierD.Size = new System.Drawing.Size(14, 13);
            this.lblTierD.TabIndex = 14;
            this.lblTierD.Text = "D";
            this.lblTierD.Visible = false;
            // 
            // lblDepD
            // 
            this.lblDepD.Location = new System.Drawing.Point(190, 115);
            this.lblDepD.Name = "lblDepD";
            this.lblDepD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDepD.Size = new System.Drawing.Size(40, 13);
            this.lblDepD.TabIndex = 13;
            this.lblDepD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDepD.Visible = false;
            // 
            // lblPosD
            // 
            this.lblPosD.Location = new System.Drawing.Point(25, 115);
            this.lblPosD.Name = "lblPosD";
            this.lblPosD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPosD.Size = new System.Drawing.Size(170, 13);
            this.lblPosD.TabIndex = 12;
            this.lblPosD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPosD.Visible = false;
            // 
            // lblDepC
            // 
            this.lblDepC.Location = new System.Drawing.Point(190, 98);
            this.lblDepC.Name = "lblDepC";
            this.lblDepC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDepC.Size = new System.Drawing.Size(40, 13);
            this.lblDepC.TabIndex = 11;
            this.lblDepC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDepC.Visible = false;
            // 
            // lblPosC
            // 
            this.lblPosC.Location = new System.Drawing.Point(25, 98);
            this.lblPosC.Name = "lblPosC";
            this.lblPosC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPosC.Size = new System.Drawing.Size(170, 13);
            this.lblPosC.TabIndex = 10;
            this.lblPosC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPosC.Visible = false;
            // 
            // lblTierC
            // 
            this.lblTierC.AutoSize = true;
            this.lblTierC.Location = new System.Drawing.Point(14, 98);
            this.lblTierC.Name = "lblTierC";
            this.lblTierC.Size = new System.Drawing.Size(14, 13);
            this.lblTierC.TabIndex = 9;
            this.lblTierC.Text = "C";
            this.lblTierC.Visible = false;
            // 
            // lblDepB
            // 
            this.lblDepB.Location = new System.Drawing.Point(190, 82);
            this.lblDepB.Name = "lblDepB";
            this.lblDepB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDepB.Size = new System.Drawing.Size(40, 13);
            this.lblDepB.TabIndex = 8;
            this.lblDepB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDepB.Visible = false;
            // 
            // lblPosB
            // 
            this.lblPosB.Location = new System.Drawing.Point(25, 82);
            this.lblPosB.Name = "lblPosB";
            this.lblPosB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPosB.Size = new System.Drawing.Size(170, 13);
            this.lblPosB.TabIndex = 7;
            this.lblPosB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPosB.Visible = false;
            // 
            // lblTierB
            // 
            this.lblTierB.AutoSize = true;
            this.lblTierB.Location = new System.Drawing.Point(15, 82);
            this.lblTierB.Name = "lblTierB";
            this.lblTierB.Size = new System.Drawing.Size(13, 13);
            this.lblTierB.TabIndex = 6;
            this.lblTierB.Text = "B";
            this.lblTierB.Visible = false;
            // 
            // lblDepA
            // 
            this.lblDepA.Location = new System.Drawing.Point(190, 65);
            this.lblDepA.Name = "lblDepA";
            this.lblDepA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDepA.Size = new System.Drawing.Size(40, 13);
            this.lblDepA.TabIndex = 5;
            this.lblDepA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDepA.Visible = false;
            // 
            // lblPosA
            // 
            this.lblPosA.Location = new System.Drawing.Point(25, 65);
            this.lblPosA.Name = "lblPosA";
            this.lblPosA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPosA.Size = new System.Drawing.Size(170, 13);
            this.lblPosA.TabIndex = 4;
            this.lblPosA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPosA.Visible = false;
            // 
            // lblTierA
            // 
            this.lblTierA.AutoSize = true;
            this.lblTierA.Location = new System.Drawing.Point(14, 65);
            this.lblTierA.Name = "lblTierA";
            this.lblTierA.Size = new System.Drawing.Size(14, 13);
            this.lblTierA.TabIndex = 3;
            this.lblTierA.Text = "A";
            this.lblTierA.Visible = false;
            // 
            // lblDepositFactor
            // 
            this.lblDepositFactor.AutoSize = true;
            this.lblDepositFactor.Location = new System.Drawing.Point(190, 40);
            this.lblDepositFactor.Name = "lblDepositFactor";
            this.lblDepositFactor.Size = new System.Drawing.Size(39, 13);
            this.lblDepositFactor.TabIndex = 2;
            this.lblDepositFactor.Text = "Margin";
            // 
            // lblHeadingPosition
            // 
            this.lblHeadingPosition.AutoSize = true;
            this.lblHeadingPosition.Location = new System.Drawing.Point(45, 40);
            this.lblHeadingPosition.Name = "lblHeadingPosition";
            this.lblHeadingPosition.Size = new System.Drawing.Size(66, 13);
            this.lblHeadingPosition.TabIndex = 1;
            this.lblHeadingPosition.Text = "Position Size";
            // 
            // lblHeadingTier
            // 
            this.lblHeadingTier.AutoSize = true;
            this.lblHeadingTier.Location = new System.Drawing.Point(9, 40);
            this.lblHeadingTier.Name = "lblHeadingTier";
            this.lblHeadingTier.Size = new System.Drawing.Size(25, 13);
            this.lblHeadingTier.TabIndex = 0;
            this.lblHeadingTier.Text = "Tier";
            // 
            // labelSizeType
            // 
            this.labelSizeType.AutoSize = true;
            this.labelSizeType.Location = new System.Drawing.Point(111, 40);
            this.labelSizeType.Name = "labelSizeType";
            this.labelSizeType.Size = new System.Drawing.Size(47, 13);
            this.labelSizeType.TabIndex = 17;
            this.labelSizeType.Text = "(shares)";
            // 
            // TieredMarginsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.BorderMargins);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TieredMarginsGrid";
            this.Size = new System.Drawing.Size(247, 183);
            this.BorderMargins.ResumeLayout(false);
            this.BorderMargins.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public PanelWithBorder BorderMargins;
        public System.Windows.Forms.Label lblDepC;
        public System.Windows.Forms.Label lblPosC;
        public System.Windows.Forms.Label lblTierC;
        public System.Windows.Forms.Label lblDepB;
        public System.Windows.Forms.Label lblPosB;
        public System.Windows.Forms.Label lblTierB;
        public System.Windows.Forms.Label lblDepA;
        public System.Windows.Forms.Label lblPosA;
        public System.Windows.Forms.Label lblTierA;
        public System.Windows.Forms.Label lblDepositFactor;
        public System.Windows.Forms.Label lblHeadingPosition;
        public System.Windows.Forms.Label lblHeadingTier;
        public System.Windows.Forms.Label lblTierD;
        public System.Windows.Forms.Label lblDepD;
        public System.Windows.Forms.Label lblPosD;
        private System.Windows.Forms.Label lblHeadText;
        private System.Windows.Forms.TextBox txtInfo;
        public System.Windows.Forms.Label labelSizeType;
    }
}
