/*
	The Level 2 Trading Project
	L2CommonControls
	L2PriceBar.cs
*/
using System;
using System.Windows.Forms;
using System.Drawing;


namespace L2.CommonControls
{
	/// <summary>
	/// Hosts two PriceBarSide children, sell on the left and buy on the right, and exposes their
	/// settings as properties that forward to one or both sides; the children's click, double-click
	/// and mouse enter/leave events are re-raised as parameterless events.
	/// </summary>
	public class L2PriceBar : BaseControl
	{
		private PriceBarSide priceBarSideSell;
		private PriceBarSide priceBarSideBuy;
		/// <summary>
		/// Created inactive in InitializeComponent; ShowOneClickDealingTooltip switches both sides'
		/// hints on or off.
		/// </summary>
		private System.Windows.Forms.ToolTip _tooltip;
		private System.ComponentModel.IContainer components = null;

		public L2PriceBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Splits the area inside the border between the two sides and gives the buy side any odd
		/// pixel. Example: Width 233, BorderThickness 1, Height 50 gives sell width 233/2 - 1 =
		/// 115, buy width 116, both 48 high; sell starts at x 1 and buy at x 116, ending at 232.
		/// </summary>
		private void PositionControls()
		{
			this.priceBarSideSell.Height = this.Height - (int)BorderThickness * 2;
			this.priceBarSideSell.Width = this.Width / 2 - (int)BorderThickness;

			int WidthRemainder = this.Width % 2;

			this.priceBarSideBuy.Height = priceBarSideSell.Height;
			this.priceBarSideBuy.Width = priceBarSideSell.Width + WidthRemainder;

			this.priceBarSideSell.Top = (int)BorderThickness;
			this.priceBarSideSell.Left = (int)BorderThickness;

			this.priceBarSideBuy.Top = (int)BorderThickness;
			this.priceBarSideBuy.Left = priceBarSideSell.Right;
		}

		/// <summary>
		/// All of these are raised with no arguments; each handler below checks for null first, so
		/// they fire only when something is subscribed.
		/// </summary>
		public event MouseEnterBuyDelegate MouseEnterBuy;
		public event MouseLeaveBuyDelegate MouseLeaveBuy;
		public event MouseEnterSellDelegate MouseEnterSell;
		public event MouseLeaveSellDelegate MouseLeaveSell;
		public event TransactionDelegate BuyClicked;
		public event TransactionDelegate SellClicked;
		public event TransactionDelegate BuyDoubleClicked;
		public event TransactionDelegate SellDoubleClicked;

