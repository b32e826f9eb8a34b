/*
 * Sell and Buy buttons on the FX one-click strip deal straight from the strip's order. A click
 * sets the direction on FixOrder and swaps its type for a day limit order priced from the current
 * top of book. It then submits through the base strip. The constructor moves the inherited Qty and
 * accountSelector boxes only after InitializeComponent has added the two buttons.
 */
using System;
using System.Windows.Forms;
using L2.Business.OrderManager;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// The one-click strip of the HS touch panel: the FX strip's quantity and account, with its own
    /// Sell and Buy buttons that deal a day limit order at the best bid or offer.
    /// </summary>
    public class HSOneClickDealing : FXOneClickDealing
    {
        private Button buttonSell;
        private Button buttonBuy;

        public HSOneClickDealing()
        {
            InitializeComponent();
            // The buttons take the ends of the strip, the quantity and account boxes the middle.
            Controls["Qty"].SetBounds(46, 2, 70, 23);
            Controls["accountSelector"].SetBounds(120, 2, 64, 23);
        }

        private void Deal(TradeDirection direction)
        {
            // Without an order or its market prices the click is dropped without notice.
            if (FixOrder == null || FixOrder.MarketPrices == null) return;
            FixOrder.Side.Direction = direction;
            // A buy is priced at the best ask and a sell at the best bid, the side the order would
            // trade against.
            FixOrder.Type = new OrderType_LimitForex(Instrument)
            {
                TimeInForce = new TimeInForce_Day(),
                LimitPrice = direction == TradeDirection.Buy ? FixOrder.MarketPrices.L1.BestAsk : FixOrder.MarketPrices.L1.BestBid
            };
            SubmitOrder();
        }

        private void ButtonSellClick(object sender, EventArgs e)
        {
            Deal(TradeDirection.Sell);
        }

        private void ButtonBuyClick(object sender, EventArgs e)
        {
            Deal(TradeDirection.Buy);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.buttonSell = new System.Windows.Forms.Button();
            this.buttonBuy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSell
            // 
            this.buttonSell.ForeColor = System.Drawing.Color.White;
            this.buttonSell.Location = new System.Drawing.Point(4, 2);
            this.buttonSell.Name = "buttonSell";
            this.buttonSell.Size = new System.Drawing.Size(38, 23);
            this.buttonSell.Text = "Sell";
            this.buttonSell.Click += new System.EventHandler(this.ButtonSellClick);
            // 
            // buttonBuy
            // 
            this.buttonBuy.ForeColor = System.Drawing.Color.White;
            this.buttonBuy.Location = new System.Drawing.Point(188, 2);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(36, 23);
            this.buttonBuy.Text = "Buy";
            this.buttonBuy.Click += new System.EventHandler(this.ButtonBuyClick);
            // 
            // HSOneClickDealing
            // 
            this.Controls.Add(this.buttonSell);
            this.Controls.Add(this.buttonBuy);
            this.Name = "HSOneClickDealing";
            this.Size = new System.Drawing.Size(228, 27);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
