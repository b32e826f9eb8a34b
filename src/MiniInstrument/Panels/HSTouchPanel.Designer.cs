using System.Windows.Forms;

namespace L2.CommonControls.MiniInstrument.Panels
{
	partial class HSTouchPanel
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HSTouchPanel));
			this.priceBarSideBuy = new L2.CommonControls.PriceBarSide();
			this.priceBarSideSell = new L2.CommonControls.PriceBarSide();
			this.SuspendLayout();
			// 
			// priceBarSideBuy
			// 
			this.priceBarSideBuy.AboveLine = 5;
			this.priceBarSideBuy.AmountAlignment = L2.CommonControls.PriceBarSide.Alignment.Center;
			this.priceBarSideBuy.AmountAlignPadding = 0;
			this.priceBarSideBuy.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
			this.priceBarSideBuy.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.priceBarSideBuy.AmountText = "6.12345";
			this.priceBarSideBuy.Anchor = AnchorStyles.Top;
			this.priceBarSideBuy.BackColor = System.Drawing.Color.Transparent;
			this.priceBarSideBuy.BackgroundImage = (System.Drawing.Image) (resources.GetObject("priceBarSideBuy.BackgroundImage"));
			this.priceBarSideBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.priceBarSideBuy.BelowLine = -5;
			this.priceBarSideBuy.BottomGradientColour = System.Drawing.Color.FromArgb(((int) (((byte) (1)))), ((int) (((byte) (52)))), ((int) (((byte) (205)))));
			this.priceBarSideBuy.ColorBackgroundInactive = System.Drawing.Color.FromArgb(((int) (((byte) (50)))), ((int) (((byte) (50)))), ((int) (((byte) (50)))));
			this.priceBarSideBuy.ColourFXSmallText = System.Drawing.Color.Gray;
			this.priceBarSideBuy.ColourFXSmallTextHighLighted = System.Drawing.Color.LightGray;
			this.priceBarSideBuy.ColourText = System.Drawing.Color.Black;
			this.priceBarSideBuy.ColourTextHighlighted = System.Drawing.Color.White;
			this.priceBarSideBuy.ColourTextInactive = System.Drawing.Color.Gray;
			this.priceBarSideBuy.DrawOneClickBorder = false;
			this.priceBarSideBuy.Font = new System.Drawing.Font("Arial", 8.25F);
			this.priceBarSideBuy.FXDenominator = 0;
			this.priceBarSideBuy.FXMode = false;
			this.priceBarSideBuy.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.priceBarSideBuy.FXQtyPos = L2.CommonControls.PriceBarSide.Alignment.TopRight;
			this.priceBarSideBuy.FXQtyVal = "5";
			this.priceBarSideBuy.HighlightEnabled = false;
			this.priceBarSideBuy.HighlightPermanently = false;
			this.priceBarSideBuy.HorizontalOffset = -7;
			this.priceBarSideBuy.Inactive = false;
			this.priceBarSideBuy.IndexOfFirstLargeChar = 4;
			this.priceBarSideBuy.Location = new System.Drawing.Point(115, 0);
			this.priceBarSideBuy.Name = "priceBarSideBuy";
			this.priceBarSideBuy.OneClickBorderMargin = ((uint) (3u));
			this.priceBarSideBuy.OneClickBorderThickness = ((uint) (2u));
			this.priceBarSideBuy.ShowVolume = true;
			this.priceBarSideBuy.Size = new System.Drawing.Size(115, 50);
			this.priceBarSideBuy.TabIndex = 3;
			this.priceBarSideBuy.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.priceBarSideBuy.TitleText = "Buy";
			this.priceBarSideBuy.TitleVisible = false;
			this.priceBarSideBuy.TopGradientColour = System.Drawing.Color.FromArgb(((int) (((byte) (153)))), ((int) (((byte) (178)))), ((int) (((byte) (255)))));
			this.priceBarSideBuy.DoubleClick += new System.EventHandler(this.priceBarSideBuy_DoubleClick);
			// 
			// priceBarSideSell
			// 
			this.priceBarSideSell.AboveLine = 5;
			this.priceBarSideSell.AmountAlignment = L2.CommonControls.PriceBarSide.Alignment.Center;
			this.priceBarSideSell.AmountAlignPadding = 0;
			this.priceBarSideSell.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
			this.priceBarSideSell.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.priceBarSideSell.AmountText = "6.12345";
			this.priceBarSideSell.Anchor = AnchorStyles.Top;
			this.priceBarSideSell.BackColor = System.Drawing.Color.Transparent;
			this.priceBarSideSell.BackgroundImage = (System.Drawing.Image) (resources.GetObject("priceBarSideSell.BackgroundImage"));
			this.priceBarSideSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.priceBarSideSell.BelowLine = -5;
			this.priceBarSideSell.BottomGradientColour = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
			this.priceBarSideSell.ColorBackgroundInactive = System.Drawing.Color.FromArgb(((int) (((byte) (50)))), ((int) (((byte) (50)))), ((int) (((byte) (50)))));
			this.priceBarSideSell.ColourFXSmallText = System.Drawing.Color.Gray;
			this.priceBarSideSell.ColourFXSmallTextHighLighted = System.Drawing.Color.LightGray;
			this.priceBarSideSell.ColourText = System.Drawing.Color.Black;
			this.priceBarSideSell.ColourTextHighlighted = System.Drawing.Color.White;
			this.priceBarSideSell.ColourTextInactive = System.Drawing.Color.Gray;
			this.priceBarSideSell.DrawOneClickBorder = false;
			this.priceBarSideSell.Font = new System.Drawing.Font("Arial", 8.25F);
			this.priceBarSideSell.FXDenominator = 0;
			this.priceBarSideSell.FXMode = false;
			this.priceBarSideSell.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.priceBarSideSell.FXQtyPos = L2.CommonControls.PriceBarSide.Alignment.TopLeft;
			this.priceBarSideSell.FXQtyVal = "5";
			this.priceBarSideSell.HighlightEnabled = false;
			this.priceBarSideSell.HighlightPermanently = false;
			this.priceBarSideSell.HorizontalOffset = 13;
			this.priceBarSideSell.Inactive = false;
			this.priceBarSideSell.IndexOfFirstLargeChar = 4;
			this.priceBarSideSell.Location = new System.Drawing.Point(0, 0);
			this.priceBarSideSell.Name = "priceBarSideSell";
			this.priceBarSideSell.OneClickBorderMargin = ((uint) (3u));
			this.priceBarSideSell.OneClickBorderThickness = ((uint) (2u));
			this.priceBarSideSell.ShowVolume = true;
			this.priceBarSideSell.Size = new System.Drawing.Size(115, 50);
			this.priceBarSideSell.TabIndex = 2;
			this.priceBarSideSell.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.priceBarSideSell.TitleText = "Sell";
			this.priceBarSideSell.TitleVisible = false;
			this.priceBarSideSell.TopGradientColour = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (128)))), ((int) (((byte) (128)))));
			this.priceBarSideSell.DoubleClick += new System.EventHandler(this.priceBarSideSell_DoubleClick);
			// 
			// HSTouchPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.priceBarSideBuy);
			this.Controls.Add(this.priceBarSideSell);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.ForeColor = System.Drawing.Color.White;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "HSTouchPanel";
			this.Size = new System.Drawing.Size(230, 51);
			this.SizeChanged += new System.EventHandler(this.HSTouchPanel_SizeChanged);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
