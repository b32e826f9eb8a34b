/*
 * Builds an algorithmic order ticket around one event aggregator, which the child views and the
 * controller share. The constructor creates the aggregator and services, fills the choice lists
 * and hooks aggregator events onto the controls; only then does it create the controller. Edits to
 * order type, account, size and price run TicketChanged, which pushes size and account into the
 * aggregator and recomputes validity. When the aggregator's trade changes, FillTrade copies the
 * ticket into it; Accept and Decline write the answer back into the aggregator.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using L2.Business;
using L2.Business.Algos.EventAggregator;
using L2.Business.Algos.Enumerations;
using L2.Business.Algos.OrderService;
using L2.Business.Algos.StrategyService;
using L2.Business.Algos.Trade;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.CommonControls.Algos.AlgoActionPanel;
using L2.CommonControls.Algos.AlgoDealTicket;
using L2.CommonControls.Algos.AlgoDirectionSelector;
using L2.CommonControls.Algos.AlgoMatrixSelector;
using L2.CommonControls.Algos.AlgoPriceSelector;
using L2.CommonControls.Algos.AlgoStopsAndLimits;

namespace L2.CommonControls.Algos
{
    /// <summary>
    /// The algorithmic order ticket: direction, strategy, order type, risk aversion, account, size
    /// (with the quantity matrix), price (stepped by the tick table), stops and limits and the
    /// action panel, all joined through one event aggregator. Proceed hands the controller a trade
    /// filled from the ticket; the confirmation strip accepts or declines it, and the order's
    /// status shows under it.
    /// </summary>
    public class AlgorithmicDealTicketHost : UserControl, IAlgorithmicDealTicketHostView
    {
        #region Fields

        /// <summary>
        /// Created first in the constructor, because InitializeComponent passes it to the child
        /// views' constructors; it is protected so derived tickets reach the same instance.
        /// </summary>
        protected readonly IAlgorithmicEventAggregator _eventAggregator;
        protected readonly IAlgorithmicOrderService _algorithmicOrderService;
        private readonly IAlgorithmicStrategyService _strategyService;
        private readonly AlgorithmicDealTicketHostController _controller;
        private InstrumentDefinitionClass _instrument;
        /// <summary>
        /// Null for a new order; the WorkingOrder setter records the amended order's id here, and
        /// FillTrade copies it into each trade.
        /// </summary>
        private string _originalClientOrderId;

        #endregion

        #region Constructors

        public AlgorithmicDealTicketHost(IUserManager userManager)
        {
            _eventAggregator = new AlgorithmicEventAggregator();
            _algorithmicOrderService = new AlgorithmicOrderService();
            _strategyService = new AlgorithmicStrategyService(_eventAggregator);
            InitializeComponent();

            // Each item is a name/value model: DisplayMember "Name" shows its text, and FillTrade
            // casts the selection back to read its value.
            comboBoxStrategy.Items.AddRange(_strategyService.Strategies.Select(s => (object)new AlgorithmicStrategyModel(_strategyService.GetStrategyName(s), s)).ToArray());
            // Order types are listed in enum order under their enum names; OrderType reads index 1
            // as Market, so the two agree only while Market is the enum's second value.
            comboBoxOrderType.Items.AddRange(Enum.GetValues(typeof(AlgorithmicOrderType)).Cast<AlgorithmicOrderType>().Select(t => (object)new AlgorithmicOrderTypeModel(t.ToString(), t)).ToArray());
            comboBoxRiskAversion.Items.AddRange(Enum.GetValues(typeof(AlgorithmicRiskAversionType)).Cast<AlgorithmicRiskAversionType>().Select(r => (object)new AlgorithmicRiskAversionModel(r.ToString(), r)).ToArray());
            // The user's own account first when it is one of the accounts dealt on.
            comboBoxAccount.Items.AddRange(AccountManager.Instance.SubAccounts.OrderBy(a => a.Account == userManager.AccountStatic ? 0 : 1).ToArray());
            // The chained assignment runs right to left, account first; the account and order type
            // changes fire TicketChanged through handlers wired in InitializeComponent. Index 0 on
            // an empty list, such as no sub-accounts, throws ArgumentOutOfRangeException.
            comboBoxStrategy.SelectedIndex = comboBoxOrderType.SelectedIndex = comboBoxRiskAversion.SelectedIndex = comboBoxAccount.SelectedIndex = 0;

            // A matrix click sets the aggregator's size, which this handler writes into the
            // spinner; the spinner's own edits go back through TicketChanged.
            _eventAggregator.SizeChanged += (sender, e) => numericUpDownSize.Value = _eventAggregator.Size;
            _eventAggregator.BidChanged += (sender, e) => ShowInstrument();
            _eventAggregator.AskChanged += (sender, e) => ShowInstrument();
            _eventAggregator.DealTicketReset += (sender, e) => ResetTicket();
            _eventAggregator.AlgorithmicTradeChanged += (sender, e) => FillTrade(_eventAggregator.AlgorithmicTrade);
            // These lambdas read _controller at click time, so assigning it a few lines later
            // suffices as long as no click arrives during construction.
            algorithmicActionPanel.ProceedClicked += (sender, e) => _controller.Proceed();
            algorithmicActionPanel.CancelClicked += (sender, e) => _controller.Cancel();

            // CreateController is virtual: a derived override runs before the derived
            // constructor's body, so it can rely only on fields this constructor has already set.
            _controller = CreateController();
            // Runs once directly so the aggregator starts from the ticket's initial state; with
            // the spinner at 0, the ticket starts invalid.
            TicketChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Properties

        /// <summary>The instrument dealt; the aggregator passes it to every part of the ticket.</summary>
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                // The aggregator gets the instrument before the label is redrawn; a null
                // instrument empties the label.
                _instrument = value;
                _eventAggregator.Instrument = value;
                ShowInstrument();
            }
        }

        /// <summary>The working order an amend ticket opens on: the ticket shows it, and the amend replaces it.</summary>
        public BaseOrder WorkingOrder
        {
            // Set-only; a null order throws at the first read of its id.
            set
            {
                _originalClientOrderId = value.OrderId;
                Instrument = InstrumentDefinitionService.Instance.GetInstrument(value.Symbol);
                AlgorithmicStrategyType strategy;
                // The strategy text is matched against enum names; when it does not parse, the
                // strategy selection stays as it was.
                if (Enum.TryParse(value.Strategy, out strategy))
                    comboBoxStrategy.SelectedItem = comboBoxStrategy.Items.Cast<AlgorithmicStrategyModel>().FirstOrDefault(m => m.Value == strategy);
                // A market order selects index 1 and any other type selects index 0, the same
                // mapping OrderType reads back.
                comboBoxOrderType.SelectedIndex = value.OrderTypeId == OrderType_Market.Type ? 1 : 0;
                // An account not in the list leaves no selection, so TicketChanged finds no
                // identifier and marks the ticket invalid.
                comboBoxAccount.SelectedItem = comboBoxAccount.Items.Cast<AccountDefinition>().FirstOrDefault(a => a.Account == value.Account);
                _eventAggregator.Direction = value.Direction;
                // The size reaches the spinner through the SizeChanged handler, and the price
                // selector's ValueChanged runs TicketChanged, so validity is recomputed after
                // these writes.
                _eventAggregator.Size = value.Quantity;
                algorithmicPriceSelector.Value = value.Price;
            }
        }

        public bool IsAccountSelectorEnabled
        {
            get { return comboBoxAccount.Enabled; }
            set { comboBoxAccount.Enabled = value; }
        }

        public string ProceedButtonLabelText
        {
            get { return algorithmicActionPanel.ProceedButtonLabelText; }
            set { algorithmicActionPanel.ProceedButtonLabelText = value; }
        }

        public bool ComboBoxStrategyEnabled
        {
            get { return comboBoxStrategy.Enabled; }
            set { comboBoxStrategy.Enabled = value; }
        }

        public bool ComboBoxOrderTypeEnabled
        {
            get { return comboBoxOrderType.Enabled; }
            set { comboBoxOrderType.Enabled = value; }
        }

        #endregion

        #region Methods

        public void DisableAlgoDirectionSelector()
        {
            algorithmicDirectionSelector.Enabled = false;
        }

        protected virtual AlgorithmicDealTicketHostController CreateController()
        {
            return new AlgorithmicDealTicketHostController(this, _eventAggregator, new AlgorithmicStrategyService(_eventAggregator), _algorithmicOrderService);
        }

        /// <summary>
        /// ViewLoaded is raised after base.OnLoad, so Load event subscribers have already run by
        /// the time its listeners run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ViewLoaded != null) ViewLoaded(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raised only on an explicit dispose and before base.Dispose disposes the child
                // controls, so listeners still see live controls.
                if (ViewClosed != null) ViewClosed(this, EventArgs.Empty);
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private AlgorithmicOrderType OrderType
        {
            // Index 1 is Market; index 0 and any other index, including -1 with nothing selected,
            // read as Limit.
            get { return comboBoxOrderType.SelectedIndex == 1 ? AlgorithmicOrderType.Market : AlgorithmicOrderType.Limit; }
        }

        private void ShowInstrument()
        {
            // Called from another thread once the handle exists, it queues itself on the UI thread
            // and returns; before the handle exists, it writes the label directly.
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(ShowInstrument));
                return;
            }
            // Invariant culture keeps '.' as the decimal point, for example "Name (SYM)   Bid
            // 101.5  Ask 102".
            labelInstrument.Text = _instrument == null ? string.Empty
                : string.Format(CultureInfo.InvariantCulture, "{0} ({1})   Bid {2}  Ask {3}", _instrument.Name, _instrument.Symbol, _eventAggregator.Bid, _eventAggregator.Ask);
        }

        /// <summary>The ticket is valid with an account, a size and, for a limit, a price.</summary>
        private void TicketChanged(object sender, EventArgs e)
        {
            _eventAggregator.Size = numericUpDownSize.Value;
            _eventAggregator.SelectedIdentifier = comboBoxAccount.SelectedItem as AccountDefinition;
            // For a market order the price selector is disabled but keeps its value; FillTrade
            // then leaves the price out of the trade.
            algorithmicPriceSelector.Enabled = OrderType == AlgorithmicOrderType.Limit;
            // For example, a limit order with an account, size 100 and price 0 is invalid and
            // becomes valid at price 10; a market order with size 100 is valid at any price.
            _eventAggregator.IsDealTicketValid = _eventAggregator.SelectedIdentifier != null && numericUpDownSize.Value > 0
                                                 && (OrderType == AlgorithmicOrderType.Market || algorithmicPriceSelector.Value > 0);
        }

        private void FillTrade(AlgorithmicTrade trade)
        {
            // The aggregator's trade is filled in place; the casts expect a strategy and a risk
            // aversion to be selected.
            if (trade == null) return;
            trade.Strategy = ((AlgorithmicStrategyModel)comboBoxStrategy.SelectedItem).Value;
            trade.OrderType = OrderType;
            trade.RiskAversion = ((AlgorithmicRiskAversionModel)comboBoxRiskAversion.SelectedItem).Value;
            trade.Direction = _eventAggregator.Direction;
            trade.Size = numericUpDownSize.Value;
            trade.Price = OrderType == AlgorithmicOrderType.Limit ? algorithmicPriceSelector.Value : (decimal?)null;
            trade.Instrument = _instrument;
            trade.Bid = _eventAggregator.Bid;
            trade.Ask = _eventAggregator.Ask;
            trade.OriginalClientOrderId = _originalClientOrderId;
        }

        private void ResetTicket()
        {
            // Zeroing the spinner runs TicketChanged, which writes size 0 into the aggregator and
            // marks the ticket invalid.
            numericUpDownSize.Value = 0;
            algorithmicPriceSelector.Value = 0;
            SetOrderReportState(EOrderState.NoReport, string.Empty);
        }

        private void ButtonQuantityMatrixOnClick(object sender, EventArgs e)
        {
            algorithmicMatrixSelector.ShowMatrix();
        }

        private void ButtonAcceptOnClick(object sender, EventArgs e)
        {
            // Accept and Decline only write the answer into the aggregator; HideDealConfirm hides
            // the strip, not these handlers.
            _eventAggregator.IsDealAccepted = true;
        }

        private void ButtonDeclineOnClick(object sender, EventArgs e)
        {
            _eventAggregator.IsDealAccepted = false;
        }

        #endregion

        #region IAlgorithmicDealTicketHostView Members

        public event EventHandler ViewLoaded;

        public event EventHandler ViewClosed;

        public void ShowDealConfirm()
        {
            AlgorithmicTrade trade = _eventAggregator.AlgorithmicTrade;
            // For example, a limit trade of 100 at 10.5 reads "<direction> 100 SYM <strategy name>
            // Limit at 10.5?", while a market trade ends "Market?" with no price.
            labelConfirm.Text = string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4}{5}?", trade.Direction, trade.Size,
                _instrument == null ? string.Empty : _instrument.Symbol, _strategyService.GetStrategyName(trade.Strategy), trade.OrderType,
                trade.Price.HasValue ? " at " + trade.Price.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
            panelConfirm.Visible = true;
        }

        public void HideDealConfirm()
        {
            panelConfirm.Visible = false;
        }

        public void SetOrderReportState(EOrderState orderState, string rejectionReason)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => SetOrderReportState(orderState, rejectionReason)));
                return;
            }
            // NoReport clears the text; any other state shows its enum name, followed by ": " and
            // the reason when one is given.
            labelOrderState.Text = orderState == EOrderState.NoReport ? string.Empty
                : string.IsNullOrEmpty(rejectionReason) ? orderState.ToString() : orderState + ": " + rejectionReason;
        }

        public void Cancel()
        {
            // ResetTicket clears the ticket's own controls through the DealTicketReset handler
            // wired in the constructor, when the aggregator raises that event.
            _eventAggregator.ResetDealTicket();
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Protected, unlike the other child views, so derived tickets can reach the action panel.
        /// </summary>
        protected AlgorithmicActionPanelView algorithmicActionPanel;
        private AlgorithmicDirectionSelectorView algorithmicDirectionSelector;
        private AlgorithmicMatrixSelectorView algorithmicMatrixSelector;
        private AlgorithmicPriceSelectorView algorithmicPriceSelector;
        private AlgorithmicStopsAndLimitsView algorithmicStopsAndLimits;
        private Label labelInstrument;
        private Label labelStrategy;
        private ComboBox comboBoxStrategy;
        private Label labelOrderType;
        private ComboBox comboBoxOrderType;
        private Label labelRiskAversion;
        private ComboBox comboBoxRiskAversion;
        private Label labelAccount;
        private ComboBox comboBoxAccount;
        private Label labelSize;
        private NumericUpDownNoWheel numericUpDownSize;
        private Button buttonQuantityMatrix;
        private Label labelPrice;
        private Panel panelConfirm;
        private Label labelConfirm;
        private Button buttonAccept;
        private Button buttonDecline;
        private Label labelOrderState;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.algorithmicActionPanel = new AlgorithmicActionPanelView(_eventAggregator);
            this.algorithmicDirectionSelector = new AlgorithmicDirectionSelectorView(_eventAggregator);
            this.algorithmicMatrixSelector = new AlgorithmicMatrixSelectorView(_eventAggregator);
            this.algorithmicPriceSelector = new AlgorithmicPriceSelectorView(_eventAggregator);
            this.algorithmicStopsAndLimits = new AlgorithmicStopsAndLimitsView(_eventAggregator);
            this.labelInstrument = new System.Windows.Forms.Label();
            this.labelStrategy = new System.Windows.Forms.Label();
            this.comboBoxStrategy = new System.Windows.Forms.ComboBox();
            this.labelOrderType = new System.Windows.Forms.Label();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.labelRiskAversion = new System.Windows.Forms.Label();
            this.comboBoxRiskAversion = new System.Windows.Forms.ComboBox();
            this.labelAccount = new System.Windows.Forms.Label();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.numericUpDownSize = new NumericUpDownNoWheel(false);
            this.buttonQuantityMatrix = new System.Windows.Forms.Button();
            this.labelPrice = new System.Windows.Forms.Label();
            this.panelConfirm = new System.Windows.Forms.Panel();
            this.labelConfirm = new System.Windows.Forms.Label();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonDecline = new System.Windows.Forms.Button();
            this.labelOrderState = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.algorithmicPriceSelector)).BeginInit();
            this.panelConfirm.SuspendLayout();
            this.SuspendLayout();
            //
            // labelInstrument
            //
            this.labelInstrument.ForeColor = System.Drawing.Color.White;
            this.labelInstrument.Location = new System.Drawing.Point(4, 4);
            this.labelInstrument.Name = "labelInstrument";
            this.labelInstrument.Size = new System.Drawing.Size(392, 16);
            //
            // algorithmicDirectionSelector
            //
            this.algorithmicDirectionSelector.Location = new System.Drawing.Point(4, 28);
            this.algorithmicDirectionSelector.Name = "algorithmicDirectionSelector";
            //
            // labelStrategy, comboBoxStrategy
            //
            this.labelStrategy.ForeColor = System.Drawing.Color.White;
            this.labelStrategy.Location = new System.Drawing.Point(70, 27);
            this.labelStrategy.Name = "labelStrategy";
            this.labelStrategy.Size = new System.Drawing.Size(76, 16);
            this.labelStrategy.Text = "Strategy";
            this.comboBoxStrategy.DisplayMember = "Name";
            this.comboBoxStrategy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStrategy.Location = new System.Drawing.Point(150, 24);
            this.comboBoxStrategy.Name = "comboBoxStrategy";
            this.comboBoxStrategy.Size = new System.Drawing.Size(160, 21);
            this.comboBoxStrategy.TabIndex = 0;
            //
            // labelOrderType, comboBoxOrderType
            //
            this.labelOrderType.ForeColor = System.Drawing.Color.White;
            this.labelOrderType.Location = new System.Drawing.Point(70, 51);
            this.labelOrderType.Name = "labelOrderType";
            this.labelOrderType.Size = new System.Drawing.Size(76, 16);
            this.labelOrderType.Text = "Order Type";
            this.comboBoxOrderType.DisplayMember = "Name";
            this.comboBoxOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOrderType.Location = new System.Drawing.Point(150, 48);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(160, 21);
            this.comboBoxOrderType.TabIndex = 1;
            this.comboBoxOrderType.SelectedIndexChanged += new System.EventHandler(this.TicketChanged);
            //
            // labelRiskAversion, comboBoxRiskAversion
            //
            this.labelRiskAversion.ForeColor = System.Drawing.Color.White;
            this.labelRiskAversion.Location = new System.Drawing.Point(70, 75);
            this.labelRiskAversion.Name = "labelRiskAversion";
            this.labelRiskAversion.Size = new System.Drawing.Size(76, 16);
            this.labelRiskAversion.Text = "Risk Aversion";
            this.comboBoxRiskAversion.DisplayMember = "Name";
            this.comboBoxRiskAversion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRiskAversion.Location = new System.Drawing.Point(150, 72);
            this.comboBoxRiskAversion.Name = "comboBoxRiskAversion";
            this.comboBoxRiskAversion.Size = new System.Drawing.Size(160, 21);
            this.comboBoxRiskAversion.TabIndex = 2;
            //
            // labelAccount, comboBoxAccount
            //
            this.labelAccount.ForeColor = System.Drawing.Color.White;
            this.labelAccount.Location = new System.Drawing.Point(70, 99);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new System.Drawing.Size(76, 16);
            this.labelAccount.Text = "Account";
            this.comboBoxAccount.DisplayMember = "Account";
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.Location = new System.Drawing.Point(150, 96);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(160, 21);
            this.comboBoxAccount.TabIndex = 3;
            this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.TicketChanged);
            //
            // labelSize, numericUpDownSize, buttonQuantityMatrix
            //
            this.labelSize.ForeColor = System.Drawing.Color.White;
            this.labelSize.Location = new System.Drawing.Point(70, 123);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(76, 16);
            this.labelSize.Text = "Size";
            this.numericUpDownSize.Location = new System.Drawing.Point(150, 120);
            this.numericUpDownSize.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numericUpDownSize.Name = "numericUpDownSize";
            this.numericUpDownSize.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownSize.TabIndex = 4;
            this.numericUpDownSize.ValueChanged += new System.EventHandler(this.TicketChanged);
            this.buttonQuantityMatrix.BackColor = System.Drawing.Color.Gray;
            this.buttonQuantityMatrix.Location = new System.Drawing.Point(254, 119);
            this.buttonQuantityMatrix.Name = "buttonQuantityMatrix";
            this.buttonQuantityMatrix.Size = new System.Drawing.Size(56, 22);
            this.buttonQuantityMatrix.TabIndex = 5;
            this.buttonQuantityMatrix.Text = "Qty";
            this.buttonQuantityMatrix.Click += new System.EventHandler(this.ButtonQuantityMatrixOnClick);
            //
            // algorithmicMatrixSelector
            //
            this.algorithmicMatrixSelector.Location = new System.Drawing.Point(314, 96);
            this.algorithmicMatrixSelector.Name = "algorithmicMatrixSelector";
            this.algorithmicMatrixSelector.Visible = false;
            //
            // labelPrice, algorithmicPriceSelector
            //
            this.labelPrice.ForeColor = System.Drawing.Color.White;
            this.labelPrice.Location = new System.Drawing.Point(70, 147);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(76, 16);
            this.labelPrice.Text = "Price";
            this.algorithmicPriceSelector.Location = new System.Drawing.Point(150, 144);
            this.algorithmicPriceSelector.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.algorithmicPriceSelector.Name = "algorithmicPriceSelector";
            this.algorithmicPriceSelector.Size = new System.Drawing.Size(100, 20);
            this.algorithmicPriceSelector.TabIndex = 6;
            this.algorithmicPriceSelector.ValueChanged += new System.EventHandler(this.TicketChanged);
            //
            // algorithmicStopsAndLimits
            //
            this.algorithmicStopsAndLimits.Location = new System.Drawing.Point(0, 172);
            this.algorithmicStopsAndLimits.Name = "algorithmicStopsAndLimits";
            //
            // panelConfirm
            //
            this.panelConfirm.Controls.Add(this.labelConfirm);
            this.panelConfirm.Controls.Add(this.buttonAccept);
            this.panelConfirm.Controls.Add(this.buttonDecline);
            this.panelConfirm.Location = new System.Drawing.Point(0, 232);
            this.panelConfirm.Name = "panelConfirm";
            this.panelConfirm.Size = new System.Drawing.Size(400, 28);
            this.panelConfirm.Visible = false;
            this.labelConfirm.ForeColor = System.Drawing.Color.Yellow;
            this.labelConfirm.Location = new System.Drawing.Point(4, 6);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Size = new System.Drawing.Size(252, 16);
            this.buttonAccept.BackColor = System.Drawing.Color.Gray;
            this.buttonAccept.Location = new System.Drawing.Point(260, 3);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(64, 22);
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.Click += new System.EventHandler(this.ButtonAcceptOnClick);
            this.buttonDecline.BackColor = System.Drawing.Color.Gray;
            this.buttonDecline.Location = new System.Drawing.Point(330, 3);
            this.buttonDecline.Name = "buttonDecline";
            this.buttonDecline.Size = new System.Drawing.Size(64, 22);
            this.buttonDecline.Text = "Decline";
            this.buttonDecline.Click += new System.EventHandler(this.ButtonDeclineOnClick);
            //
            // labelOrderState
            //
            this.labelOrderState.ForeColor = System.Drawing.Color.White;
            this.labelOrderState.Location = new System.Drawing.Point(4, 264);
            this.labelOrderState.Name = "labelOrderState";
            this.labelOrderState.Size = new System.Drawing.Size(392, 16);
            //
            // algorithmicActionPanel
            //
            this.algorithmicActionPanel.Location = new System.Drawing.Point(0, 284);
            this.algorithmicActionPanel.Name = "algorithmicActionPanel";
            //
            // AlgorithmicDealTicketHost
            //
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.algorithmicMatrixSelector);
            this.Controls.Add(this.labelInstrument);
            this.Controls.Add(this.algorithmicDirectionSelector);
            this.Controls.Add(this.labelStrategy);
            this.Controls.Add(this.comboBoxStrategy);
            this.Controls.Add(this.labelOrderType);
            this.Controls.Add(this.comboBoxOrderType);
            this.Controls.Add(this.labelRiskAversion);
            this.Controls.Add(this.comboBoxRiskAversion);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.comboBoxAccount);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.numericUpDownSize);
            this.Controls.Add(this.buttonQuantityMatrix);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.algorithmicPriceSelector);
            this.Controls.Add(this.algorithmicStopsAndLimits);
            this.Controls.Add(this.panelConfirm);
            this.Controls.Add(this.labelOrderState);
            this.Controls.Add(this.algorithmicActionPanel);
            this.Name = "AlgorithmicDealTicketHost";
            this.Size = new System.Drawing.Size(400, 316);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.algorithmicPriceSelector)).EndInit();
            this.panelConfirm.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
