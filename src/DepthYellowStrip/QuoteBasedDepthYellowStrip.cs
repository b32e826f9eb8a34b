/*
 * Shows a one-line quote summary: bid count, bid market makers and bid price on the left, then the
 * ask side mirrored on the right. The constructor subscribes to four change events from
 * DepthYellowStripL2. Each handler rereads the matching base properties into labels, so the base
 * class holds the quote state and this control only displays it. Double-clicking any bid-side
 * label reports Buy and any ask-side label reports Sell through the base class.
 */
namespace L2.CommonControls.DepthYellowStrip
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using L2.Business;
    using L2.GeneralFunctionLibrary.EnumTypes;
    using L2.GeneralFunctionLibrary.Delegates;

    public class QuoteBasedDepthYellowStrip : DepthYellowStripL2
    {
        #region Private members

        private Label _lblBidCount;
        private Label _lblBidMarket;
        private Label _lblBidPx;
        private Label _lblAskCount;
        private Label _lblAskMarket;
        private Label _lblAskPx;
        private System.ComponentModel.IContainer components = null;

        #endregion

        public QuoteBasedDepthYellowStrip()
        {
            // The labels must exist before the handlers are attached, because each handler writes
            // to them as soon as its event is raised.
            InitializeComponent();

            this.OnAskChanged += new SingleParamDelegate<double>(QuoteBasedDepthYellowStrip_OnAskChanged);
            this.OnBidChanged += new SingleParamDelegate<double>(QuoteBasedDepthYellowStrip_OnBidChanged);
            this.OnAskMarketMakerChanged += new SingleParamDelegate<object>(QuoteBasedDepthYellowStrip_OnAskMarketMakerChanged);
            this.OnBidMarketMakerChanged += new SingleParamDelegate<object>(QuoteBasedDepthYellowStrip_OnBidMarketMakerChanged);
        }

        #region Public Properties

        [Browsable(false)
        , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override InstrumentDefinitionClass Instrument
        {
            set
            {
                // Assigning null leaves the base instrument unchanged.
                if (value != null)
                {
                    base.Instrument = value;
                }
            }
        }

        #endregion

        #region Private and Protected Methods
        
        /// <summary>
        /// The event argument is unused. BeginInvoke only queues the write, so the labels show the
        /// AskMarketMakers and AskCount values current when the UI thread runs it, not when the
        /// event fired.
        /// </summary>
        private void QuoteBasedDepthYellowStrip_OnAskMarketMakerChanged(object param)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    _lblAskMarket.Text = AskMarketMakers;
                    _lblAskCount.Text = AskCount.ToString();
                }));
            }
            else
            {
                _lblAskMarket.Text = AskMarketMakers;
                _lblAskCount.Text = AskCount.ToString();
            }

        }

        private void QuoteBasedDepthYellowStrip_OnBidMarketMakerChanged(object param)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    _lblBidMarket.Text = BidMarketMakers;
                    _lblBidCount.Text = BidCount.ToString();
                }));
            }
            else
            {

                _lblBidMarket.Text = BidMarketMakers;
                _lblBidCount.Text = BidCount.ToString();
            }
        }

        /// <summary>
        /// The price argument is ignored; the label takes the base class's FormattedBid string.
        /// </summary>
        private void QuoteBasedDepthYellowStrip_OnBidChanged(double param)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    _lblBidPx.Text = FormattedBid;
                }));
            }
            else
            {
                _lblBidPx.Text = FormattedBid;
            }
        }

        private void QuoteBasedDepthYellowStrip_OnAskChanged(double param)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    _lblAskPx.Text = FormattedAsk;
                }));
            }
            else
            {
                _lblAskPx.Text = FormattedAsk;
            }
        }

        /// <summary>
        /// This handler is attached to all three bid-side labels in InitializeComponent.
        /// </summary>
        private void BidSide_DoubleClick(object sender, MouseEventArgs e)
        {
            base.FireDoubleClicked(TradeDirection.Buy);
        }
        private void AskSide_DoubleClick(object sender, MouseEventArgs e)
        {
            base.FireDoubleClicked(TradeDirection.Sell);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Prices meet in the middle (x 143 and 206), with counts at the outer edges. AutoEllipsis
        /// truncates long market maker lists to fit the 102-pixel labels.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblBidCount = new System.Windows.Forms.Label();
            this._lblBidMarket = new System.Windows.Forms.Label();
            this._lblBidPx = new System.Windows.Forms.Label();
            this._lblAskCount = new System.Windows.Forms.Label();
            this._lblAskMarket = new System.Windows.Forms.Label();
            this._lblAskPx = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _lblBidCount
            // 
            this._lblBidCount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblBidCount.BackColor = System.Drawing.Color.Transparent;
            this._lblBidCount.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBidCount.Location = new System.Drawing.Point(16, 14);
            this._lblBidCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBidCount.Name = "_lblBidCount";
            this._lblBidCount.Size = new System.Drawing.Size(21, 17);
            this._lblBidCount.TabIndex = 0;
            this._lblBidCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._lblBidCount.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BidSide_DoubleClick);
            // 
            // _lblBidMarket
            // 
            this._lblBidMarket.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblBidMarket.AutoEllipsis = true;
            this._lblBidMarket.BackColor = System.Drawing.Color.Transparent;
            this._lblBidMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBidMarket.Location = new System.Drawing.Point(39, 5);
            this._lblBidMarket.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBidMarket.Name = "_lblBidMarket";
            this._lblBidMarket.Size = new System.Drawing.Size(102, 28);
            this._lblBidMarket.TabIndex = 1;
            this._lblBidMarket.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lblBidMarket.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BidSide_DoubleClick);
            // 
            // _lblBidPx
            // 
            this._lblBidPx.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblBidPx.BackColor = System.Drawing.Color.Transparent;
            this._lblBidPx.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBidPx.Location = new System.Drawing.Point(143, 14);
            this._lblBidPx.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblBidPx.Name = "_lblBidPx";
            this._lblBidPx.Size = new System.Drawing.Size(60, 17);
            this._lblBidPx.TabIndex = 2;
            this._lblBidPx.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._lblBidPx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BidSide_DoubleClick);
            // 
            // _lblAskCount
            // 
            this._lblAskCount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblAskCount.BackColor = System.Drawing.Color.Transparent;
            this._lblAskCount.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAskCount.Location = new System.Drawing.Point(372, 14);
            this._lblAskCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAskCount.Name = "_lblAskCount";
            this._lblAskCount.Size = new System.Drawing.Size(21, 17);
            this._lblAskCount.TabIndex = 3;
            this._lblAskCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._lblAskCount.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AskSide_DoubleClick);
            // 
            // _lblAskMarket
            // 
            this._lblAskMarket.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblAskMarket.AutoEllipsis = true;
            this._lblAskMarket.BackColor = System.Drawing.Color.Transparent;
            this._lblAskMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAskMarket.Location = new System.Drawing.Point(268, 5);
            this._lblAskMarket.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAskMarket.Name = "_lblAskMarket";
            this._lblAskMarket.Size = new System.Drawing.Size(102, 28);
            this._lblAskMarket.TabIndex = 4;
            this._lblAskMarket.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lblAskMarket.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AskSide_DoubleClick);
            // 
            // _lblAskPx
            // 
            this._lblAskPx.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblAskPx.BackColor = System.Drawing.Color.Transparent;
            this._lblAskPx.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAskPx.Location = new System.Drawing.Point(206, 14);
            this._lblAskPx.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblAskPx.Name = "_lblAskPx";
            this._lblAskPx.Size = new System.Drawing.Size(60, 17);
            this._lblAskPx.TabIndex = 5;
            this._lblAskPx.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._lblAskPx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AskSide_DoubleClick);
            // 
            // QuoteBasedDepthYellowStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._lblAskPx);
            this.Controls.Add(this._lblAskMarket);
            this.Controls.Add(this._lblAskCount);
            this.Controls.Add(this._lblBidPx);
            this.Controls.Add(this._lblBidMarket);
            this.Controls.Add(this._lblBidCount);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "QuoteBasedDepthYellowStrip";
            this.Controls.SetChildIndex(this._lblBidCount, 0);
            this.Controls.SetChildIndex(this._lblBidMarket, 0);
            this.Controls.SetChildIndex(this._lblBidPx, 0);
            this.Controls.SetChildIndex(this._lblAskCount, 0);
            this.Controls.SetChildIndex(this._lblAskMarket, 0);
            this.Controls.SetChildIndex(this._lblAskPx, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
