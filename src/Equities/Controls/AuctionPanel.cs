/*
 * A Windows Forms panel that shows auction figures for one instrument: the matching price, the
 * surplus volume with its Bid or Ask side, and the auction volume. Setting Instrument hides every
 * row, drops interest in the old symbol, and shows the panel only for auctionable instruments.
 * Price updates arrive through L1PriceUpdateCallback, which moves them to the UI thread and shows
 * each row only while the market is in auction. The surplus row and the auction-volume row share
 * one screen position, and clicking either swaps them.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing;
using L2.Business.Pricing.L1;

#endregion
namespace L2.CommonControls.Equities.Controls
{
	public partial class AuctionPanel : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Used by isAuctionableInstrument as the fallback check when the exchange ID is not on the
        /// fixed list.
        /// </summary>
        private readonly IInstrumentDefinitionService _instrumentDefinitionService;
        #region Private members

        private GeneralFunctionLibrary.Translator.Translator translator = GeneralFunctionLibrary.Translator.Translator.Instance;
        private Label lblMatchingPriceTitle;
        private Label lblSurplusTitle;
        private PriceLabel lblSurplus;
        private PriceLabel lblMatchingPrice;
        private Label lblBidOrAsk;
        /// <summary>
        /// Records which of the two rows drawn at y=20 the user last chose: true for surplus, false
        /// for auction volume. Price updates read this flag so they do not undo the user's choice.
        /// </summary>
        private bool blnSurplusView= false;
        private Label lblAuctionTitle;
        private PriceLabel lblAuction;
        private PriceHandlerL1 m_priceHandlerL1;
        private InstrumentDefinitionClass m_instrumentDefinition;
        private bool _bDisposed;

        #endregion

		#region Designer generated

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Construction & Destruction
			

		public AuctionPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            _instrumentDefinitionService = InstrumentDefinitionService.Instance;
		}


        /// <summary>
        /// Translation runs at load rather than in the constructor. Only the matching-price title
        /// is translated; the other titles keep their designer text.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            PerformTranslations();
        }
        private void PerformTranslations()
        {
            lblMatchingPriceTitle.Text = translator.GetWord("AuctionPanel_MatchingPrice");
        }

		#endregion
		#region Public methods

        [Browsable(false)]
        public InstrumentDefinitionClass Instrument
        {
            get { return m_instrumentDefinition; }

            set
            {
                // Setting null or the same instance returns at once, so the current subscription
                // and labels are kept.
                if (value == null || m_instrumentDefinition == value)
                    return;

                // Every row is hidden before the switch, so no value from the old instrument stays
                // on screen.
                lblMatchingPrice.Visible = lblMatchingPriceTitle.Visible = false;
                lblSurplusTitle.Visible = lblSurplus.Visible = false;
                lblAuctionTitle.Visible = lblAuction.Visible = false;

                // This must run before the field is reassigned, because Unsubscribe reads
                // Instrument to remove interest in the old symbol. On the first assignment
                // Instrument is still null, so only ClearData runs.
                Unsubscribe();
                m_instrumentDefinition = value;

                if (isAuctionableInstrument())
                {
                    // The whole panel is hidden for instruments that cannot be auctioned, and no
                    // subscription is made for them.
                    Visible = true;
                    Subscribe();
                }
                else
                    Visible = false;
            }
        }

        private bool isAuctionableInstrument()
        {
			// Returns true when the exchange ID is one of the four listed. Otherwise the result
			// depends on the instrument service's European check for the symbol.
			bool ret = !(m_instrumentDefinition.Exchange.ExchangeID != "AX" &&
					m_instrumentDefinition.Exchange.ExchangeID != "SETS" &&
					m_instrumentDefinition.Exchange.ExchangeID != "J" &&
					m_instrumentDefinition.Exchange.ExchangeID != "NZ");
			if (!ret)
				ret = _instrumentDefinitionService.IsEuropeanInstrument(m_instrumentDefinition.Symbol);
	        return ret;
        }

        protected virtual void Unsubscribe()
        {
            if (m_priceHandlerL1 != null && Instrument != null)
            {
                m_priceHandlerL1.RemoveInterest(Instrument.Symbol);
            }
            ClearData();
        }
		#endregion
        #region Delegated

        private void L1PriceUpdateCallback(List<IPriceUpdateL1> prices)
        {

            // Updates can arrive off the UI thread, so the call is queued back onto it with the
            // same list before any label is touched.
            if (InvokeRequired)
                BeginInvoke(new L1PriceUpdateDelegate(L1PriceUpdateCallback), new object[] { prices });
            else
            {
                foreach (IPriceUpdateL1 price in prices)
                {
                    // Null entries, and entries without L1 data, are skipped.
                    if (price == null || price.L1 == null)
                    {
                    }

                        // Generate the data.
                    else
                    {
                        // A match price of zero counts as no price. Outside auction status the row
                        // is hidden as well.
                        if (price.L1.MatchPrice == 0 || price.L1.MarketStatus != Business.Pricing.Common.MarketStatus.Auction)
                            lblMatchingPrice.Visible = lblMatchingPriceTitle.Visible = false;
                        else
                        {
                            lblMatchingPrice.Visible = lblMatchingPriceTitle.Visible = true;
                            lblMatchingPrice.Text = FormatPrice(price.L1.MatchPrice);
                        }
                        if (price.L1.SurplusVolume == 0 || price.L1.MarketStatus != Business.Pricing.Common.MarketStatus.Auction)
                            lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = false;
                        else
                        {
                            lblSurplus.Text = FormatVolume(price.L1.SurplusVolume);
                            // The sign of the surplus picks the side: 500 shows Bid, and -500
                            // shows Ask. FormatVolume drops the sign, so both display as "500".
                            lblBidOrAsk.Text = price.L1.SurplusVolume > 0 ? "Bid" : "Ask";
                            // The surplus text is always refreshed, but the surplus row is only
                            // brought forward when it is the chosen view.
                            if(blnSurplusView)
                            {
                                lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = true;
                                lblAuctionTitle.Visible = lblAuction.Visible = false;
                            }
                        }
                        // The auction row is hidden when the volume is zero or the market has left
                        // auction, whatever view is chosen.
                        if (price.L1.AuctionVolume > 0 && price.L1.MarketStatus == Business.Pricing.Common.MarketStatus.Auction)
                        {
                            lblAuction.Text = FormatVolume(price.L1.AuctionVolume);
                            if(blnSurplusView == false)
                            {
                                lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = false;
                                lblAuctionTitle.Visible = lblAuction.Visible = true;
                            }
                        }
                        else
                            lblAuctionTitle.Visible = lblAuction.Visible = false;

                    }
                }
            }
        }

        private string FormatPrice(double value)
        {
            return m_instrumentDefinition.FormatPriceAsString(value);
        }

        private static string FormatVolume(long value)
        {
            // The side is shown by lblBidOrAsk, so only the magnitude is printed here.
            if (value < 0)
                value = value * -1;

            // The pattern groups thousands and always keeps one digit: 0 gives "0", and 1234567
            // gives "1,234,567".
            return value.ToString("#,###,###,###,###,##0");
        }

        #endregion
        #region Local procs

        private void ClearData()
        {
            // Clearing lblBidOrAsk fires its TextChanged handler, which sets the panel colour to
            // the Sell colour. The auction volume text is left as it is.
            lblMatchingPrice.Text =
            lblBidOrAsk.Text =
                lblSurplus.Text = "";
        }

        protected virtual void LocalDispose()
        {
            // The flag makes repeated calls harmless, so the price handler is disposed at most
            // once.
            if (!_bDisposed)
            {
                _bDisposed = true;
                if (m_priceHandlerL1 != null)
                {
                    m_priceHandlerL1.Dispose();
                    m_priceHandlerL1 = null;
                }
            }
        }

        #endregion
        #region Control Event Handlers

        private void lblBidOrAsk_TextChanged(object sender, EventArgs e)
        {
            // This sets the ForeColor of the whole panel, not of the label. Any text other than
            // "Bid", including the empty text set by ClearData, gives the Sell colour.
            this.ForeColor = lblBidOrAsk.Text == "Bid" ? CommonControls.VisualStyle.PreDefinedColours.L2TradeColours.Buy : CommonControls.VisualStyle.PreDefinedColours.L2TradeColours.Sell;
        }

        /// <summary>
        /// Clicking the surplus title or its value switches to the auction-volume row and clears
        /// the flag. The next update then keeps that row.
        /// </summary>
        private void lblSurplusTitle_Click(object sender, EventArgs e)
        {
            lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = false;
            lblAuctionTitle.Visible = lblAuction.Visible = true;
            blnSurplusView = false;
        }
        private void lblSurplus_Click(object sender, EventArgs e)
        {
            lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = false;
            lblAuctionTitle.Visible = lblAuction.Visible = true;
            blnSurplusView = false;
        }

        /// <summary>
        /// Clicking the auction title or its value switches back to the surplus row and sets the
        /// flag.
        /// </summary>
        private void lblAuctionTitle_Click(object sender, EventArgs e)
        {
            lblAuctionTitle.Visible = lblAuction.Visible = false;
            lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = true;
            blnSurplusView = true;
        }
        private void lblAuction_Click(object sender, EventArgs e)
        {
            lblAuctionTitle.Visible = lblAuction.Visible = false;
            lblSurplusTitle.Visible = lblSurplus.Visible = lblBidOrAsk.Visible = true;
            blnSurplusView = true;
        }

        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
            // Runs after the base dispose and whatever the value of disposing, so the price
            // handler is also released when the control is finalised.
            LocalDispose();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblMatchingPriceTitle = new System.Windows.Forms.Label();
            this.lblSurplusTitle = new System.Windows.Forms.Label();
            this.lblBidOrAsk = new System.Windows.Forms.Label();
            this.lblAuctionTitle = new System.Windows.Forms.Label();
            this.lblAuction = new CommonControls.PriceLabel();
            this.lblSurplus = new CommonControls.PriceLabel();
            this.lblMatchingPrice = new CommonControls.PriceLabel();
            this.SuspendLayout();
            // 
            // lblMatchingPriceTitle
            // 
            this.lblMatchingPriceTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMatchingPriceTitle.AutoSize = true;
            this.lblMatchingPriceTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchingPriceTitle.ForeColor = System.Drawing.Color.White;
            this.lblMatchingPriceTitle.Location = new System.Drawing.Point(9, 3);
            this.lblMatchingPriceTitle.Name = "lblMatchingPriceTitle";
            this.lblMatchingPriceTitle.Size = new System.Drawing.Size(88, 14);
            this.lblMatchingPriceTitle.TabIndex = 5;
            this.lblMatchingPriceTitle.Text = "Matching Price";
            this.lblMatchingPriceTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMatchingPriceTitle.Visible = false;
            // 
            // lblSurplusTitle
            // 
            this.lblSurplusTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSurplusTitle.AutoSize = true;
            this.lblSurplusTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblSurplusTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSurplusTitle.ForeColor = System.Drawing.Color.White;
            this.lblSurplusTitle.Location = new System.Drawing.Point(9, 20);
            this.lblSurplusTitle.Name = "lblSurplusTitle";
            this.lblSurplusTitle.Size = new System.Drawing.Size(50, 14);
            this.lblSurplusTitle.TabIndex = 7;
            this.lblSurplusTitle.Text = "Surplus";
            this.lblSurplusTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSurplusTitle.Visible = false;
            this.lblSurplusTitle.Click += new System.EventHandler(this.lblSurplusTitle_Click);
            // 
            // lblBidOrAsk
            // 
            this.lblBidOrAsk.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBidOrAsk.AutoSize = true;
            this.lblBidOrAsk.BackColor = System.Drawing.Color.Transparent;
            this.lblBidOrAsk.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBidOrAsk.ForeColor = System.Drawing.Color.White;
            this.lblBidOrAsk.Location = new System.Drawing.Point(55, 20);
            this.lblBidOrAsk.Name = "lblBidOrAsk";
            this.lblBidOrAsk.Size = new System.Drawing.Size(0, 14);
            this.lblBidOrAsk.TabIndex = 10;
            this.lblBidOrAsk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBidOrAsk.Visible = false;
            this.lblBidOrAsk.TextChanged += new System.EventHandler(this.lblBidOrAsk_TextChanged);
            // 
            // lblAuctionTitle
            // 
            this.lblAuctionTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAuctionTitle.AutoSize = true;
            this.lblAuctionTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblAuctionTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuctionTitle.ForeColor = System.Drawing.Color.White;
            this.lblAuctionTitle.Location = new System.Drawing.Point(9, 20);
            this.lblAuctionTitle.Name = "lblAuctionTitle";
            this.lblAuctionTitle.Size = new System.Drawing.Size(94, 14);
            this.lblAuctionTitle.TabIndex = 13;
            this.lblAuctionTitle.Text = "Auction Volume";
            this.lblAuctionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAuctionTitle.Visible = false;
            this.lblAuctionTitle.Click += new System.EventHandler(this.lblAuctionTitle_Click);
            // 
            // lblAuction
            // 
            this.lblAuction.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblAuction.BackColor = System.Drawing.Color.Transparent;
            this.lblAuction.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuction.ForeColor = System.Drawing.Color.Gray;
            this.lblAuction.Location = new System.Drawing.Point(100, 20);
            this.lblAuction.Name = "lblAuction";
            this.lblAuction.Price = double.NaN;
            this.lblAuction.ShowPlus = false;
            this.lblAuction.Size = new System.Drawing.Size(69, 14);
            this.lblAuction.StartPrice = double.NaN;
            this.lblAuction.TabIndex = 12;
            this.lblAuction.Text = "-";
            this.lblAuction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAuction.Visible = false;
            this.lblAuction.Click += new System.EventHandler(this.lblAuction_Click);
            // 
            // lblSurplus
            // 
            this.lblSurplus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSurplus.BackColor = System.Drawing.Color.Transparent;
            this.lblSurplus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSurplus.ForeColor = System.Drawing.Color.Gray;
            this.lblSurplus.Location = new System.Drawing.Point(100, 20);
            this.lblSurplus.Name = "lblSurplus";
            this.lblSurplus.Price = double.NaN;
            this.lblSurplus.ShowPlus = false;
            this.lblSurplus.Size = new System.Drawing.Size(69, 14);
            this.lblSurplus.StartPrice = double.NaN;
            this.lblSurplus.TabIndex = 8;
            this.lblSurplus.Text = "-";
            this.lblSurplus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblSurplus.Visible = false;
            this.lblSurplus.Click += new System.EventHandler(this.lblSurplus_Click);
            // 
            // lblMatchingPrice
            // 
            this.lblMatchingPrice.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMatchingPrice.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatchingPrice.ForeColor = System.Drawing.Color.Gray;
            this.lblMatchingPrice.Location = new System.Drawing.Point(112, 1);
            this.lblMatchingPrice.Name = "lblMatchingPrice";
            this.lblMatchingPrice.Price = double.NaN;
            this.lblMatchingPrice.ShowPlus = false;
            this.lblMatchingPrice.Size = new System.Drawing.Size(57, 17);
            this.lblMatchingPrice.StartPrice = double.NaN;
            this.lblMatchingPrice.TabIndex = 9;
            this.lblMatchingPrice.Text = "-";
            this.lblMatchingPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMatchingPrice.Visible = false;
            // 
            // AuctionPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.lblBidOrAsk);
            this.Controls.Add(this.lblAuctionTitle);
            this.Controls.Add(this.lblSurplusTitle);
            this.Controls.Add(this.lblAuction);
            this.Controls.Add(this.lblSurplus);
            this.Controls.Add(this.lblMatchingPrice);
            this.Controls.Add(this.lblMatchingPriceTitle);
            this.Name = "AuctionPanel";
            this.Size = new System.Drawing.Size(172, 39);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
