namespace L2.CommonControls.MiniInstrument.Panels
{
    partial class FXTouchPanel
    {
        private System.ComponentModel.IContainer components = null;
        private PriceBarSide priceBarSideBuy;
        private PriceBarSide priceBarSideSell;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FXTouchPanel));
            this.priceBarSideBuy = new PriceBarSide();
            this.priceBarSideSell = new PriceBarSide();
            this.SuspendLayout();
            // 
            // priceBarSideBuy
            // 
            this.priceBarSideBuy.AboveLine = 5;
            this.priceBarSideBuy.AmountAlignment = PriceBarSide.Alignment.Center;
            this.priceBarSideBuy.AmountAlignPadding = 0;
            this.priceBarSideBuy.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideBuy.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideBuy.AmountText = "23456.12345";
            this.priceBarSideBuy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.priceBarSideBuy.BackColor = System.Drawing.Color.Transparent;
            this.priceBarSideBuy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("priceBarSideBuy.BackgroundImage")));
            this.priceBarSideBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.priceBarSideBuy.BelowLine = -5;
            this.priceBarSideBuy.BottomGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(52)))), ((int)(((byte)(205)))));
            this.priceBarSideBuy.ColorBackgroundInactive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.priceBarSideBuy.ColourFXSmallText = System.Drawing.Color.White;
            this.priceBarSideBuy.ColourFXSmallTextHighLighted = System.Drawing.Color.White;
            this.priceBarSideBuy.ColourText = System.Drawing.Color.White;
            this.priceBarSideBuy.ColourTextHighlighted = System.Drawing.Color.White;
            this.priceBarSideBuy.ColourTextInactive = System.Drawing.Color.Gray;
            this.priceBarSideBuy.DrawOneClickBorder = false;
            this.priceBarSideBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideBuy.FXDenominator = 0;
            this.priceBarSideBuy.FXMode = true;
            this.priceBarSideBuy.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideBuy.FXQtyPos = PriceBarSide.Alignment.Right;
            this.priceBarSideBuy.FXQtyVal = "5";
            this.priceBarSideBuy.HighlightEnabled = false;
            this.priceBarSideBuy.HighlightPermanently = false;
            this.priceBarSideBuy.HorizontalOffset = 0;
            this.priceBarSideBuy.Inactive = false;
            this.priceBarSideBuy.IndexOfFirstLargeChar = 4;
            this.priceBarSideBuy.IsMetalFxInstrument = false;
            this.priceBarSideBuy.Location = new System.Drawing.Point(115, 0);
            this.priceBarSideBuy.Name = "priceBarSideBuy";
            this.priceBarSideBuy.OneClickBorderMargin = ((uint)(3u));
            this.priceBarSideBuy.OneClickBorderThickness = ((uint)(2u));
            this.priceBarSideBuy.ShowVolume = true;
            this.priceBarSideBuy.Size = new System.Drawing.Size(115, 50);
            this.priceBarSideBuy.TabIndex = 3;
            this.priceBarSideBuy.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideBuy.TitleText = "Buy";
            this.priceBarSideBuy.TitleVisible = true;
            this.priceBarSideBuy.TopGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(178)))), ((int)(((byte)(255)))));
            this.priceBarSideBuy.Click += new System.EventHandler(this.priceBarSideBuy_Click);
            this.priceBarSideBuy.DoubleClick += new System.EventHandler(this.priceBarSideBuy_DoubleClick);
            // 
            // priceBarSideSell
            // 
            this.priceBarSideSell.AboveLine = 5;
            this.priceBarSideSell.AmountAlignment = PriceBarSide.Alignment.Center;
            this.priceBarSideSell.AmountAlignPadding = 0;
            this.priceBarSideSell.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideSell.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideSell.AmountText = "3456.12345";
            this.priceBarSideSell.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.priceBarSideSell.BackColor = System.Drawing.Color.Transparent;
            this.priceBarSideSell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("priceBarSideSell.BackgroundImage")));
            this.priceBarSideSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.priceBarSideSell.BelowLine = -5;
            this.priceBarSideSell.BottomGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.priceBarSideSell.ColorBackgroundInactive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.priceBarSideSell.ColourFXSmallText = System.Drawing.Color.White;
            this.priceBarSideSell.ColourFXSmallTextHighLighted = System.Drawing.Color.White;
            this.priceBarSideSell.ColourText = System.Drawing.Color.White;
            this.priceBarSideSell.ColourTextHighlighted = System.Drawing.Color.White;
            this.priceBarSideSell.ColourTextInactive = System.Drawing.Color.Gray;
            this.priceBarSideSell.DrawOneClickBorder = false;
            this.priceBarSideSell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideSell.FXDenominator = 0;
            this.priceBarSideSell.FXMode = true;
            this.priceBarSideSell.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideSell.FXQtyPos = PriceBarSide.Alignment.Left;
            this.priceBarSideSell.FXQtyVal = "5";
            this.priceBarSideSell.HighlightEnabled = false;
            this.priceBarSideSell.HighlightPermanently = false;
            this.priceBarSideSell.HorizontalOffset = 0;
            this.priceBarSideSell.Inactive = false;
            this.priceBarSideSell.IndexOfFirstLargeChar = 4;
            this.priceBarSideSell.IsMetalFxInstrument = false;
            this.priceBarSideSell.Location = new System.Drawing.Point(0, 0);
            this.priceBarSideSell.Name = "priceBarSideSell";
            this.priceBarSideSell.OneClickBorderMargin = ((uint)(3u));
            this.priceBarSideSell.OneClickBorderThickness = ((uint)(2u));
            this.priceBarSideSell.ShowVolume = true;
            this.priceBarSideSell.Size = new System.Drawing.Size(115, 50);
            this.priceBarSideSell.TabIndex = 2;
            this.priceBarSideSell.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceBarSideSell.TitleText = "Sell";
            this.priceBarSideSell.TitleVisible = true;
            this.priceBarSideSell.TopGradientColour = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.priceBarSideSell.Click += new System.EventHandler(this.priceBarSideSell_Click);
            this.priceBarSideSell.DoubleClick += new System.EventHandler(this.priceBarSideSell_DoubleClick);
            // 
            // FXTouchPanel
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.priceBarSideBuy);
            this.Controls.Add(this.priceBarSideSell);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FXTouchPanel";
            this.Size = new System.Drawing.Size(230, 50);
            this.SizeChanged += new System.EventHandler(this.HSTouchPanel_SizeChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DepthYellowStripBase_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.DepthYellowStripBase_DragOver);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
