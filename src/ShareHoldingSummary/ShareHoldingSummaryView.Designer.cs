namespace L2.CommonControls.ShareHoldingSummary
{
    partial class ShareHoldingSummaryView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelAveragePriceData = new System.Windows.Forms.Label();
            this.labelAveragePrice = new System.Windows.Forms.Label();
            this.labelProfitLossData = new System.Windows.Forms.Label();
            this.labelProfitLoss = new System.Windows.Forms.Label();
            this.labelQuantityData = new System.Windows.Forms.Label();
            this.labelMarketValueData = new System.Windows.Forms.Label();
            this.labelPurchaseCostData = new System.Windows.Forms.Label();
            this.labelMarketValue = new System.Windows.Forms.Label();
            this.labelPurchaseCost = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();
            this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMaster = new System.Windows.Forms.TableLayoutPanel();
            this.labelProfileMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanelRight.SuspendLayout();
            this.tableLayoutPanelLeft.SuspendLayout();
            this.tableLayoutPanelMaster.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelAveragePriceData
            // 
            this.labelAveragePriceData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAveragePriceData.AutoSize = true;
            this.labelAveragePriceData.BackColor = System.Drawing.Color.Transparent;
            this.labelAveragePriceData.Font = new System.Drawing.Font("Arial", 8.25F);
            this.labelAveragePriceData.ForeColor = System.Drawing.Color.White;
            this.labelAveragePriceData.Location = new System.Drawing.Point(91, 23);
            this.labelAveragePriceData.Name = "labelAveragePriceData";
            this.labelAveragePriceData.Size = new System.Drawing.Size(1, 14);
            this.labelAveragePriceData.TabIndex = 23;
            this.labelAveragePriceData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelAveragePrice
            // 
            this.labelAveragePrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAveragePrice.AutoSize = true;
            this.labelAveragePrice.BackColor = System.Drawing.Color.Transparent;
            this.labelAveragePrice.Font = new System.Drawing.Font("Arial", 8.25F);
            this.labelAveragePrice.ForeColor = System.Drawing.Color.Silver;
            this.labelAveragePrice.Location = new System.Drawing.Point(3, 23);
            this.labelAveragePrice.Margin = new System.Windows.Forms.Padding(3);
            this.labelAveragePrice.Name = "labelAveragePrice";
            this.labelAveragePrice.Size = new System.Drawing.Size(82, 14);
            this.labelAveragePrice.TabIndex = 22;
            this.labelAveragePrice.Text = "Average Price :";
            this.labelAveragePrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelProfitLossData
            // 
            this.labelProfitLossData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProfitLossData.AutoSize = true;
            this.labelProfitLossData.BackColor = System.Drawing.Color.Transparent;
            this.labelProfitLossData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProfitLossData.ForeColor = System.Drawing.Color.White;
            this.labelProfitLossData.Location = new System.Drawing.Point(93, 43);
            this.labelProfitLossData.Name = "labelProfitLossData";
            this.labelProfitLossData.Size = new System.Drawing.Size(1, 14);
            this.labelProfitLossData.TabIndex = 21;
            this.labelProfitLossData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelProfitLoss
            // 
            this.labelProfitLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProfitLoss.AutoSize = true;
            this.labelProfitLoss.BackColor = System.Drawing.Color.Transparent;
            this.labelProfitLoss.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProfitLoss.ForeColor = System.Drawing.Color.Silver;
            this.labelProfitLoss.Location = new System.Drawing.Point(3, 43);
            this.labelProfitLoss.Margin = new System.Windows.Forms.Padding(3);
            this.labelProfitLoss.Name = "labelProfitLoss";
            this.labelProfitLoss.Size = new System.Drawing.Size(84, 14);
            this.labelProfitLoss.TabIndex = 20;
            this.labelProfitLoss.Text = "Profit/Loss :";
            this.labelProfitLoss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelQuantityData
            // 
            this.labelQuantityData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQuantityData.AutoSize = true;
            this.labelQuantityData.BackColor = System.Drawing.Color.Transparent;
            this.labelQuantityData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuantityData.ForeColor = System.Drawing.Color.White;
            this.labelQuantityData.Location = new System.Drawing.Point(91, 3);
            this.labelQuantityData.Name = "labelQuantityData";
            this.labelQuantityData.Size = new System.Drawing.Size(1, 14);
            this.labelQuantityData.TabIndex = 19;
            this.labelQuantityData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMarketValueData
            // 
            this.labelMarketValueData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMarketValueData.AutoSize = true;
            this.labelMarketValueData.BackColor = System.Drawing.Color.Transparent;
            this.labelMarketValueData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMarketValueData.ForeColor = System.Drawing.Color.White;
            this.labelMarketValueData.Location = new System.Drawing.Point(93, 3);
            this.labelMarketValueData.Name = "labelMarketValueData";
            this.labelMarketValueData.Size = new System.Drawing.Size(1, 14);
            this.labelMarketValueData.TabIndex = 18;
            this.labelMarketValueData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPurchaseCostData
            // 
            this.labelPurchaseCostData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPurchaseCostData.AutoSize = true;
            this.labelPurchaseCostData.BackColor = System.Drawing.Color.Transparent;
            this.labelPurchaseCostData.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPurchaseCostData.ForeColor = System.Drawing.Color.White;
            this.labelPurchaseCostData.Location = new System.Drawing.Point(93, 23);
            this.labelPurchaseCostData.Name = "labelPurchaseCostData";
            this.labelPurchaseCostData.Size = new System.Drawing.Size(1, 14);
            this.labelPurchaseCostData.TabIndex = 17;
            this.labelPurchaseCostData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMarketValue
            // 
            this.labelMarketValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMarketValue.AutoSize = true;
            this.labelMarketValue.BackColor = System.Drawing.Color.Transparent;
            this.labelMarketValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMarketValue.ForeColor = System.Drawing.Color.Silver;
            this.labelMarketValue.Location = new System.Drawing.Point(3, 3);
            this.labelMarketValue.Margin = new System.Windows.Forms.Padding(3);
            this.labelMarketValue.Name = "labelMarketValue";
            this.labelMarketValue.Size = new System.Drawing.Size(84, 14);
            this.labelMarketValue.TabIndex = 16;
            this.labelMarketValue.Text = "Market Value : ";
            this.labelMarketValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPurchaseCost
            // 
            this.labelPurchaseCost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPurchaseCost.AutoSize = true;
            this.labelPurchaseCost.BackColor = System.Drawing.Color.Transparent;
            this.labelPurchaseCost.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPurchaseCost.ForeColor = System.Drawing.Color.Silver;
            this.labelPurchaseCost.Location = new System.Drawing.Point(3, 23);
            this.labelPurchaseCost.Margin = new System.Windows.Forms.Padding(3);
            this.labelPurchaseCost.Name = "labelPurchaseCost";
            this.labelPurchaseCost.Size = new System.Drawing.Size(84, 14);
            this.labelPurchaseCost.TabIndex = 15;
            this.labelPurchaseCost.Text = "Purchase Cost :";
            this.labelPurchaseCost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelQuantity
            // 
            this.labelQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelQuantity.AutoSize = true;
            this.labelQuantity.BackColor = System.Drawing.Color.Transparent;
            this.labelQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuantity.ForeColor = System.Drawing.Color.Silver;
            this.labelQuantity.Location = new System.Drawing.Point(3, 3);
            this.labelQuantity.Margin = new System.Windows.Forms.Padding(3);
            this.labelQuantity.Name = "labelQuantity";
            this.labelQuantity.Size = new System.Drawing.Size(82, 14);
            this.labelQuantity.TabIndex = 14;
            this.labelQuantity.Text = "Quantity : ";
            this.labelQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelRight.AutoSize = true;
            this.tableLayoutPanelRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelRight.ColumnCount = 2;
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelRight.Controls.Add(this.labelProfitLoss, 0, 2);
            this.tableLayoutPanelRight.Controls.Add(this.labelProfitLossData, 1, 2);
            this.tableLayoutPanelRight.Controls.Add(this.labelMarketValue, 0, 0);
            this.tableLayoutPanelRight.Controls.Add(this.labelMarketValueData, 1, 0);
            this.tableLayoutPanelRight.Controls.Add(this.labelPurchaseCost, 0, 1);
            this.tableLayoutPanelRight.Controls.Add(this.labelPurchaseCostData, 1, 1);
            this.tableLayoutPanelRight.Location = new System.Drawing.Point(135, 0);
            this.tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 3;
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelRight.Size = new System.Drawing.Size(96, 60);
            this.tableLayoutPanelRight.TabIndex = 24;
            // 
            // tableLayoutPanelLeft
            // 
            this.tableLayoutPanelLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelLeft.AutoSize = true;
            this.tableLayoutPanelLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLeft.ColumnCount = 2;
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLeft.Controls.Add(this.labelQuantity, 0, 0);
            this.tableLayoutPanelLeft.Controls.Add(this.labelQuantityData, 1, 0);
            this.tableLayoutPanelLeft.Controls.Add(this.labelAveragePrice, 0, 1);
            this.tableLayoutPanelLeft.Controls.Add(this.labelAveragePriceData, 1, 1);
            this.tableLayoutPanelLeft.Location = new System.Drawing.Point(5, 0);
            this.tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
            this.tableLayoutPanelLeft.RowCount = 3;
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeft.Size = new System.Drawing.Size(94, 60);
            this.tableLayoutPanelLeft.TabIndex = 25;
            // 
            // tableLayoutPanelMaster
            // 
            this.tableLayoutPanelMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelMaster.ColumnCount = 2;
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMaster.Controls.Add(this.tableLayoutPanelLeft, 0, 0);
            this.tableLayoutPanelMaster.Controls.Add(this.tableLayoutPanelRight, 1, 0);
            this.tableLayoutPanelMaster.Location = new System.Drawing.Point(20, 0);
            this.tableLayoutPanelMaster.Margin = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tableLayoutPanelMaster.Name = "tableLayoutPanelMaster";
            this.tableLayoutPanelMaster.RowCount = 1;
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelMaster.Size = new System.Drawing.Size(260, 60);
            this.tableLayoutPanelMaster.TabIndex = 26;
            // 
            // labelProfileMessage
            // 
            this.labelProfileMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProfileMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelProfileMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelProfileMessage.ForeColor = System.Drawing.Color.White;
            this.labelProfileMessage.Location = new System.Drawing.Point(3, 3);
            this.labelProfileMessage.Name = "labelProfileMessage";
            this.labelProfileMessage.Size = new System.Drawing.Size(294, 54);
            this.labelProfileMessage.TabIndex = 27;
            this.labelProfileMessage.Text = "Positions not available for Profiles";
            this.labelProfileMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelProfileMessage.Visible = false;
            // 
            // ShareHoldingSummaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tableLayoutPanelMaster);
            this.Controls.Add(this.labelProfileMessage);
            this.Name = "ShareHoldingSummaryView";
            this.Size = new System.Drawing.Size(300, 60);
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.tableLayoutPanelRight.PerformLayout();
            this.tableLayoutPanelLeft.ResumeLayout(false);
            this.tableLayoutPanelLeft.PerformLayout();
            this.tableLayoutPanelMaster.ResumeLayout(false);
            this.tableLayoutPanelMaster.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelAveragePriceData;
        private System.Windows.Forms.Label labelAveragePrice;
        private System.Windows.Forms.Label labelProfitLossData;
        private System.Windows.Forms.Label labelProfitLoss;
        private System.Windows.Forms.Label labelQuantityData;
        private System.Windows.Forms.Label labelMarketValueData;
        private System.Windows.Forms.Label labelPurchaseCostData;
        private System.Windows.Forms.Label labelMarketValue;
        private System.Windows.Forms.Label labelPurchaseCost;
        private System.Windows.Forms.Label labelQuantity;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMaster;
        private System.Windows.Forms.Label labelProfileMessage;
    }
}
