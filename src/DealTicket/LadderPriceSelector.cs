/*
 * Combines a LimitSelector docked to fill with a ladder button docked right. Most properties pass
 * straight through to the inner selector, and its ValueChanged is raised again with this control
 * as the sender. Bid, Ask and Side are only stored here. The ladder menu reads them when the
 * button is clicked, adding an item for each positive price. Picking an item sets Value, which
 * goes on to the inner selector.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Price box of an order (a limit-price selector bound to it) with a ladder button: the ladder
    /// lists the bid and the ask, the side's own price first, and a pick becomes the price.
    /// </summary>
    public class LadderPriceSelector : UserControl
    {
        private LimitSelector limitSelector;
        private Button buttonLadder;
        private ContextMenuStrip menuLadder;
        /// <summary>
        /// The control never refreshes these; they hold whatever the owner last set. A value of
        /// zero or less is left out of the ladder.
        /// </summary>
        private double _bid;
        private double _ask;
        private TradeDirection _side;

        public LadderPriceSelector()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;

        /// <summary>The box that holds the price.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PriceSelector InternalPriceSelector
        {
            get { return limitSelector; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return limitSelector.L2OrderFix; }
            set { limitSelector.L2OrderFix = value; }
        }

        public InstrumentDefinitionClass Instrument
        {
            get { return limitSelector.Instrument; }
            set { limitSelector.Instrument = value; }
        }

        public double Value
        {
            get { return limitSelector.Value; }
            set { limitSelector.Value = value; }
        }

        public double DefaultValue
        {
            get { return limitSelector.DefaultValue; }
            set { limitSelector.DefaultValue = value; }
        }

        public double LimitHigh
        {
            get { return limitSelector.LimitHigh; }
            set { limitSelector.LimitHigh = value; }
        }

        public double LimitLow
        {
            get { return limitSelector.LimitLow; }
            set { limitSelector.LimitLow = value; }
        }

        public decimal Minimum
        {
            get { return limitSelector.Minimum; }
            set { limitSelector.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return limitSelector.Maximum; }
            set { limitSelector.Maximum = value; }
        }

        public double Bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        public double Ask
        {
            get { return _ask; }
            set { _ask = value; }
        }

        /// <summary>The order's side: a buyer's ladder starts at the ask, a seller's at the bid.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TradeDirection Side
        {
            get { return _side; }
            set { _side = value; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                // limitSelector is null until InitializeComponent has created it.
                if (limitSelector != null) limitSelector.BackColor = value;
            }
        }

        public override void ResetText()
        {
            // Only the inner box's text is reset.
            limitSelector.ResetText();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus is passed on, so typing lands in the price box rather than the container.
            limitSelector.Focus();
        }

        private void limitSelector_ValueChanged(object sender, EventArgs e)
        {
            // Subscribers see this control as the sender, with the inner box's event arguments.
            if (ValueChanged != null) ValueChanged(this, e);
        }

        private void buttonLadder_Click(object sender, EventArgs e)
        {
            // The menu is rebuilt on every click, so it always reflects the current bid, ask and
            // side.
            menuLadder.Items.Clear();
            // Sell lists the bid first; any other side lists the ask first. For example, a Sell
            // with bid 1.2345 and ask 1.2347 gives the items 1.2345 and then 1.2347.
            foreach (double price in _side == TradeDirection.Sell ? new[] { _bid, _ask } : new[] { _ask, _bid })
            {
                // A price that has not been set (zero) is skipped. When both are skipped, an empty
                // menu is shown.
                if (price <= 0) continue;
                // Copying to a local gives each item's handler its own price.
                double level = price;
                // Without an instrument the price uses plain double formatting in the current
                // culture.
                string text = Instrument == null ? level.ToString() : Instrument.FormatPriceAsString(level);
                menuLadder.Items.Add(text, null, (s, a) => Value = level);
            }
            // The menu opens just below the button's left edge.
            menuLadder.Show(buttonLadder, new Point(0, buttonLadder.Height));
        }

        #region Component Designer generated code

        /// <summary>
        /// limitSelector is added before buttonLadder. Because controls added later dock first, the
        /// button takes its right-hand strip and the selector fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.limitSelector = new L2.CommonControls.DealTicket.LimitSelector();
            this.buttonLadder = new System.Windows.Forms.Button();
            this.menuLadder = new System.Windows.Forms.ContextMenuStrip();
            ((System.ComponentModel.ISupportInitialize)(this.limitSelector)).BeginInit();
            this.SuspendLayout();
            //
            // limitSelector
            //
            this.limitSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.limitSelector.Name = "limitSelector";
            this.limitSelector.TabIndex = 0;
            this.limitSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.limitSelector.ValueChanged += new System.EventHandler(this.limitSelector_ValueChanged);
            //
            // buttonLadder
            //
            this.buttonLadder.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonLadder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLadder.ForeColor = System.Drawing.Color.White;
            this.buttonLadder.Name = "buttonLadder";
            this.buttonLadder.Size = new System.Drawing.Size(20, 22);
            this.buttonLadder.TabIndex = 1;
            this.buttonLadder.Text = "\u25bc";
            this.buttonLadder.Click += new System.EventHandler(this.buttonLadder_Click);
            //
            // LadderPriceSelector
            //
            this.Controls.Add(this.limitSelector);
            this.Controls.Add(this.buttonLadder);
            this.Name = "LadderPriceSelector";
            this.Size = new System.Drawing.Size(129, 25);
            ((System.ComponentModel.ISupportInitialize)(this.limitSelector)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
