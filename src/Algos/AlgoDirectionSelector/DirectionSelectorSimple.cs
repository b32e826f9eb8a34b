/*
 * A two-button buy/sell picker whose Direction is set by clicking a button or by pressing Up for
 * Buy or Down for Sell. Each set redraws both buttons and labels and raises ValueChanged. While
 * Direction is NotSet, hovering over a button previews that side and leaving it restores the
 * neutral look; once a side is chosen, hover has no effect. Redraws are marshalled onto the
 * control's UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Algos.AlgoDirectionSelector
{
    public class DirectionSelectorSimple : UserControl    
    {
        private GraphicsButton buttonBuy;
        private GraphicsButton buttonSell;
        private System.Windows.Forms.Label labelActionSell;
        private System.Windows.Forms.Label labelActionBuy;

        public event ValueChangedDel ValueChanged;
        private TradeDirection _direction = TradeDirection.NotSet;

        public DirectionSelectorSimple()
        {
            InitializeComponent();
        }

        public TradeDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                // Clears to the neutral look before drawing the chosen side, so each set costs two
                // redraws and two refreshes.
                UpdateVisualState(TradeDirection.NotSet);
                this.UpdateVisualState(Direction);
                // Raised on every set, even when the value is unchanged.
                if (ValueChanged != null) ValueChanged();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch(keyData)
            {
                case Keys.Up:
                    Direction = TradeDirection.Buy;
                    break;
                case Keys.Down:
                    Direction = TradeDirection.Sell;
                    break;
            }
            // Up and Down are not consumed here; the base handler still receives every key and
            // decides the return value.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        #region EventHandlers

        private void ButtonBuyOnClick(object sender, EventArgs e)
        {
            Direction = TradeDirection.Buy;
        }

        private void ButtonSellOnClick(object sender, EventArgs e)
        {
            Direction = TradeDirection.Sell;
        }

        private void ButtonBuyOnMouseEnter(object sender, EventArgs e)
        {
            // Hover previews apply only while no side is chosen, so they never overwrite a
            // committed selection.
            if(Direction == TradeDirection.NotSet)
            {
                UpdateVisualState(TradeDirection.Buy);
            }
        }

        private void ButtonBuyOnMouseLeave(object sender, EventArgs e)
        {
            if(Direction == TradeDirection.NotSet)
            {
                UpdateVisualState(TradeDirection.NotSet);
            }
        }

        private void ButtonSellOnMouseEnter(object sender, EventArgs e)
        {
            if(Direction == TradeDirection.NotSet)
            {
                UpdateVisualState(TradeDirection.Sell);
            }
        }

        private void ButtonSellOnMouseLeave(object sender, EventArgs e)
        {
            if(Direction == TradeDirection.NotSet)
            {
                UpdateVisualState(TradeDirection.NotSet);
            }
        }
        #endregion

        private void UpdateVisualState(TradeDirection direction)
        {
            UpdateVisualStateInternal(direction);
        }
        
        private void UpdateVisualStateInternal(TradeDirection direction)
        {
            if(InvokeRequired)
            {
                // Invoke blocks until this method re-enters on the UI thread, where InvokeRequired
                // is false.
                Invoke((MethodInvoker) (() => { this.UpdateVisualStateInternal(direction); }));
                return;
            }
            if(direction == TradeDirection.Buy)
            {
                // Giving all three image states the same picture keeps the button looking the same
                // under hover and press.
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_active;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_inactive;
                buttonBuy.BringToFront();
                labelActionBuy.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Up;
                labelActionSell.ForeColor = Color.Gray;
            }
            else if(direction == TradeDirection.Sell || direction == TradeDirection.SellShort)
            {
                // Reached for both Sell and SellShort, which share one look.
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_inactive;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_active;
                buttonSell.BringToFront();
                labelActionBuy.ForeColor = Color.Gray;
                labelActionSell.ForeColor = VisualStyle.PreDefinedColours.L2TickColours.Down;
            }
            else
            {
                // NotSet and any other value land here, and neither button is brought to front.
                buttonBuy.Normal = buttonBuy.Highlit = buttonBuy.Depressed = Properties.Resources.Buy_inactive;
                buttonSell.Normal = buttonSell.Highlit = buttonSell.Depressed = Properties.Resources.Sell_inactive;
                labelActionBuy.ForeColor = Color.Gray;
                labelActionSell.ForeColor = Color.Gray;
            }

            // Labels are raised after whichever button was brought to front, so they stay above
            // both buttons.
            labelActionBuy.BringToFront();
            labelActionSell.BringToFront();
            // Forces an immediate repaint instead of waiting for the next paint cycle.
            this.Refresh();
        }

        #region Automatically Generated
        /// <summary>
        /// Designer layout of a 59x107 black control holding, top to bottom, the BUY label, buy
        /// button, sell button and SELL label; both buttons start with inactive images, are not tab
        /// stops, and are wired to the click and hover handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelActionSell = new System.Windows.Forms.Label();
            this.labelActionBuy = new System.Windows.Forms.Label();
            this.buttonSell = new L2.CommonControls.GraphicsButton();
            this.buttonBuy = new L2.CommonControls.GraphicsButton();
            this.SuspendLayout();
            // 
            // labelActionSell
            // 
            this.labelActionSell.BackColor = System.Drawing.Color.Transparent;
            this.labelActionSell.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActionSell.ForeColor = System.Drawing.Color.Gray;
            this.labelActionSell.Location = new System.Drawing.Point(-11, 74);
            this.labelActionSell.Margin = new System.Windows.Forms.Padding(0);
            this.labelActionSell.Name = "labelActionSell";
            this.labelActionSell.Size = new System.Drawing.Size(64, 15);
            this.labelActionSell.TabIndex = 2;
            this.labelActionSell.Text = "SELL";
            this.labelActionSell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelActionBuy
            // 
            this.labelActionBuy.BackColor = System.Drawing.Color.Transparent;
            this.labelActionBuy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActionBuy.ForeColor = System.Drawing.Color.Gray;
            this.labelActionBuy.Location = new System.Drawing.Point(-11, 0);
            this.labelActionBuy.Margin = new System.Windows.Forms.Padding(0);
            this.labelActionBuy.Name = "labelActionBuy";
            this.labelActionBuy.Size = new System.Drawing.Size(64, 15);
            this.labelActionBuy.TabIndex = 3;
            this.labelActionBuy.Text = "BUY";
            this.labelActionBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSell
            // 
            this.buttonSell.AllowKeyboard = true;
            this.buttonSell.BackColor = System.Drawing.Color.Transparent;
            this.buttonSell.Depressed = global::L2.CommonControls.Properties.Resources.Sell_inactive;
            this.buttonSell.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSell.Disabled = null;
            this.buttonSell.DrawDropDownArrow = false;
            this.buttonSell.DrawFocusRectangle = false;
            this.buttonSell.Highlit = global::L2.CommonControls.Properties.Resources.Sell_inactive;
            this.buttonSell.Icon = null;
            this.buttonSell.LabelColor = System.Drawing.Color.Black;
            this.buttonSell.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSell.LabelText = "";
            this.buttonSell.Location = new System.Drawing.Point(5, 48);
            this.buttonSell.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSell.Name = "buttonSell";
            this.buttonSell.Normal = global::L2.CommonControls.Properties.Resources.Sell_inactive;
            this.buttonSell.Size = new System.Drawing.Size(30, 23);
            this.buttonSell.TabIndex = 1;
            this.buttonSell.TabStop = false;
            this.buttonSell.Click += new System.EventHandler(this.ButtonSellOnClick);
            this.buttonSell.MouseEnter += new System.EventHandler(this.ButtonSellOnMouseEnter);
            this.buttonSell.MouseLeave += new System.EventHandler(this.ButtonSellOnMouseLeave);
            // 
            // buttonBuy
            // 
            this.buttonBuy.AllowKeyboard = true;
            this.buttonBuy.BackColor = System.Drawing.Color.Transparent;
            this.buttonBuy.Depressed = global::L2.CommonControls.Properties.Resources.Buy_inactive;
            this.buttonBuy.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBuy.Disabled = null;
            this.buttonBuy.DrawDropDownArrow = false;
            this.buttonBuy.DrawFocusRectangle = false;
            this.buttonBuy.Highlit = global::L2.CommonControls.Properties.Resources.Buy_inactive;
            this.buttonBuy.Icon = null;
            this.buttonBuy.LabelColor = System.Drawing.Color.Black;
            this.buttonBuy.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBuy.LabelText = "";
            this.buttonBuy.Location = new System.Drawing.Point(5, 15);
            this.buttonBuy.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Normal = global::L2.CommonControls.Properties.Resources.Buy_inactive;
            this.buttonBuy.Size = new System.Drawing.Size(30, 23);
            this.buttonBuy.TabIndex = 0;
            this.buttonBuy.TabStop = false;
            this.buttonBuy.Click += new System.EventHandler(this.ButtonBuyOnClick);
            this.buttonBuy.MouseEnter += new System.EventHandler(this.ButtonBuyOnMouseEnter);
            this.buttonBuy.MouseLeave += new System.EventHandler(this.ButtonBuyOnMouseLeave);
            // 
            // DirectionSelectorView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.labelActionBuy);
            this.Controls.Add(this.labelActionSell);
            this.Controls.Add(this.buttonSell);
            this.Controls.Add(this.buttonBuy);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DirectionSelectorView";
            this.Size = new System.Drawing.Size(59, 107);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
