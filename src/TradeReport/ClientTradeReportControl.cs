/*
 * Collects a client trade report from the side, size, price, date, time and account selectors, and
 * keeps one L2Order_Fix of type OrderType_ClientTradeReport for the current instrument, shared
 * with the child controls. Setting Instrument raises InstrumentChanged, whose handler makes the
 * order and raises OrderChanged, whose handler hands the order to each selector. Every input
 * change re-enables Proceed only while the input is valid. Proceed opens the confirmation over a
 * blanket form, and accepting copies the entered values into the order type before placing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.CommonControls.DealTicket;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// Trade report of a client's own trade (OrderType_ClientTradeReport): side, size, price with
    /// its consideration, trade date and time, and the account. Proceed opens the confirmation; on
    /// accept the report goes to the order server and the order report shows the answer.
    /// </summary>
    public class ClientTradeReportControl : UserControl, ITradeReportInternalControl
    {
        private readonly Translator _translator = Translator.Instance;
        private readonly SimplePricing _pricing = new SimplePricing();
        private InstrumentDefinitionClass _instrument;
        private L2Order_Fix _l2OrderFix;
        private string _defaultAccount;
        private BlanketForm _blanketForm;
        private TRConfirmForm _confirmForm;

        /// <summary>
        /// The handlers below are attached here, so InstrumentChanged, OrderChanged and
        /// DefaultAccountChanged always have a subscriber when they are invoked without a null
        /// check.
        /// </summary>
        public ClientTradeReportControl()
        {
            InitializeComponent();
            orderSideSelector.PastTense = true;
            considerationLabel.VolumeSelector = sizeSelector;
            considerationLabel.PriceSelector = ladderPriceSelector.InternalPriceSelector;
            InstrumentChanged += PublishInstrument;
            OrderChanged += PublishOrder;
            DefaultAccountChanged += OnDefaultAccountChanged;
            orderSideSelector.SideSelected += InputChanged;
            sizeSelector.ValueChanged += InputChanged;
            // Typing plus or minus in the size box sets the side to buy or to sell.
            sizeSelector.PlusEntered += (s, e) => orderSideSelector.Side = TradeDirection.Buy;
            sizeSelector.MinusEntered += (s, e) => orderSideSelector.Side = TradeDirection.Sell;
            ladderPriceSelector.ValueChanged += InputChanged;
            accountSelector.SelectedIndexChanged += InputChanged;
            _pricing.PricingReady += PricingReady;
            // Each price update is copied into the current order, when there is one.
            _pricing.OrderPricesUpdated += () => { if (_l2OrderFix != null) _l2OrderFix.MarketPrices = _pricing.OrderPrices; };
        }

        #region ITradeReportInternalControl

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                // The same instance again does nothing; a new one re-initialises the account list
                // before the order is remade.
                if (ReferenceEquals(_instrument, value)) return;
                _instrument = value;
                accountSelector.Initialise();
                InstrumentChanged();
            }
        }

        public double OrderPrice
        {
            get { return ladderPriceSelector.Value; }
            set { ladderPriceSelector.Value = value; }
        }

        public int OrderSize
        {
            // The decimal is truncated to int; the designer's Maximum of int.MaxValue keeps the
            // value in range.
            get { return (int)sizeSelector.Value; }
            set { sizeSelector.Value = value; }
        }

        public TradeDirection OrderSide
        {
            get { return orderSideSelector.Side; }
            set { orderSideSelector.Side = value; }
        }

        public L2Order_Fix Order
        {
            get { return _l2OrderFix; }
        }

        /// <summary>
        /// Always false: this control reports a client's trade, not an internal one.
        /// </summary>
        public bool Internal
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed at 150, the height the designer gives the control.
        /// </summary>
        public int MyHeight
        {
            get { return 150; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultAccount
        {
            get { return _defaultAccount; }
            set
            {
                if (_defaultAccount == value) return;
                _defaultAccount = value;
                DefaultAccountChanged();
            }
        }

        public event MethodInvoker OrderChanged;
        public event MethodInvoker InstrumentChanged;
        public event MethodInvoker DefaultAccountChanged;

        /// <summary>
        /// Clears side, size and price, sets both pickers to now and resets the pricing; the
        /// default price is zeroed after the pricing reset.
        /// </summary>
        public void Nullify()
        {
            orderSideSelector.Side = TradeDirection.NotSet;
            sizeSelector.Value = 0;
            ladderPriceSelector.Value = 0;
            datePicker.Value = timePicker.Value = DateTime.Now;
            _pricing.Nullify();
            ladderPriceSelector.DefaultValue = 0;
        }

        public void SetupPrices()
        {
            // The pricing goes through null before taking the instrument again.
            _pricing.Instrument = null;
            _pricing.Instrument = Instrument;
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            sizeLbl.Text = _translator.GetWord("Size");
            priceLbl.Text = _translator.GetWord("Price");
            dateLbl.Text = _translator.GetWord("Date");
            timeLbl.Text = _translator.GetWord("Time");
            accountLbl.Text = _translator.GetWord("Account");
            btnCancel.LabelText = _translator.GetWord("Cancel");
            btnProceed.LabelText = _translator.GetWord("Proceed");
        }

        private void OnDefaultAccountChanged()
        {
            accountSelector.DefaultAccountNumber = _defaultAccount;
        }

        /// <summary>
        /// Makes a fresh order for each instrument; if the order manager returns something other
        /// than an L2Order_Fix, the field becomes null and the ladder, the consideration label and
        /// the child controls are not updated.
        /// </summary>
        private void PublishInstrument()
        {
            _pricing.Instrument = Instrument;
            _l2OrderFix = L2OrderManager.GetInstance(false).NewOrder(Instrument) as L2Order_Fix;
            if (_l2OrderFix == null) return;
            // PlaceOrder later casts this type back, so it must stay OrderType_ClientTradeReport.
            _l2OrderFix.Type = new OrderType_ClientTradeReport(Instrument);
            ladderPriceSelector.Instrument = Instrument;
            considerationLabel.Instrument = Instrument;
            OrderChanged();
        }

        private void PublishOrder()
        {
            btnProceed.L2OrderFix = _l2OrderFix;
            orderSideSelector.L2OrderFix = _l2OrderFix;
            sizeSelector.L2OrderFix = _l2OrderFix;
            ladderPriceSelector.L2OrderFix = _l2OrderFix;
            accountSelector.L2OrderFix = _l2OrderFix;
        }

        /// <summary>
        /// Runs when the pricing has data: the ladder gets the default price and the current bid
        /// and ask.
        /// </summary>
        private void PricingReady()
        {
            ladderPriceSelector.DefaultValue = _pricing.InstrumentDefaultPrice;
            ladderPriceSelector.Bid = _pricing.Bid;
            ladderPriceSelector.Ask = _pricing.Ask;
        }

        private void InputChanged(object sender, object e)
        {
            // The chosen side flows to the pricing, the ladder and Proceed in one chained
            // assignment.
            _pricing.Side = ladderPriceSelector.Side = btnProceed.Side = orderSideSelector.Side;
            btnProceed.Enabled = InputValid();
        }

        /// <summary>
        /// Lets handlers of type EventHandler share the one body above.
        /// </summary>
        private void InputChanged(object sender, EventArgs e)
        {
            InputChanged(sender, (object)e);
        }

        private bool InputValid()
        {
            // Valid means a side of buy or sell (NotSet fails), size and price above zero, and an
            // account chosen.
            return (orderSideSelector.Side == TradeDirection.Buy || orderSideSelector.Side == TradeDirection.Sell)
                   && sizeSelector.Value > 0 && ladderPriceSelector.Value > 0 && accountSelector.SelectedAllocator != null;
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            // Validity is checked again here, not only through the button's Enabled state.
            if (!InputValid()) return;
            // Quantity is formatted with digit grouping: 1500 shows as "1,500" under a culture
            // that groups with commas.
            _confirmForm = new TRConfirmForm
            {
                Direction = orderSideSelector.Side,
                SettlementIncrement = 2,
                Market = Instrument.Symbol ?? string.Empty,
                Quantity = string.Format("{0:0,0}", sizeSelector.Value),
                Consideration = considerationLabel.Text,
                Price = Instrument.FormatPriceAsString(ladderPriceSelector.Value),
                Account = accountSelector.SelectedAllocator.Account,
                ShowAccount = true
            };
            _confirmForm.OnDealAcceptedOrDeclined += DealAcceptDecline;
            // A top-most blanket form covers the parent, and the confirmation it owns is centred
            // on the parent: a parent at X 100 and 600 wide with a confirmation 300 wide puts the
            // confirmation at X 250.
            _blanketForm = new BlanketForm(ParentForm) { TopMost = true };
            _blanketForm.Show();
            _confirmForm.Owner = _blanketForm;
            _confirmForm.TopMost = true;
            _confirmForm.StartPosition = FormStartPosition.Manual;
            _confirmForm.Location = new Point(ParentForm.Location.X + (ParentForm.Width - _confirmForm.Width) / 2,
                                              ParentForm.Location.Y + (ParentForm.Height - _confirmForm.Height) / 2);
            _confirmForm.Show();
        }

        /// <summary>
        /// Both forms close whatever the answer; the order is placed only on accept, before they
        /// close.
        /// </summary>
        private void DealAcceptDecline(bool confirm)
        {
            if (confirm) PlaceOrder();
            _confirmForm.Close();
            _blanketForm.Close();
        }

        private void PlaceOrder()
        {
            var orderType = (OrderType_ClientTradeReport)_l2OrderFix.Type;
            orderType.Side = orderSideSelector.Side;
            orderType.TradeDate = datePicker.Value;
            // The transaction time joins the day of the date picker with the clock time of the
            // time picker.
            orderType.TransactTime = datePicker.Value.Date + timePicker.Value.TimeOfDay;
            orderType.Account = accountSelector.SelectedAllocator.Account;
            // The order goes out with no order id given.
            _l2OrderFix.PlaceOrderWithOptionalOrderId(null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the whole form holding this control, not just the report.
            ParentForm.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The pricing is unsubscribed before it is disposed.
                _pricing.Unsubscribe();
                _pricing.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        private OrderSideSelector orderSideSelector;
        private Label sizeLbl;
        private TROrderVolumeSelector sizeSelector;
        private Label priceLbl;
        private LadderPriceSelector ladderPriceSelector;
        private TRConsiderationLabel considerationLabel;
        private Label dateLbl;
        private DateTimePicker datePicker;
        private Label timeLbl;
        private DateTimePicker timePicker;
        private Label accountLbl;
        private OrderAccountSelector accountSelector;
        private ConfirmButton btnProceed;
        private GraphicsButton btnCancel;

        /// <summary>
        /// The size selector's Maximum builds the decimal 2147483647 (int.MaxValue) from its low 32
        /// bits, which matches the int cast in OrderSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.orderSideSelector = new L2.CommonControls.DealTicket.OrderSideSelector();
            this.sizeLbl = new System.Windows.Forms.Label();
            this.sizeSelector = new L2.CommonControls.TradeReport.TROrderVolumeSelector();
            this.priceLbl = new System.Windows.Forms.Label();
            this.ladderPriceSelector = new L2.CommonControls.DealTicket.LadderPriceSelector();
            this.considerationLabel = new L2.CommonControls.TradeReport.TRConsiderationLabel();
            this.dateLbl = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.timeLbl = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.accountLbl = new System.Windows.Forms.Label();
            this.accountSelector = new L2.CommonControls.DealTicket.OrderAccountSelector();
            this.btnProceed = new L2.CommonControls.DealTicket.ConfirmButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            ((System.ComponentModel.ISupportInitialize)(this.sizeSelector)).BeginInit();
            this.SuspendLayout();
            //
            // orderSideSelector
            //
            this.orderSideSelector.BackColor = System.Drawing.Color.Transparent;
            this.orderSideSelector.ForeColor = System.Drawing.Color.White;
            this.orderSideSelector.Location = new System.Drawing.Point(4, 3);
            this.orderSideSelector.Name = "orderSideSelector";
            this.orderSideSelector.Size = new System.Drawing.Size(79, 110);
            this.orderSideSelector.TabIndex = 0;
            //
            // sizeLbl
            //
            this.sizeLbl.AutoSize = true;
            this.sizeLbl.ForeColor = System.Drawing.Color.White;
            this.sizeLbl.Location = new System.Drawing.Point(100, 6);
            this.sizeLbl.Name = "sizeLbl";
            this.sizeLbl.Text = "Size";
            //
            // sizeSelector
            //
            this.sizeSelector.Location = new System.Drawing.Point(173, 3);
            this.sizeSelector.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.sizeSelector.Name = "sizeSelector";
            this.sizeSelector.Size = new System.Drawing.Size(100, 22);
            this.sizeSelector.TabIndex = 1;
            this.sizeSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sizeSelector.ThousandsSeparator = true;
            this.sizeSelector.ZeroIsError = true;
            //
            // priceLbl
            //
            this.priceLbl.AutoSize = true;
            this.priceLbl.ForeColor = System.Drawing.Color.White;
            this.priceLbl.Location = new System.Drawing.Point(100, 38);
            this.priceLbl.Name = "priceLbl";
            this.priceLbl.Text = "Price";
            //
            // ladderPriceSelector
            //
            this.ladderPriceSelector.Location = new System.Drawing.Point(173, 35);
            this.ladderPriceSelector.Name = "ladderPriceSelector";
            this.ladderPriceSelector.Size = new System.Drawing.Size(129, 25);
            this.ladderPriceSelector.TabIndex = 2;
            //
            // considerationLabel
            //
            this.considerationLabel.ForeColor = System.Drawing.Color.White;
            this.considerationLabel.Location = new System.Drawing.Point(310, 38);
            this.considerationLabel.Name = "considerationLabel";
            this.considerationLabel.Size = new System.Drawing.Size(120, 16);
            //
            // dateLbl
            //
            this.dateLbl.AutoSize = true;
            this.dateLbl.ForeColor = System.Drawing.Color.White;
            this.dateLbl.Location = new System.Drawing.Point(100, 70);
            this.dateLbl.Name = "dateLbl";
            this.dateLbl.Text = "Date";
            //
            // datePicker
            //
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datePicker.Location = new System.Drawing.Point(173, 67);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(100, 22);
            this.datePicker.TabIndex = 3;
            //
            // timeLbl
            //
            this.timeLbl.AutoSize = true;
            this.timeLbl.ForeColor = System.Drawing.Color.White;
            this.timeLbl.Location = new System.Drawing.Point(285, 70);
            this.timeLbl.Name = "timeLbl";
            this.timeLbl.Text = "Time";
            //
            // timePicker
            //
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(330, 67);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(100, 22);
            this.timePicker.TabIndex = 4;
            //
            // accountLbl
            //
            this.accountLbl.AutoSize = true;
            this.accountLbl.ForeColor = System.Drawing.Color.White;
            this.accountLbl.Location = new System.Drawing.Point(100, 102);
            this.accountLbl.Name = "accountLbl";
            this.accountLbl.Text = "Account";
            //
            // accountSelector
            //
            this.accountSelector.Location = new System.Drawing.Point(173, 99);
            this.accountSelector.Name = "accountSelector";
            this.accountSelector.Size = new System.Drawing.Size(129, 24);
            this.accountSelector.TabIndex = 5;
            //
            // btnProceed
            //
            this.btnProceed.AllowAutoValidation = false;
            this.btnProceed.Enabled = false;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelText = "Proceed";
            this.btnProceed.Location = new System.Drawing.Point(346, 120);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(84, 26);
            this.btnProceed.TabIndex = 6;
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            //
            // btnCancel
            //
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(274, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.Size = new System.Drawing.Size(64, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // ClientTradeReportControl
            //
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.orderSideSelector);
            this.Controls.Add(this.sizeLbl);
            this.Controls.Add(this.sizeSelector);
            this.Controls.Add(this.priceLbl);
            this.Controls.Add(this.ladderPriceSelector);
            this.Controls.Add(this.considerationLabel);
            this.Controls.Add(this.dateLbl);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.timeLbl);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.accountLbl);
            this.Controls.Add(this.accountSelector);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.btnCancel);
            this.Name = "ClientTradeReportControl";
            this.Size = new System.Drawing.Size(440, 150);
            ((System.ComponentModel.ISupportInitialize)(this.sizeSelector)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