		/// <summary>
		/// Visibility of the bottom text (which is usually BUY/SELL).
		/// </summary>
		public bool BuySellTextVisible
		{
			get { return this.priceBarSideBuy.TitleVisible; }
			set { this.priceBarSideBuy.TitleVisible = value; this.priceBarSideSell.TitleVisible = value; }
		}
		public bool FXMode
		{
			get { return this.priceBarSideBuy.FXMode; }
			set
			{
                this.priceBarSideBuy.FXMode = value;
                this.priceBarSideSell.FXMode = value;
				// Only the buy side's BelowLine is moved (-8 in FX mode, -5 otherwise); the sell
				// side keeps the -5 set in InitializeComponent.
				this.priceBarSideBuy.BelowLine = (value) ? -8 : -5;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Sets FXDenominator on both sides; the getter reads the buy side.
		/// </summary>
		public int TickDenominator
		{
			get { return this.priceBarSideBuy.FXDenominator; }
			set { this.priceBarSideBuy.FXDenominator = value; this.priceBarSideSell.FXDenominator = value; }
		}

		/// <summary>
		/// Buy text (the part on the right which carries the top part of the quote).
		/// </summary>
		public string BuyText
		{
			get { return this.priceBarSideBuy.AmountText; }
			set { this.priceBarSideBuy.AmountText = value; }
		}

		/// <summary>
		/// Sell text (the part on the left which carries the top part of the quote).
		/// </summary>
		public string SellText
		{
			get { return this.priceBarSideSell.AmountText; }
			set { this.priceBarSideSell.AmountText = value; }
		}

		public enum QtyPos
		{
			High = 0,
			Low
		};

		/// <summary>
		/// Starts as Low without running the setter; InitializeComponent sets the bottom corners
		/// directly, which matches Low.
		/// </summary>
		private QtyPos _qtypos = QtyPos.Low;
		public QtyPos QtyPosition
		{
			get { return _qtypos; }
			set
			{
				_qtypos = value;

				// High puts each quantity in its side's top outer corner (sell top-left, buy
				// top-right); Low puts it in the bottom outer corner.
				if (_qtypos == QtyPos.High)
				{
					this.priceBarSideSell.FXQtyPos = PriceBarSide.Alignment.TopLeft;
					this.priceBarSideBuy.FXQtyPos = PriceBarSide.Alignment.TopRight;
				}
				else
				{
					this.priceBarSideSell.FXQtyPos = PriceBarSide.Alignment.BottomLeft;
					this.priceBarSideBuy.FXQtyPos = PriceBarSide.Alignment.BottomRight;
				}
			}
		}

		public string BuyQty
		{
			get { return this.priceBarSideBuy.FXQtyVal; }
			set { this.priceBarSideBuy.FXQtyVal = value; }
		}

		public string SellQty
		{
			get { return this.priceBarSideSell.FXQtyVal; }
			set { this.priceBarSideSell.FXQtyVal = value; }
		}

		private Color m_barColour;
		public Color BarColour
		{
			// Reads the control's own BackColor, which the setter keeps equal to both sides'
			// BackColor.
			get { return this.BackColor; }
			set
			{
				this.m_barColour = value;
				this.BackColor = value;
				this.priceBarSideSell.BackColor = value;
				this.priceBarSideBuy.BackColor = value;
			}
		}

		public Color LabelColour
		{
			get { return this.priceBarSideBuy.ForeColor; }
			set { this.priceBarSideBuy.ForeColor = value; this.priceBarSideSell.ForeColor = value; }
		}

		private Color m_highlightColour;
		public Color HighLightColour
		{
			get { return m_highlightColour; }
			set { m_highlightColour = value; }
		}

		public bool ShowVolume
		{
			get { return this.priceBarSideBuy.ShowVolume; }
			set { this.priceBarSideBuy.ShowVolume = value; this.priceBarSideSell.ShowVolume = value; }
		}

		public bool ShowOneClickDealingTooltip
		{
			get { return _tooltip.Active; }
			set { this._tooltip.Active = value; }
		}

		public bool SellHighlightedPermanently
		{
			get { return this.priceBarSideSell.HighlightPermanently; }
			// Also marks the buy side inactive, and setting false re-activates it even if
			// BuyInactive had been set true separately; the getter reads only the sell side.
			set { this.priceBarSideSell.HighlightPermanently = value; this.priceBarSideBuy.Inactive = value; }
		}

		public bool BuyHighlightedPermanently
		{
			get { return this.priceBarSideBuy.HighlightPermanently; }
			// Mirror of SellHighlightedPermanently: the sell side's Inactive follows this value.
			set { this.priceBarSideBuy.HighlightPermanently = value; this.priceBarSideSell.Inactive = value; }
		}

		public bool SellInactive
		{
			get { return this.priceBarSideSell.Inactive; }
			set { this.priceBarSideSell.Inactive = value; }
		}

		public bool BuyInactive
		{
			get { return this.priceBarSideBuy.Inactive; }
			set { this.priceBarSideBuy.Inactive = value; }
		}

		public Color InactiveTextColor
		{
			// Set on both sides; the getter reads the sell side.
			get { return this.priceBarSideSell.ColourTextInactive; }
			set { this.priceBarSideSell.ColourTextInactive = value; this.priceBarSideBuy.ColourTextInactive = value; }
		}

		public Color InactiveBackgroundColor
		{
			get { return this.priceBarSideSell.ColorBackgroundInactive; }
			set { this.priceBarSideSell.ColorBackgroundInactive = value; this.priceBarSideBuy.ColorBackgroundInactive = value; }
		}

		public bool DrawOneClickBorder
		{
			get { return this.priceBarSideBuy.DrawOneClickBorder; }
			set { this.priceBarSideBuy.DrawOneClickBorder = value; this.priceBarSideSell.DrawOneClickBorder = value; }
		}

		public bool SellHighlighEnabled
		{
			get { return this.priceBarSideSell.HighlightEnabled; }
			set { this.priceBarSideSell.HighlightEnabled = value; }
		}

		public bool BuyHighlighEnabled
		{
			get { return this.priceBarSideBuy.HighlightEnabled; }
			set { this.priceBarSideBuy.HighlightEnabled = value; }
		}
		public int FXDenominator
		{
			get { return this.priceBarSideBuy.FXDenominator; }
			// Unlike TickDenominator, this sets only the buy side.
			set { this.priceBarSideBuy.FXDenominator = value; }
		}


		#region Property 'Position of Index of First Large Character Component'
		public int IndexOfFirstLargeCharBuySide
		{
			get
			{
				// Forwards to the buy side only; the sell side has its own value below.
				return this.priceBarSideBuy.IndexOfFirstLargeChar;
			}
			set
			{
				this.priceBarSideBuy.IndexOfFirstLargeChar = value;
			}
		}

		public int IndexOfFirstLargeCharSellSide
		{
			get
			{
				return this.priceBarSideSell.IndexOfFirstLargeChar;
			}
			set
			{
				this.priceBarSideSell.IndexOfFirstLargeChar = value;
			}
		}
	#endregion

		#region UI event handlers for double-clicking a side
		/// <summary>
		/// Attached to the sell side's DoubleClick in InitializeComponent; a double-click on a side
		/// raises the matching DoubleClicked event.
		/// </summary>
		private void priceBarSideSell_DoubleClick(object sender, EventArgs e)
		{
			if (SellDoubleClicked != null)
				SellDoubleClicked();
		}

		private void priceBarSideBuy_DoubleClick(object sender, EventArgs e)
		{
			if (BuyDoubleClicked != null)
				BuyDoubleClicked();
		}
		#endregion

		#region UI event handlers for resize and load
		/// <summary>
		/// Layout is recomputed on every resize because the side widths are derived from the
		/// current Width and Height.
		/// </summary>
		private void L2PriceBar_Resize(object sender, EventArgs e)
		{
			this.PositionControls();
		}

		/// <summary>
		/// Runs the same layout once at load, replacing the fixed sizes and locations set in
		/// InitializeComponent.
		/// </summary>
		private void L2PriceBar_Load(object sender, EventArgs e)
		{
			this.PositionControls();
		}
		#endregion


		/// <summary>
		/// Base handling runs first, then the sides are re-laid out, since their sizes and offsets
		/// depend on BorderThickness.
		/// </summary>
		protected override void OnBorderChanged()
		{
			base.OnBorderChanged();
			this.PositionControls();
		}


		#region UI event handlers for mouse in and mouse out for a side
		/// <summary>
		/// Attached to the sell (left) side's MouseEnter in InitializeComponent; the next handler
		/// is attached to its MouseLeave.
		/// </summary>
		private void labelLeftAmount_MouseEnter(object sender, EventArgs e)
		{
			if (MouseEnterSell != null)
				MouseEnterSell();
		}

		private void labelLeftAmount_MouseLeave(object sender, EventArgs e)
		{
			if (MouseLeaveSell != null)
				MouseLeaveSell();
		}

		/// <summary>
		/// Attached to the buy (right) side's MouseEnter; the next handler is attached to its
		/// MouseLeave.
		/// </summary>
		private void labelRightAmount_MouseEnter(object sender, EventArgs e)
		{
			if (MouseEnterBuy != null)
				MouseEnterBuy();
		}

		private void labelRightAmount_MouseLeave(object sender, EventArgs e)
		{
			if (MouseLeaveBuy != null)
				MouseLeaveBuy();
		}
		#endregion

		#region UI event handlers for mouse Click on a side
		private void labelLeftAmount_Click(object sender, EventArgs e)
		{
			if (SellClicked != null)
				SellClicked();
		}

		private void labelRightAmount_Click(object sender, EventArgs e)
		{
			if (BuyClicked != null)
				BuyClicked();
		}

		private void labelLeftAmount_DoubleClick(object sender, EventArgs e)
		{
			if (SellDoubleClicked != null)
				SellDoubleClicked();
		}

		private void labelRightAmount_DoubleClick(object sender, EventArgs e)
		{
			if (BuyDoubleClicked != null)
				BuyDoubleClicked();
		}

		/// <summary>
		/// Attached to the buy side's Click; a single click on a side raises BuyClicked or
		/// SellClicked.
		/// </summary>
		private void priceBarSideBuy_Click(object sender, EventArgs e)
		{
			if (BuyClicked != null)
				BuyClicked();
		}

		private void priceBarSideSell_Click(object sender, EventArgs e)
		{
			if (SellClicked != null)
				SellClicked();
		}
		#endregion

		/// <summary>
		/// The components container owns the tooltip, so disposing it disposes the tooltip as well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Must run before any property is used, because almost every property dereferences
		/// priceBarSideBuy or priceBarSideSell, which are created here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.priceBarSideBuy = new PriceBarSide();
			this.priceBarSideSell = new PriceBarSide();
			this._tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// priceBarSideBuy
			// 
			this.priceBarSideBuy.AboveLine = 5;
			this.priceBarSideBuy.AmountAlignment = PriceBarSide.Alignment.Center;
			this.priceBarSideBuy.AmountAlignPadding = 0;
			this.priceBarSideBuy.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.AmountText = "6.12345";
			this.priceBarSideBuy.BackColor = System.Drawing.Color.Transparent;
			this.priceBarSideBuy.BackgroundImage = Properties.Resources.price_bar_side;
			this.priceBarSideBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.priceBarSideBuy.BelowLine = -5;
			this.priceBarSideBuy.BottomGradientColour = System.Drawing.Color.FromArgb(1, 52, 205);
			this.priceBarSideBuy.ColorBackgroundInactive = System.Drawing.Color.FromArgb(50, 50, 50);
			this.priceBarSideBuy.ColourFXSmallText = System.Drawing.Color.Gray;
			this.priceBarSideBuy.ColourFXSmallTextHighLighted = System.Drawing.Color.LightGray;
			this.priceBarSideBuy.ColourText = System.Drawing.Color.Black;
			this.priceBarSideBuy.ColourTextHighlighted = System.Drawing.Color.White;
			this.priceBarSideBuy.ColourTextInactive = System.Drawing.Color.Gray;
			this.priceBarSideBuy.DrawOneClickBorder = false;
			this.priceBarSideBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.FXMode = true;
			this.priceBarSideBuy.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.FXQtyPos = PriceBarSide.Alignment.BottomRight;
			this.priceBarSideBuy.FXQtyVal = "5";
			this.priceBarSideBuy.HighlightEnabled = true;
			this.priceBarSideBuy.HighlightPermanently = false;
			this.priceBarSideBuy.HorizontalOffset = -7;
			this.priceBarSideBuy.Inactive = false;
			this.priceBarSideBuy.Location = new System.Drawing.Point(118, 0);
			this.priceBarSideBuy.Name = "priceBarSideBuy";
			this.priceBarSideBuy.OneClickBorderMargin = ((uint)(3u));
			this.priceBarSideBuy.OneClickBorderThickness = ((uint)(2u));
			this.priceBarSideBuy.Size = new System.Drawing.Size(116, 50);
			this.priceBarSideBuy.TabIndex = 1;
			this.priceBarSideBuy.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideBuy.TitleText = "Buy";
			this._tooltip.SetToolTip(this.priceBarSideBuy, "Click ONCE to BUY at quote");
			this.priceBarSideBuy.TopGradientColour = System.Drawing.Color.FromArgb(153, 178, 255);
			this.priceBarSideBuy.DoubleClick += new System.EventHandler(this.priceBarSideBuy_DoubleClick);
			this.priceBarSideBuy.Click += new System.EventHandler(this.priceBarSideBuy_Click);
			this.priceBarSideBuy.MouseEnter += new System.EventHandler(this.labelRightAmount_MouseEnter);
			this.priceBarSideBuy.MouseLeave += new System.EventHandler(this.labelRightAmount_MouseLeave);
			// 
			// priceBarSideSell
			// 
			this.priceBarSideSell.AboveLine = 5;
			this.priceBarSideSell.AmountAlignment = PriceBarSide.Alignment.Center;
			this.priceBarSideSell.AmountAlignPadding = 0;
			this.priceBarSideSell.AmountFont = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.AmountFontSmallFX = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.AmountText = "6.12345";
			this.priceBarSideSell.BackColor = System.Drawing.Color.Transparent;
			this.priceBarSideSell.BackgroundImage = Properties.Resources.price_bar_side;
			this.priceBarSideSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.priceBarSideSell.BelowLine = -5;
			this.priceBarSideSell.BottomGradientColour = System.Drawing.Color.FromArgb(205, 0, 0);
			this.priceBarSideSell.ColorBackgroundInactive = System.Drawing.Color.FromArgb(50, 50, 50);
			this.priceBarSideSell.ColourFXSmallText = System.Drawing.Color.Gray;
			this.priceBarSideSell.ColourFXSmallTextHighLighted = System.Drawing.Color.LightGray;
			this.priceBarSideSell.ColourText = System.Drawing.Color.Black;
			this.priceBarSideSell.ColourTextHighlighted = System.Drawing.Color.White;
			this.priceBarSideSell.ColourTextInactive = System.Drawing.Color.Gray;
			this.priceBarSideSell.DrawOneClickBorder = false;
			this.priceBarSideSell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.FXMode = true;
			this.priceBarSideSell.FXQtyFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.FXQtyPos = PriceBarSide.Alignment.BottomLeft;
			this.priceBarSideSell.FXQtyVal = "5";
			this.priceBarSideSell.HighlightEnabled = true;
			this.priceBarSideSell.HighlightPermanently = false;
			this.priceBarSideSell.HorizontalOffset = 13;
			this.priceBarSideSell.Inactive = false;
			this.priceBarSideSell.Location = new System.Drawing.Point(0, 0);
			this.priceBarSideSell.Name = "priceBarSideSell";
			this.priceBarSideSell.OneClickBorderMargin = ((uint)(3u));
			this.priceBarSideSell.OneClickBorderThickness = ((uint)(2u));
			this.priceBarSideSell.Size = new System.Drawing.Size(117, 50);
			this.priceBarSideSell.TabIndex = 0;
			this.priceBarSideSell.TitleFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.priceBarSideSell.TitleText = "Sell";
			this._tooltip.SetToolTip(this.priceBarSideSell, "Click ONCE to SELL at quote");
			this.priceBarSideSell.TopGradientColour = System.Drawing.Color.FromArgb(255, 128, 128);
			this.priceBarSideSell.DoubleClick += new System.EventHandler(this.priceBarSideSell_DoubleClick);
			this.priceBarSideSell.Click += new System.EventHandler(this.priceBarSideSell_Click);
			this.priceBarSideSell.MouseEnter += new System.EventHandler(this.labelLeftAmount_MouseEnter);
			this.priceBarSideSell.MouseLeave += new System.EventHandler(this.labelLeftAmount_MouseLeave);
			// 
			// _tooltip
			// 
			this._tooltip.Active = false;
			this._tooltip.AutoPopDelay = 3000;
			this._tooltip.InitialDelay = 3000;
			this._tooltip.ReshowDelay = 100;
			// 
			// L2PriceBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.priceBarSideBuy);
			this.Controls.Add(this.priceBarSideSell);
			this.Name = "L2PriceBar";
			this.Size = new System.Drawing.Size(233, 50);
			this.Load += new System.EventHandler(this.L2PriceBar_Load);
			this.Resize += new System.EventHandler(this.L2PriceBar_Resize);
			this.ResumeLayout(false);
		}
	}
}
