using L2.CommonControls.Portfolio.Controls;

namespace L2.CommonControls.Portfolio.Controls
{
	partial class EditBookCostCtl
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
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWithBorderDetails = new PanelWithBorder();
            this.lblStockDescription = new System.Windows.Forms.Label();
            this.lblAccountId = new System.Windows.Forms.Label();
            this.lblCurrentBookCostValue = new System.Windows.Forms.Label();
            this.lblCurrentBookCost = new System.Windows.Forms.Label();
            this.numBookCost = new L2.CommonControls.PriceSelector(false);
            this.lblNewBookCost = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.portfolioUpdateStatus = new L2.CommonControls.Portfolio.PortfolioUpdateStatus();
            this.btnProceed = new GraphicsButton();
            this.btnCancel = new GraphicsButton();
            this.flowLayoutPanel.SuspendLayout();
            this.panelWithBorderDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBookCost)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Controls.Add(this.panelWithBorderDetails);
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(302, 103);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // panelWithBorderDetails
            // 
            this.panelWithBorderDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelWithBorderDetails.BackColor = System.Drawing.Color.Black;
            this.panelWithBorderDetails.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorderDetails.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.panelWithBorderDetails.BorderThickness = ((uint)(1u));
            this.panelWithBorderDetails.Controls.Add(this.lblStockDescription);
            this.panelWithBorderDetails.Controls.Add(this.lblAccountId);
            this.panelWithBorderDetails.Controls.Add(this.lblCurrentBookCostValue);
            this.panelWithBorderDetails.Controls.Add(this.lblCurrentBookCost);
            this.panelWithBorderDetails.Controls.Add(this.numBookCost);
            this.panelWithBorderDetails.Controls.Add(this.lblNewBookCost);
            this.panelWithBorderDetails.GradientBackground = true;
            this.panelWithBorderDetails.Location = new System.Drawing.Point(0, 0);
            this.panelWithBorderDetails.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorderDetails.MinimumSize = new System.Drawing.Size(200, 75);
            this.panelWithBorderDetails.Name = "panelWithBorderDetails";
            this.panelWithBorderDetails.Size = new System.Drawing.Size(302, 103);
            this.panelWithBorderDetails.TabIndex = 1;
            // 
            // lblStockDescription
            // 
            this.lblStockDescription.AutoSize = true;
            this.lblStockDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblStockDescription.ForeColor = System.Drawing.Color.Yellow;
            this.lblStockDescription.Location = new System.Drawing.Point(27, 20);
            this.lblStockDescription.Name = "lblStockDescription";
            this.lblStockDescription.Size = new System.Drawing.Size(41, 13);
            this.lblStockDescription.TabIndex = 5;
            this.lblStockDescription.Text = "Stock: ";
            // 
            // lblAccountId
            // 
            this.lblAccountId.AutoSize = true;
            this.lblAccountId.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountId.ForeColor = System.Drawing.Color.Yellow;
            this.lblAccountId.Location = new System.Drawing.Point(15, 7);
            this.lblAccountId.Name = "lblAccountId";
            this.lblAccountId.Size = new System.Drawing.Size(53, 13);
            this.lblAccountId.TabIndex = 4;
            this.lblAccountId.Text = "Account: ";
            // 
            // lblCurrentBookCostValue
            // 
            this.lblCurrentBookCostValue.AutoSize = true;
            this.lblCurrentBookCostValue.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentBookCostValue.ForeColor = System.Drawing.Color.White;
            this.lblCurrentBookCostValue.Location = new System.Drawing.Point(117, 51);
            this.lblCurrentBookCostValue.Name = "lblCurrentBookCostValue";
            this.lblCurrentBookCostValue.Size = new System.Drawing.Size(0, 13);
            this.lblCurrentBookCostValue.TabIndex = 3;
            // 
            // lblCurrentBookCost
            // 
            this.lblCurrentBookCost.AutoSize = true;
            this.lblCurrentBookCost.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentBookCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentBookCost.Location = new System.Drawing.Point(15, 51);
            this.lblCurrentBookCost.Name = "lblCurrentBookCost";
            this.lblCurrentBookCost.Size = new System.Drawing.Size(96, 13);
            this.lblCurrentBookCost.TabIndex = 2;
            this.lblCurrentBookCost.Text = "Current Book Cost:";
            // 
            // numBookCost
            // 
            this.numBookCost.AlignSpinStep = false;
            this.numBookCost.AllowBackgroundSetting = false;
            this.numBookCost.AlwaysValid = false;
            this.numBookCost.BackColor = System.Drawing.Color.LightCoral;
            this.numBookCost.DecimalPlaces = 2;
            this.numBookCost.DoNotScaleOTC = false;
            this.numBookCost.EmptyIsError = true;
            this.numBookCost.IfDisabledDisplayDefaultValue = false;
            this.numBookCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBookCost.IsLimitHighInvalid = false;
            this.numBookCost.LimitHigh = 1.6777216E+07;
            this.numBookCost.LimitLow = 0;
            this.numBookCost.Location = new System.Drawing.Point(117, 71);
            this.numBookCost.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numBookCost.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.numBookCost.Name = "numBookCost";
            this.numBookCost.SelectContentOnFocus = false;
            this.numBookCost.Size = new System.Drawing.Size(65, 20);
            this.numBookCost.TabIndex = 1;
            this.numBookCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numBookCost.TickSizeCheck = false;
            this.numBookCost.ValidOverride = false;
            this.numBookCost.Value = 0D;
            this.numBookCost.ZeroIsError = false;
            this.numBookCost.BackColorWhenValid = System.Drawing.Color.White;
            this.numBookCost.ValueChanged += new System.EventHandler(this.NumBookCostValueChanged);
            this.numBookCost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NumBookCostKeyUp);
            // 
            // lblNewBookCost
            // 
            this.lblNewBookCost.AutoSize = true;
            this.lblNewBookCost.BackColor = System.Drawing.Color.Transparent;
            this.lblNewBookCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewBookCost.Location = new System.Drawing.Point(27, 73);
            this.lblNewBookCost.Name = "lblNewBookCost";
            this.lblNewBookCost.Size = new System.Drawing.Size(81, 13);
            this.lblNewBookCost.TabIndex = 0;
            this.lblNewBookCost.Text = "New Book Cost";
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelButtons.Controls.Add(this.portfolioUpdateStatus);
            this.panelButtons.Controls.Add(this.btnProceed);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Location = new System.Drawing.Point(0, 104);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(302, 25);
            this.panelButtons.TabIndex = 4;
            // 
            // portfolioUpdateStatus
            // 
            this.portfolioUpdateStatus.BackColor = System.Drawing.Color.Transparent;
            this.portfolioUpdateStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.portfolioUpdateStatus.Location = new System.Drawing.Point(30, 2);
            this.portfolioUpdateStatus.Name = "portfolioUpdateStatus";
            this.portfolioUpdateStatus.Size = new System.Drawing.Size(110, 21);
            this.portfolioUpdateStatus.TabIndex = 6;
            this.portfolioUpdateStatus.TimeoutPeriod = 5000;
            this.portfolioUpdateStatus.TimerEnabled = false;
            // 
            // btnProceed
            // 
            this.btnProceed.AllowKeyboard = true;
            this.btnProceed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnProceed.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnProceed.Disabled = null;
            this.btnProceed.DrawDropDownArrow = false;
            this.btnProceed.DrawFocusRectangle = false;
            this.btnProceed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnProceed.Icon = null;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.LabelText = "Proceed";
            this.btnProceed.Location = new System.Drawing.Point(242, 4);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnProceed.Size = new System.Drawing.Size(57, 18);
            this.btnProceed.TabIndex = 8;
            this.btnProceed.Click += new System.EventHandler(this.BtnProceedClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Disabled = null;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(181, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.Size = new System.Drawing.Size(57, 18);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // EditBookCostCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.panelButtons);
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EditBookCostCtl";
            this.Size = new System.Drawing.Size(302, 134);
            this.Load += new System.EventHandler(this.HostControlLoad);
            this.flowLayoutPanel.ResumeLayout(false);
            this.panelWithBorderDetails.ResumeLayout(false);
            this.panelWithBorderDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBookCost)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private PanelWithBorder panelWithBorderDetails;

        private System.Windows.Forms.Panel panelButtons;
		private PriceSelector numBookCost;
		private System.Windows.Forms.Label lblNewBookCost;
		private GraphicsButton btnProceed;
		private GraphicsButton btnCancel;
		private System.Windows.Forms.Label lblCurrentBookCostValue;
		private System.Windows.Forms.Label lblCurrentBookCost;
		private System.Windows.Forms.Label lblStockDescription;
		private System.Windows.Forms.Label lblAccountId;
		private PortfolioUpdateStatus portfolioUpdateStatus;
	}
}
