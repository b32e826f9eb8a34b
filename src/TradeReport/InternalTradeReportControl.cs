/*
 * A Windows Forms control that collects an internal trade report (side, size, price, settlement
 * offset, trade type, counterparty, trade date and time, conditions, account) and books it as an
 * order. Setting Instrument drives the flow: the account selector is rebuilt for the instrument's
 * kind, then InstrumentChanged runs PublishInstrument, whose SetupOrder creates a fresh
 * L2Order_Fix and raises OrderChanged so PublishOrder hands that order to every child control.
 * Each input change runs InputChanged, which re-validates, enables Proceed and decides again
 * whether the clearing account selector is active. Proceed opens a confirm form over a blanket
 * form. Accepting it calls PlaceOrder, which copies the inputs into the order's
 * OrderType_InternalTradeReport and sends it through the REST trade capture service when the
 * feature flag is set, or through PlaceOrderWithOptionalOrderId otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;
using L2.Business.TradeCaptureService;
using L2.CommonControls.AccountControls;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.Enums;
using L2.CommonControls.TradeReport;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.TradeReport
{
    public partial class InternalTradeReportControl : UserControl, ITradeReportInternalControl
    {
        /// <summary>
        /// Each of the three controllers wraps one panel built in InitializeComponent, so they are
        /// created in the constructor after that call, and PublishOrder gives each one the current
        /// order.
        /// </summary>
        private readonly PriceDiscoveryController _priceDiscoveryController;
        /// <summary>
        /// Pricing source for the instrument: it feeds bid, ask and default prices to the ladder
        /// through pricingReady, and market prices to the order through UpdateOrderPrices.
        /// </summary>
        private readonly SimplePricing _pricing = new SimplePricing();
        private readonly DirectedOrdersController _directedOrdersController;
        private readonly POACheckController _pOACheckController;
        /// <summary>
        /// Built with the same feature flag that PlaceOrder checks; its trade type data arrives
        /// later through TradeTypesDataLoaded.
        /// </summary>
        private TradeReportModel _model = new TradeReportModel(TradeCaptureFeatureFlagService.HasFeatureFlag());


        #region L2 Infrastructure

        //	Properties
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                // Reference comparison, so assigning the same instrument object again does not
                // build a new order or reset the account list.
                if (!ReferenceEquals(_instrument, value))
                {
                    _instrument = value;
                    // The account selector is rebuilt before InstrumentChanged fires, so
                    // PublishOrder copies an account from the new list into the new order. The
                    // event is raised without a null check because the constructor always
                    // subscribes PublishInstrument.
                    InitialiseAccountSelector();
                    InstrumentChanged();
                    CheckDisplayClearingAccounts();
                }
            }
        }

        /// <summary>
        /// These two strings are the booking type combo's items and also the keys GetBookingType
        /// maps to "0" and "1", so changing the text changes what is booked.
        /// </summary>
        private const string BookingTypeRegular = "Regular";
        private const string BookingTypeContractForDifference = "CFD";
        private InstrumentDefinitionClass _instrument;

        public double OrderPrice
        {
            get { return ladderPriceSelector.Value; }
            set { ladderPriceSelector.Value = value; }
        }

        public int OrderSize
        {
            // The cast truncates any fraction. The selector's Maximum is Int32.MaxValue, so the
            // value fits an int.
            get { return (int) sizeSelector.Value; }
            set { sizeSelector.Value = value; }
        }

        public TradeDirection OrderSide
        {
            get { return orderSideSelector.Side; }
            set { orderSideSelector.Side = value; }
        }

        public L2Order_Fix Order
        {
            get { return L2OrderFix; }
        }

        /// <summary>
        /// This control always reports itself as internal.
        /// </summary>
        public bool Internal
        {
            get { return true; }
        }

        public int MyHeight
        {
            // Fixed value that does not follow the control's designed Size.
            get
            {
                return 293;
            }
        }

        //	Events
        public event MethodInvoker OrderChanged;

        public event MethodInvoker InstrumentChanged;

        #endregion //for panel connections

        #region IPanel Implementation

        /// <summary>
        /// Hidden from the designer; the setter raises DefaultAccountChanged only when the text
        /// actually changes, and that event pushes the value into the account selector.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultAccount
        {
            get { return _defaultAccount; }
            set
            {
                if (_defaultAccount != value)
                {
                    _defaultAccount = value;
                    DefaultAccountChanged();
                }
            }
        }
        #endregion

        //    Variables
        private readonly Translator _translator = Translator.Instance;
        private OrderAccountSelector _accountSelector;
        /// <summary>
        /// The order under construction. It stays null until an instrument is set and SetupOrder
        /// gets an order back, and every instrument change replaces it.
        /// </summary>
        private L2Order_Fix L2OrderFix;
        private Label _accountLbl;
        private string _defaultAccount;
        public event MethodInvoker DefaultAccountChanged;
        /// <summary>
        /// Account item remembered while Book Swap is ticked, so it can be restored when the box is
        /// cleared.
        /// </summary>
        private AccountComboBoxItem _currentAccountCache;
        /// <summary>
        /// Both forms live from Proceed until DealAcceptDecline closes them.
        /// </summary>
        private BlanketForm _blanketForm;
        private TRConfirmForm _confirmForm;

        /// <summary>
        /// Designer and default construction use the shared user manager.
        /// </summary>
        public InternalTradeReportControl() : this(UserManager.Instance)
        {
        }

        //	Constructors
        public InternalTradeReportControl(IUserManager userManager)
        {
            // Stored before InitializeComponent and SetupControls because SetupControls reads user
            // features.
            _userManager = userManager;
            InitializeComponent();
            // The handler is attached before RequestData, so a load that completes at once is not
            // missed.
            _model.TradeTypesDataLoaded += _model_TradeTypesDataLoaded;
            _model.RequestData();
            // SetupControls creates _accountSelector, and SetupEventHandlers subscribes to it, so
            // this order must stay.
            SetupControls();
            SetupEventHandlers();
            sizeSelector.AllowBackgroundSetting = true;
            if (ladderPriceSelector.InternalPriceSelector != null) ladderPriceSelector.InternalPriceSelector.AllowBackgroundSetting = true;
            _directedOrdersController = new DirectedOrdersController(directedOrderPanel1, null);
            _pOACheckController = new POACheckController(poaCheckPanel1);
            _priceDiscoveryController = new PriceDiscoveryController(priceDiscoveryPanel1.CheckBox);

            comboClearingAccounts.SelectedIndexChanged += ComboClearingAccounts_SelectedIndexChanged;

            // The clearing selector stays disabled until CheckDisplayClearingAccounts decides to
            // show it; the IGUser flag below only controls whether it is visible at all.
            comboClearingAccounts.Enabled = false;

            if (!_userManager.IGUser)
            {
                comboClearingAccounts.Visible = false;
                labelClearingAccounts.Visible = false;
            }
            else
            {
                comboClearingAccounts.Visible = true;
                labelClearingAccounts.Visible = true;
            }
        }

        #region Model Communication

        /// <summary>
        /// The model may raise this off the UI thread, so the call is re-posted with BeginInvoke.
        /// InputChanged is attached only after the items load, so filling the combo does not
        /// trigger validation.
        /// </summary>
        private void _model_TradeTypesDataLoaded(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(_model_TradeTypesDataLoaded));
                return;
            }

            this.tradeTypeCombo.LoadData(this._model.TradeTypeData);
            this.tradeTypeCombo.SelectedIndexChanged += InputChanged;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Index 0 means no override, so the order's clearing account goes back to null; any other
        /// index copies the chosen account into the order if one exists.
        /// </summary>
        private void ComboClearingAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tmp = null;

            if (comboClearingAccounts.SelectedIndex != 0)
            {
                tmp = comboClearingAccounts.GetSelectedClearingAccount();
            }

            if (L2OrderFix != null)
            {
                L2OrderFix.ClearingAccount = tmp;
            }
        }

        private void SetupControls()
        {
            orderSideSelector.PastTense = true;
            // Matches the 1 to 25 range InputValid accepts; this replaces the Maximum of 5 set in
            // InitializeComponent, which runs earlier.
            settlementDateSelector.Maximum = 25;


            CreateAccountLabelCtl();
            CreateAccountSelectorCtl();

            matrixSelector.VolumeSelector = sizeSelector;
            // Places the popup above the matrix icon, shifted 5 pixels left and lifted by the
            // icon's height plus 2 pixels.
            matrixSelector.Location = new Point(pictureMatrix.Left - 5, pictureMatrix.Top - pictureMatrix.Height - 2);
            matrixSelector.VolumeMultiplier = 1000;
            // The values and their display labels are two 3 by 3 grids that must stay in step cell
            // for cell.
            matrixSelector.ValuesForButtons = new double[,] { { 1, 2.5, 5 }, { 10, 25, 50 }, { 75, 100, 250 } };
            matrixSelector.DisplayValuesForButtons = new[,] { { "1", "2.5", "5" }, { "10", "25", "50" }
                                                                            , { "75", "100", "250" } };

            // Both check boxes are hidden in InitializeComponent and shown here only for users
            // with the feature; InitialiseForSiteType can hide Book Swap again.
            if (_userManager.HasFeature("BookSwapInTradeReports"))
            {
                chkBookSwap.Visible = true;
            }

            if (_userManager.IGUser && _userManager.HasFeature("BedAndISAEnabled"))
            {
                checkBoxBedAndIsa.Visible = true;
            }
        }

        private void CreateAccountLabelCtl()
        {
            // Built in code rather than in InitializeComponent, with a fixed position next to the
            // account selector.
            _accountLbl = new Label();
            _accountLbl.AutoSize = true;
            _accountLbl.Text = _translator.GetWord("Account");
            _accountLbl.ForeColor = Color.White;
            _accountLbl.Location = new Point(75, 280);
            _accountLbl.Name = "accountLbl";
            Controls.Add(_accountLbl);
        }

        private void CreateAccountSelectorCtl()
        {
            // ShowProfiles lets the list offer profiles, including the "Quick Profile" entry that
            // InputValid checks.
            _accountSelector = new OrderAccountSelector();
            _accountSelector.Location = new Point(130, 275);
            _accountSelector.ShowProfiles = true;
            Controls.Add(_accountSelector);
        }

        /// <summary>
        /// Every input's change event goes to one of the InputChanged overloads, so any edit
        /// re-validates the form.
        /// </summary>
        private void SetupEventHandlers()
        {
            DefaultAccountChanged += OnDefaultAccountChanged;
            EnabledChanged += enableSelectors;
            InstrumentChanged += PublishInstrument;
            OrderChanged += PublishOrder;
            orderSideSelector.SideSelected += InputChanged;
            sizeSelector.ValueChanged += InputChanged;
            ladderPriceSelector.ValueChanged += InputChanged;
            settlementDateSelector.ValueChanged += InputChanged;
            comboBoxBookingType.SelectedIndexChanged += InputChanged;
            counterpartyCombo.SelectedIndexChanged += InputChanged;
            _pricing.PricingReady += pricingReady;
            _pricing.OrderPricesUpdated += UpdateOrderPrices;
            datePicker.ValueChanged += datePicker_ValueChanged;
            sizeSelector.PlusEntered += orderVolumeSelector_PlusEntered;
            sizeSelector.MinusEntered += orderVolumeSelector_MinusEntered;
            _accountSelector.SelectedIndexChanged += AccountSelectorOnSelectedIndexChanged;
            quickProfileButton.QpFormClosing += InputChanged;
        }

        /// <summary>
        /// Selecting a master account shows the booking type with CFD preselected; any other choice
        /// clears and hides it. The booking type is set first because CheckDisplayClearingAccounts
        /// reads it.
        /// </summary>
        private void AccountSelectorOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            if (_accountSelector != null && _accountSelector.SelectedAllocator is MasterAccountDefinition)
            {
                comboBoxBookingType.SelectedItem = BookingTypeContractForDifference;
                labelBookingType.Visible = true;
                comboBoxBookingType.Visible = true;
            }
            else
            {
                comboBoxBookingType.SelectedItem = null;
                labelBookingType.Visible = false;
                comboBoxBookingType.Visible = false;
            }

            CheckDisplayClearingAccounts();

            // The POA panel and validation follow the new allocator.
            _pOACheckController.AccountChanged(_accountSelector.SelectedAllocator);
            InputChanged(sender, eventArgs);
        }

        /// <summary>
        /// The clearing selector is active only when a physical account is selected, the user may
        /// override clearing accounts, the side is Sell and the booking type is not CFD. For
        /// example, a master account on Sell gets CFD from AccountSelectorOnSelectedIndexChanged,
        /// so the selector is hidden.
        /// </summary>
        private void CheckDisplayClearingAccounts()
        {
            var doDisplay = false;

            if (_accountSelector != null && _accountSelector.SelectedAccount != null)
            {
                if (_accountSelector.SelectedAccount.IsPhysicalAccount && _userManager.OverrideClearingAccounts && orderSideSelector.Side == TradeDirection.Sell)
                {
                    doDisplay = true;
                }
            }

            if (doDisplay & comboBoxBookingType.SelectedItem != null)
            {
                if (comboBoxBookingType.SelectedItem.ToString() == BookingTypeContractForDifference)
                {
                    doDisplay = false;
                }
            }

            if (doDisplay)
            {
                ShowCearingAccounts();

                // Accounts are requested only when the order has an instrument and an allocator is
                // selected, since the request needs its symbol, exchange and account.
                if (L2OrderFix != null && L2OrderFix.Instrument != null && _accountSelector.SelectedAllocator != null)
                {
                    comboClearingAccounts.RequestClearingAccounts(L2OrderFix.Instrument.Symbol,
                                                                  L2OrderFix.Instrument.SecurityExchange,
                                                                  _accountSelector.SelectedAllocator.Account);
                }
            }
            else
            {
                HideClearingAccounts();
            }
        }

        private void ShowCearingAccounts()
        {
            comboClearingAccounts.Enabled = true;
            comboClearingAccounts.Initialise();
        }

        /// <summary>
        /// Besides disabling the selector, this returns it to the no-override entry and clears the
        /// order's clearing account, so a value picked earlier is not booked.
        /// </summary>
        private void HideClearingAccounts()
        {
            comboClearingAccounts.Enabled = false;

            if (comboClearingAccounts.Items.Count > 0)
            {
                comboClearingAccounts.SelectedIndex = 0;
            }

            if (L2OrderFix != null)
            {
                L2OrderFix.ClearingAccount = null;
            }
        }

        /// <summary>
        /// The booking type items are added here, not in the constructor, so until the control
        /// loads the combo has no items for a selection to match.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            comboBoxBookingType.Items.Add(BookingTypeContractForDifference);
            comboBoxBookingType.Items.Add(BookingTypeRegular);
            PerformTranslations();
        }

        private void PerformTranslations()
        {
            sizeLbl.Text = _translator.GetWord("Size");
            priceLbl.Text = _translator.GetWord("Price");
            tradeTypeLbl.Text = _translator.GetWord("TradeReport_TradeType");
            counterpartyLbl.Text = _translator.GetWord("TradeReport_CounterParty");
            timeLbl.Text = _translator.GetWord("Time");
            settlementLbl.Text = _translator.GetWord("TradeReport_SettlementT");
            conditionsLbl.Text = _translator.GetWord("TradeReport_Conditions");
            dateLbl.Text = _translator.GetWord("Date");
            localCheckBox.Text = _translator.GetWord("Local");

            btnCancel.LabelText = _translator.GetWord("Cancel");
            btnProceed.LabelText = _translator.GetWord("Proceed");
        }

        /// <summary>
        /// Typing minus in the size box chooses Sell, and plus chooses Buy in the handler below.
        /// </summary>
        private void orderVolumeSelector_MinusEntered(object sender, EventArgs e)
        {
            orderSideSelector.Side = TradeDirection.Sell;
        }

        private void orderVolumeSelector_PlusEntered(object sender, EventArgs e)
        {
            orderSideSelector.Side = TradeDirection.Buy;
        }

        /// <summary>
        /// Returns early while no window handle exists, since Invoke needs one. Reset also calls
        /// this to reapply the default account.
        /// </summary>
        private void OnDefaultAccountChanged()
        {
            if (!IsHandleCreated) return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(OnDefaultAccountChanged));
                return;
            }

            _accountSelector.DefaultAccountNumber = DefaultAccount;
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            // SetupOrder builds an OrderType_InternalTradeReport, so the trade date is only
            // written here if that type derives from OrderType_TradeReport. Nothing is written
            // while no order exists.
            OrderType_TradeReport orderType = L2OrderFix == null ? null : L2OrderFix.Type as OrderType_TradeReport;
            if (orderType != null)
            {
                orderType.TradeDate = datePicker.Value;
            }

            // Runs even when no order exists, so the settlement label follows the new date.
            settlementDateSelector.RefreshLabelAndOrder();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Runs on every EnabledChanged, whatever the new value, turning both selectors on and
        /// lifting their upper limits to Int32.MaxValue.
        /// </summary>
        private void enableSelectors(object sender, EventArgs e)
        {
            sizeSelector.Enabled = true;
            sizeSelector.LimitHigh = System.Int32.MaxValue;

            ladderPriceSelector.Enabled = true;
            ladderPriceSelector.LimitHigh = System.Int32.MaxValue;
            ladderPriceSelector.Minimum = 0;
        }

        /// <summary>
        /// Pricing is pointed at the instrument before SetupOrder, and SetupOrder's OrderChanged
        /// republishes the new order before the ladder and label get the instrument.
        /// </summary>
        private void PublishInstrument()
        {
            _pricing.Instrument = Instrument;
            SetupOrder();

            ladderPriceSelector.Instrument = Instrument;
            priceLbl.Instrument = Instrument;
            ladderPriceSelector.Focus();
        }

        /// <summary>
        /// Hands the current order to each child control and controller. SetupOrder raises
        /// OrderChanged only after a non-null order, which this method dereferences.
        /// </summary>
        private void PublishOrder()
        {
            btnProceed.L2OrderFix = L2OrderFix;
            orderSideSelector.L2OrderFix = L2OrderFix;
            ladderPriceSelector.L2OrderFix = L2OrderFix;
            settlementDateSelector.L2OrderFix = L2OrderFix;
            tradeTypeCombo.L2OrderFix = L2OrderFix;
            counterpartyCombo.L2OrderFix = L2OrderFix;
            conditionsBox.L2OrderFix = L2OrderFix;
            // The order starts with the account currently selected.
            L2OrderFix.AccountProfile = _accountSelector.SelectedAccount;
            _accountSelector.L2OrderFix = L2OrderFix;
            quickProfileButton.L2OrderFix = L2OrderFix;
            _directedOrdersController.L2Order = L2OrderFix;
            _pOACheckController.L2Order = L2OrderFix;
            _priceDiscoveryController.L2Order = L2OrderFix;
        }

        private void priceUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The price box turns light coral while the price is zero or below.
            ladderPriceSelector.BackColor = (ladderPriceSelector.Value > 0)
                                                             ? Color.White
                                                             : Color.LightCoral;
        }

        private void sizeUpDown_ValueChanged(object sender, EventArgs e)
        {
            sizeSelector.BackColor = (sizeSelector.Value > 0)
                                              ? Color.White
                                              : Color.LightCoral;
        }

        /// <summary>
        /// Builds the confirm form only for valid input. The parent and blanket forms are set
        /// TopMost so the confirm form owned by the blanket stays in front.
        /// </summary>
        private void btnProceed_Click(object sender, EventArgs e)
        {
            if (InputValid())
            {

                _confirmForm = new TRConfirmForm
                                  {
                                     Direction = orderSideSelector.Side,
                                     IsBedAndIsa = checkBoxBedAndIsa.Checked,
                                     SettlementIncrement = (int) settlementDateSelector.Value,
                                     SettlementDate = settlementDateSelector.SettlementDate,
                                     Market = Instrument.Symbol ?? string.Empty,
                                     Quantity = String.Format("{0:0,0}", sizeSelector.Value),
                                     Consideration = GetConsideration(),
                                     Price = Instrument.FormatPriceAsString(ladderPriceSelector.Value),
                                    ShowAccount = false
                                  };

                _confirmForm.OnDealAcceptedOrDeclined += DealAcceptDecline;

                // The counterparty is shown only when Book Swap is not ticked.
                if (counterpartyCombo.Value != null && ! chkBookSwap.Checked)
                {
                    _confirmForm.Counterparty = counterpartyCombo.Value.PartyId;
                }

                ParentForm.TopMost = true;

                _blanketForm = new BlanketForm(ParentForm) { TopMost = true };
                _blanketForm.Show();

                _confirmForm.Owner = _blanketForm;
                _confirmForm.TopMost = true;
                _confirmForm.StartPosition = FormStartPosition.Manual;

                // Centres on the parent form; for a parent at (100, 100) sized 548 by 400 and a
                // 300 by 200 confirm form, the location is (224, 200).
                _confirmForm.Location = new Point(ParentForm.Location.X + (ParentForm.Width - _confirmForm.Width) / 2,
                                                ParentForm.Location.Y + (ParentForm.Height - _confirmForm.Height) / 2);
                _confirmForm.Show();
            }
        }

        /// <summary>
        /// Pricing, the Proceed button and the ladder follow the new side, and the ladder's default
        /// price is read again after _pricing has the side.
        /// </summary>
        private void orderSideSelector_SideSelected(object sender, object e)
        {
            _pricing.Side = orderSideSelector.Side;
            btnProceed.Side = orderSideSelector.Side;
            this.ladderPriceSelector.Side = orderSideSelector.Side;
            ladderPriceSelector.DefaultValue = _pricing.InstrumentDefaultPrice;
        }

        /// <summary>
        /// Raised by _pricing when quotes are available; it copies the default price, bid and ask
        /// onto the ladder.
        /// </summary>
        private void pricingReady()
        {
            ladderPriceSelector.DefaultValue = _pricing.InstrumentDefaultPrice;
            ladderPriceSelector.Bid = _pricing.Bid;
            ladderPriceSelector.Ask = _pricing.Ask;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the inputs back to their starting values (no side, empty size and price, T+2, CFD
        /// booking, first counterparty, current date and time, Local ticked) without creating a new
        /// order.
        /// </summary>
        public void Reset()
        {
            orderSideSelector.Side = TradeDirection.NotSet;
            sizeSelector.Value = 0;
            sizeSelector.ResetText();
            sizeSelector.ResetText();
            ladderPriceSelector.DefaultValue = _pricing.InstrumentAveragePrice;
            ladderPriceSelector.Value = 0;
            ladderPriceSelector.ResetText();
            ladderPriceSelector.ResetText();
            settlementDateSelector.Value = 2;
            comboBoxBookingType.SelectedItem = BookingTypeContractForDifference;
            if (counterpartyCombo.Items.Count > 0) counterpartyCombo.SelectedIndex = 0;
            timePicker.Value = DateTime.Now;
            datePicker.Value = DateTime.Now;
            conditionsBox.SelectedIndex = -1;
            localCheckBox.Checked = true;

            if (checkBoxBedAndIsa.Visible)
                checkBoxBedAndIsa.Checked = false;

            if (chkBookSwap.Visible)
                chkBookSwap.Checked = false;
            
            OnDefaultAccountChanged();
        }

        /// <summary>
        /// After Reset, this also clears pricing and sets the default price to zero, replacing the
        /// average price Reset loaded.
        /// </summary>
        public void Nullify()
        {
            Reset();
            _pricing.Nullify();
            ladderPriceSelector.DefaultValue = 0;
        }

        /// <summary>
        /// Clearing the instrument before setting it again gives _pricing two assignments, so the
        /// current instrument is applied again even when it has not changed.
        /// </summary>
        public void SetupPrices()
        {
            _pricing.Instrument = null;
            _pricing.Instrument = Instrument;
        }

        #endregion

        #region Private Methods & EventHandlers
        private void SetupOrder()
        {
            // If the order manager does not return an L2Order_Fix, the method stops before
            // OrderChanged, so child controls keep any previous order.
            L2OrderFix = L2OrderManager.GetInstance(false).NewOrder(Instrument) as L2Order_Fix;

            if (L2OrderFix == null) return;

            // Each new order gets an internal trade report type with an empty bargain condition
            // list.
            L2OrderFix.Type = new OrderType_InternalTradeReport(Instrument);
            List<string> bargainConditions = new List<string>();
            OrderType_InternalTradeReport orderType = L2OrderFix.Type as OrderType_InternalTradeReport;
            orderType.BargainConditions = bargainConditions;

            OrderChanged();
        }

        /// <summary>
        /// Raised by _pricing; prices are dropped while no order exists.
        /// </summary>
        private void UpdateOrderPrices()
        {
            if (L2OrderFix == null)
                return;

            L2OrderFix.MarketPrices = _pricing.OrderPrices;
        }

        private readonly IUserManager _userManager;

        /// <summary>
        /// A zero size or price has its text cleared so the box shows empty rather than 0. The
        /// clearing account check runs again because the side or account may have changed.
        /// </summary>
        private void InputChanged()
        {
            if (sizeSelector.Value == 0)
            {
                sizeSelector.ResetText();
                sizeSelector.ResetText();
            }

            if (ladderPriceSelector.Value == 0)
            {
                ladderPriceSelector.ResetText();
                ladderPriceSelector.ResetText();
            }

           

            btnProceed.Enabled = InputValid();

            CheckDisplayClearingAccounts();
        }

        /// <summary>
        /// Two overloads let handlers with object and EventArgs signatures share one body.
        /// </summary>
        private void InputChanged(object sender, object e)
        {
            InputChanged();
        }

        private void InputChanged(object sender, EventArgs e)
        {
            InputChanged();
        }

        /// <summary>
        /// Valid input needs Buy or Sell (not NotSet or Cross), non-zero size and price, a
        /// settlement offset from 1 to 25, a trade type, and a selected, valid counterparty. A
        /// "Quick Profile" account also needs a ProfileDefinition with at least one map entry on
        /// the order, so an order must exist in that case.
        /// </summary>
        private bool InputValid()
        {
            if (orderSideSelector.Side == TradeDirection.NotSet || orderSideSelector.Side == TradeDirection.Cross)
                return false;

            if (sizeSelector.Value == 0)
                return false;

            if (ladderPriceSelector.Value == 0)
                return false;

            if (settlementDateSelector.Value > 25 || settlementDateSelector.Value < 1)
                return false;

            if (tradeTypeCombo.SelectedIndex == -1 || counterpartyCombo.SelectedIndex == -1 || !counterpartyCombo.IsValid)
                return false;

            if (_accountSelector.SelectedProfile != null && _accountSelector.SelectedProfile.Account == "Quick Profile")
            {
                var profile = L2OrderFix.AccountProfile as ProfileDefinition;
                if (profile == null || profile.map.Count <= 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Whether the deal is accepted or declined, the parent leaves TopMost and both forms
        /// close; only acceptance places the order.
        /// </summary>
        private void DealAcceptDecline(bool confirm)
        {
            if (confirm)
                PlaceOrder();

            ParentForm.TopMost = false;
            _confirmForm.Close();
            _blanketForm.Close();
        }

        private void PlaceOrder()
        {
            // The order is reset first, then every field is written again from the current inputs.
            L2OrderFix.Reset();
            OrderType_InternalTradeReport orderType = (OrderType_InternalTradeReport)L2OrderFix.Type;
            orderType.Side = orderSideSelector.Side;
            orderType.Size = (int)sizeSelector.Value;
            orderType.TradeDate = datePicker.Value;
            // The date comes from datePicker and the hours, minutes and seconds from timePicker,
            // so a date of the 5th with a time of 14:05:09 gives 14:05:09 on the 5th, with zero
            // milliseconds.
            orderType.TransactTime = new DateTime(datePicker.Value.Year, datePicker.Value.Month, datePicker.Value.Day,
                                                  timePicker.Value.Hour, timePicker.Value.Minute, timePicker.Value.Second);
            orderType.Local = localCheckBox.Checked;
            orderType.DealingCapacity = "P";
            orderType.BookingType = GetBookingType();
            orderType.IsBedAndIsa = checkBoxBedAndIsa.Checked;
            orderType.IsSwap = chkBookSwap.Checked;

            // A commission override from the confirm form is copied; without one the commission is
            // None, zero and no comment.
            if (_confirmForm != null && _confirmForm.CommissionOverride != null)
            {
                orderType.CommissionType = _confirmForm.CommissionOverride.CommissionType;
                orderType.CommissionAmount = _confirmForm.CommissionOverride.Amount;
                orderType.CommissionComment = _confirmForm.CommissionOverride.Comment;
            }
            else
            {
                orderType.CommissionType = L2.Business.OrderManager.CommissionOverride.CommissionType.None;
                orderType.CommissionAmount = 0;
                orderType.CommissionComment = null;
            }

            if (counterpartyCombo.Value != null)
            {
                orderType.PartyDetails = counterpartyCombo.Value;
            }

            // The selected account is preferred; the allocator's account is used only when no
            // account is selected.
            if (_accountSelector.SelectedAccount != null)
            {
                orderType.Account = _accountSelector.SelectedAccount.Account;
            }
            else if (_accountSelector.SelectedAllocator != null)
            {
                orderType.Account = _accountSelector.SelectedAllocator.Account;
            }

            L2OrderFix.Quantity = sizeSelector.Value;

            L2OrderFix.IncludeSide = false;

            if (TradeCaptureFeatureFlagService.HasFeatureFlag())
            {
                // Runs on a pool thread and is not awaited, so PlaceOrder returns and the forms
                // close before booking finishes.
                Task.Run((() => PlaceOrderRest()));
            }

            else
                L2OrderFix.PlaceOrderWithOptionalOrderId();
        }

        /// <summary>Books the report through the trade capture service; the order report shows its answer.</summary>
        private async Task PlaceOrderRest()
        {
            try
            {
                await L2OrderFix.TryPlaceOrderAsync(L2.Business.Rest.Comms.TradeReportServiceFactory.CreateTradeCaptureRestService());
            }
            catch (Exception ex)
            {
                // The task is not observed, so a failure is shown here or not at all.
                BeginInvoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
            }
        }

        /// <summary>
        /// Null unless a master account is the allocator; CFD maps to "1", Regular to "0", and no
        /// selection to null.
        /// </summary>
        private string GetBookingType()
        {
            if (_accountSelector == null || !(_accountSelector.SelectedAllocator is MasterAccountDefinition)) return null;

            var tmp = comboBoxBookingType.SelectedItem as string;

            if (tmp == BookingTypeContractForDifference)
                return "1";

            if (tmp == BookingTypeRegular)
                return "0";

            return null;
        }

        /// <summary>
        /// Consideration is price times size divided by the currency's factor. For price 250, size
        /// 1,000 and a factor of 100 the result is 2,500, shown as the consideration currency
        /// followed by " 2,500.00". A zero result shows the currency alone.
        /// </summary>
        private string GetConsideration()
        {
            var considerationQty = ((ladderPriceSelector.Value*sizeSelector.Value.ToDouble())/Currency.ConsiderationFactor(Instrument.Currency));
            return Currency.ConsiderationCurrency(Instrument.Currency) + (considerationQty == 0 ? "" : string.Format(" {0:0,0.00}", considerationQty));
        }

        #endregion

        #region Designer Generated Code

        private System.ComponentModel.IContainer components = null;

        private L2.CommonControls.DealTicket.OrderSideSelector orderSideSelector;
        private L2.CommonControls.TradeReport.VolumeSelector sizeSelector;
        private System.Windows.Forms.Label sizeLbl;
        private LadderPriceSelector ladderPriceSelector;
        private L2.CommonControls.DealTicket.ResetButton btnReset;
        private System.Windows.Forms.Label tradeTypeLbl;
        private L2.CommonControls.TradeReport.TradeTypeCombo tradeTypeCombo;
        private System.Windows.Forms.Label counterpartyLbl;
        private L2.CommonControls.TradeReport.CounterpartyCombo counterpartyCombo;
        private System.Windows.Forms.ComboBox comboBoxBookingType;
        private System.Windows.Forms.Label labelBookingType;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.Label timeLbl;
        private System.Windows.Forms.Label dateLbl;
        private System.Windows.Forms.DateTimePicker datePicker;
        private L2.CommonControls.TradeReport.SettlementDateSelector settlementDateSelector;
        private System.Windows.Forms.Label settlementLbl;
        private System.Windows.Forms.CheckBox localCheckBox;
        private L2.CommonControls.TradeReport.BargainConditionsList conditionsBox;
        private L2.CommonControls.TradeReport.CurrencyPriceLabel priceLbl;
        protected L2.CommonControls.DealTicket.ConfirmButton btnProceed;
        protected GraphicsButton btnCancel;
        private System.Windows.Forms.Label conditionsLbl;
        protected System.Windows.Forms.PictureBox pictureMatrix;
        protected L2.CommonControls.DealTicket.PopupVolumeMatrixSelector matrixSelector;
        protected L2.CommonControls.DealTicket.QuickProfileButton quickProfileButton;
        private System.Windows.Forms.CheckBox chkBookSwap;
        private System.Windows.Forms.CheckBox checkBoxBedAndIsa;
        private L2.CommonControls.DealTicket.CommonTickets.DirectedOrderPanel directedOrderPanel1;
        private L2.CommonControls.POACheckPanel poaCheckPanel1;
        private L2.CommonControls.DealTicket.CommonTickets.PriceDiscoveryPanel priceDiscoveryPanel1;
        private ClearingAccountSelector comboClearingAccounts;
        private System.Windows.Forms.Label labelClearingAccounts;

        /// <summary>
        /// Pricing is unsubscribed before it is disposed, and the clearing selector's handler is
        /// removed before that selector is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                _pricing.Unsubscribe();
                _pricing.Dispose();

                comboClearingAccounts.SelectedIndexChanged -= ComboClearingAccounts_SelectedIndexChanged;
                comboClearingAccounts.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls at fixed pixel positions. Some values set here, such as the
        /// settlement Maximum of 5, are replaced later by SetupControls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InternalTradeReportControl));
            RangeErrorDefault rangeErrorDefault1 = new RangeErrorDefault();
            this.sizeLbl = new System.Windows.Forms.Label();
            this.tradeTypeLbl = new System.Windows.Forms.Label();
            this.counterpartyLbl = new System.Windows.Forms.Label();
            this.comboBoxBookingType = new System.Windows.Forms.ComboBox();
            this.labelBookingType = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.timeLbl = new System.Windows.Forms.Label();
            this.dateLbl = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.settlementLbl = new System.Windows.Forms.Label();
            this.localCheckBox = new System.Windows.Forms.CheckBox();
            this.conditionsLbl = new System.Windows.Forms.Label();
            this.pictureMatrix = new System.Windows.Forms.PictureBox();
            this.chkBookSwap = new System.Windows.Forms.CheckBox();
            this.checkBoxBedAndIsa = new System.Windows.Forms.CheckBox();
            this.priceDiscoveryPanel1 = new L2.CommonControls.DealTicket.CommonTickets.PriceDiscoveryPanel();
            this.poaCheckPanel1 = new L2.CommonControls.POACheckPanel();
            this.directedOrderPanel1 = new L2.CommonControls.DealTicket.CommonTickets.DirectedOrderPanel();
            this.quickProfileButton = new L2.CommonControls.DealTicket.QuickProfileButton();
            this.matrixSelector = new L2.CommonControls.DealTicket.PopupVolumeMatrixSelector();
            this.btnProceed = new L2.CommonControls.DealTicket.ConfirmButton();
            this.btnCancel = new GraphicsButton();
            this.priceLbl = new L2.CommonControls.TradeReport.CurrencyPriceLabel();
            this.conditionsBox = new L2.CommonControls.TradeReport.BargainConditionsList();
            this.settlementDateSelector = new L2.CommonControls.TradeReport.SettlementDateSelector();
            this.counterpartyCombo = new L2.CommonControls.TradeReport.CounterpartyCombo();
            this.tradeTypeCombo = new L2.CommonControls.TradeReport.TradeTypeCombo();
            this.btnReset = new L2.CommonControls.DealTicket.ResetButton();
            this.ladderPriceSelector = new LadderPriceSelector();
            this.sizeSelector = new L2.CommonControls.TradeReport.VolumeSelector();
            this.orderSideSelector = new L2.CommonControls.DealTicket.OrderSideSelector();
            this.comboClearingAccounts = new ClearingAccountSelector();
            this.labelClearingAccounts = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeSelector)).BeginInit();
            this.SuspendLayout();
            //
            // sizeLbl
            //
            this.sizeLbl.AutoSize = true;
            this.sizeLbl.ForeColor = System.Drawing.Color.White;
            this.sizeLbl.Location = new System.Drawing.Point(129, 6);
            this.sizeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sizeLbl.Name = "sizeLbl";
            this.sizeLbl.Size = new System.Drawing.Size(35, 17);
            this.sizeLbl.TabIndex = 1000;
            this.sizeLbl.Text = "Size";
            //
            // tradeTypeLbl
            //
            this.tradeTypeLbl.AutoSize = true;
            this.tradeTypeLbl.ForeColor = System.Drawing.Color.White;
            this.tradeTypeLbl.Location = new System.Drawing.Point(83, 72);
            this.tradeTypeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tradeTypeLbl.Name = "tradeTypeLbl";
            this.tradeTypeLbl.Size = new System.Drawing.Size(82, 17);
            this.tradeTypeLbl.TabIndex = 1002;
            this.tradeTypeLbl.Text = "Trade Type";
            //
            // counterpartyLbl
            //
            this.counterpartyLbl.AutoSize = true;
            this.counterpartyLbl.ForeColor = System.Drawing.Color.White;
            this.counterpartyLbl.Location = new System.Drawing.Point(76, 105);
            this.counterpartyLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.counterpartyLbl.Name = "counterpartyLbl";
            this.counterpartyLbl.Size = new System.Drawing.Size(90, 17);
            this.counterpartyLbl.TabIndex = 1003;
            this.counterpartyLbl.Text = "Counterparty";
            //
            // comboBoxBookingType
            //
            this.comboBoxBookingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBookingType.FormattingEnabled = true;
            this.comboBoxBookingType.Location = new System.Drawing.Point(436, 34);
            this.comboBoxBookingType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBookingType.Name = "comboBoxBookingType";
            this.comboBoxBookingType.Size = new System.Drawing.Size(96, 24);
            this.comboBoxBookingType.TabIndex = 4;
            //
            // labelBookingType
            //
            this.labelBookingType.AutoSize = true;
            this.labelBookingType.ForeColor = System.Drawing.Color.White;
            this.labelBookingType.Location = new System.Drawing.Point(331, 39);
            this.labelBookingType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBookingType.Name = "labelBookingType";
            this.labelBookingType.Size = new System.Drawing.Size(95, 17);
            this.labelBookingType.TabIndex = 1006;
            this.labelBookingType.Text = "Booking Type";
            //
            // timePicker
            //
            this.timePicker.CustomFormat = "HH:mm:ss";
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePicker.Location = new System.Drawing.Point(173, 134);
            this.timePicker.Margin = new System.Windows.Forms.Padding(4);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(89, 22);
            this.timePicker.TabIndex = 7;
            //
            // timeLbl
            //
            this.timeLbl.AutoSize = true;
            this.timeLbl.ForeColor = System.Drawing.Color.White;
            this.timeLbl.Location = new System.Drawing.Point(125, 138);
            this.timeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.timeLbl.Name = "timeLbl";
            this.timeLbl.Size = new System.Drawing.Size(39, 17);
            this.timeLbl.TabIndex = 1004;
            this.timeLbl.Text = "Time";
            //
            // dateLbl
            //
            this.dateLbl.AutoSize = true;
            this.dateLbl.ForeColor = System.Drawing.Color.White;
            this.dateLbl.Location = new System.Drawing.Point(375, 138);
            this.dateLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dateLbl.Name = "dateLbl";
            this.dateLbl.Size = new System.Drawing.Size(38, 17);
            this.dateLbl.TabIndex = 1007;
            this.dateLbl.Text = "Date";
            //
            // datePicker
            //
            this.datePicker.CustomFormat = "dd/MM/yyyy";
            this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datePicker.Location = new System.Drawing.Point(423, 134);
            this.datePicker.Margin = new System.Windows.Forms.Padding(4);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(109, 22);
            this.datePicker.TabIndex = 8;
            //
            // settlementLbl
            //
            this.settlementLbl.AutoSize = true;
            this.settlementLbl.ForeColor = System.Drawing.Color.White;
            this.settlementLbl.Location = new System.Drawing.Point(68, 169);
            this.settlementLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settlementLbl.Name = "settlementLbl";
            this.settlementLbl.Size = new System.Drawing.Size(96, 17);
            this.settlementLbl.TabIndex = 1005;
            this.settlementLbl.Text = "Settlement T+";
            //
            // localCheckBox
            //
            this.localCheckBox.AutoSize = true;
            this.localCheckBox.Checked = true;
            this.localCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.localCheckBox.ForeColor = System.Drawing.Color.White;
            this.localCheckBox.Location = new System.Drawing.Point(173, 317);
            this.localCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.localCheckBox.Name = "localCheckBox";
            this.localCheckBox.Size = new System.Drawing.Size(64, 21);
            this.localCheckBox.TabIndex = 11;
            this.localCheckBox.Text = "Local";
            this.localCheckBox.UseVisualStyleBackColor = true;
            //
            // conditionsLbl
            //
            this.conditionsLbl.AutoSize = true;
            this.conditionsLbl.ForeColor = System.Drawing.Color.White;
            this.conditionsLbl.Location = new System.Drawing.Point(91, 199);
            this.conditionsLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.conditionsLbl.Name = "conditionsLbl";
            this.conditionsLbl.Size = new System.Drawing.Size(74, 17);
            this.conditionsLbl.TabIndex = 1008;
            this.conditionsLbl.Text = "Conditions";
            //
            // pictureMatrix
            //
            this.pictureMatrix.BackColor = System.Drawing.Color.Transparent;
            this.pictureMatrix.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureMatrix.ErrorImage")));
            this.pictureMatrix.Image = ((System.Drawing.Image)(resources.GetObject("pictureMatrix.Image")));
            this.pictureMatrix.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureMatrix.InitialImage")));
            this.pictureMatrix.Location = new System.Drawing.Point(281, 10);
            this.pictureMatrix.Margin = new System.Windows.Forms.Padding(4);
            this.pictureMatrix.Name = "pictureMatrix";
            this.pictureMatrix.Size = new System.Drawing.Size(12, 14);
            this.pictureMatrix.TabIndex = 1009;
            this.pictureMatrix.TabStop = false;
            this.pictureMatrix.MouseEnter += new System.EventHandler(this.pictureMatrix_MouseEnter);
            this.pictureMatrix.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureMatrix_MouseMove);
            //
            // chkBookSwap
            //
            this.chkBookSwap.AutoSize = true;
            this.chkBookSwap.BackColor = System.Drawing.Color.Transparent;
            this.chkBookSwap.ForeColor = System.Drawing.Color.White;
            this.chkBookSwap.Location = new System.Drawing.Point(281, 317);
            this.chkBookSwap.Margin = new System.Windows.Forms.Padding(4);
            this.chkBookSwap.Name = "chkBookSwap";
            this.chkBookSwap.Size = new System.Drawing.Size(100, 21);
            this.chkBookSwap.TabIndex = 1011;
            this.chkBookSwap.Text = "Book Swap";
            this.chkBookSwap.UseVisualStyleBackColor = false;
            this.chkBookSwap.Visible = false;
            this.chkBookSwap.CheckedChanged += new System.EventHandler(this.ChkBookSwapCheckedChanged);
            //
            // checkBoxBedAndIsa
            //
            this.checkBoxBedAndIsa.AutoSize = true;
            this.checkBoxBedAndIsa.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxBedAndIsa.ForeColor = System.Drawing.Color.White;
            this.checkBoxBedAndIsa.Location = new System.Drawing.Point(423, 317);
            this.checkBoxBedAndIsa.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxBedAndIsa.Name = "checkBoxBedAndIsa";
            this.checkBoxBedAndIsa.Size = new System.Drawing.Size(85, 21);
            this.checkBoxBedAndIsa.TabIndex = 1012;
            this.checkBoxBedAndIsa.Text = "Bed&&ISA";
            this.checkBoxBedAndIsa.UseVisualStyleBackColor = false;
            this.checkBoxBedAndIsa.Visible = false;
            //
            // priceDiscoveryPanel1
            //
            this.priceDiscoveryPanel1.AutoSize = true;
            this.priceDiscoveryPanel1.BackColor = System.Drawing.Color.Transparent;
            this.priceDiscoveryPanel1.Location = new System.Drawing.Point(144, 294);
            this.priceDiscoveryPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.priceDiscoveryPanel1.Name = "priceDiscoveryPanel1";
            this.priceDiscoveryPanel1.Size = new System.Drawing.Size(377, 23);
            this.priceDiscoveryPanel1.TabIndex = 1015;
            //
            // poaCheckPanel1
            //
            this.poaCheckPanel1.AutoSize = true;
            this.poaCheckPanel1.BackColor = System.Drawing.Color.Transparent;
            this.poaCheckPanel1.CheckBoxText = "Trade As POA";
            this.poaCheckPanel1.Location = new System.Drawing.Point(299, 267);
            this.poaCheckPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.poaCheckPanel1.Name = "poaCheckPanel1";
            this.poaCheckPanel1.Size = new System.Drawing.Size(147, 26);
            this.poaCheckPanel1.TabIndex = 1014;
            //
            // directedOrderPanel1
            //
            this.directedOrderPanel1.AutoSize = true;
            this.directedOrderPanel1.BackColor = System.Drawing.Color.Transparent;
            this.directedOrderPanel1.CheckBoxText = "Directed Order";
            this.directedOrderPanel1.Location = new System.Drawing.Point(143, 267);
            this.directedOrderPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.directedOrderPanel1.Name = "directedOrderPanel1";
            this.directedOrderPanel1.Size = new System.Drawing.Size(147, 26);
            this.directedOrderPanel1.TabIndex = 1013;
            //
            // quickProfileButton
            //
            this.quickProfileButton.AllowKeyboard = true;
            this.quickProfileButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.quickProfileButton.BackColor = System.Drawing.Color.Transparent;
            this.quickProfileButton.Depressed = global::L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Lit_Down;
            this.quickProfileButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.quickProfileButton.Disabled = global::L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Disabled;
            this.quickProfileButton.DrawDropDownArrow = false;
            this.quickProfileButton.DrawFocusRectangle = false;
            this.quickProfileButton.Highlit = global::L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Lit;
            this.quickProfileButton.Icon = null;
            this.quickProfileButton.IsOTC = false;
            this.quickProfileButton.L2OrderFix = null;
            this.quickProfileButton.LabelColor = System.Drawing.Color.Black;
            this.quickProfileButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.quickProfileButton.LabelText = "";
            this.quickProfileButton.Location = new System.Drawing.Point(344, 341);
            this.quickProfileButton.Margin = new System.Windows.Forms.Padding(4);
            this.quickProfileButton.Name = "quickProfileButton";
            this.quickProfileButton.Normal = global::L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Unlit;
            this.quickProfileButton.SiteType = null;
            this.quickProfileButton.Size = new System.Drawing.Size(21, 20);
            this.quickProfileButton.TabIndex = 128;
            //
            // matrixSelector
            //
            this.matrixSelector.BackColor = System.Drawing.Color.Transparent;
            this.matrixSelector.Location = new System.Drawing.Point(4, 230);
            this.matrixSelector.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.matrixSelector.Name = "matrixSelector";
            this.matrixSelector.Size = new System.Drawing.Size(120, 103);
            this.matrixSelector.TabIndex = 1010;
            this.matrixSelector.Visible = false;
            //
            // btnProceed
            //
            this.btnProceed.AllowAutoValidation = false;
            this.btnProceed.AllowKeyboard = true;
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnProceed.Disabled = null;
            this.btnProceed.DrawDropDownArrow = false;
            this.btnProceed.DrawFocusRectangle = false;
            this.btnProceed.Enabled = false;
            this.btnProceed.Icon = null;
            this.btnProceed.L2OrderFix = null;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.LabelText = "Proceed";
            this.btnProceed.Location = new System.Drawing.Point(449, 339);
            this.btnProceed.Margin = new System.Windows.Forms.Padding(4);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(84, 26);
            this.btnProceed.TabIndex = 12;
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            //
            // btnCancel
            //
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Disabled = null;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(377, 339);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.Size = new System.Drawing.Size(64, 26);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // priceLbl
            //
            this.priceLbl.Currency = null;
            this.priceLbl.ForeColor = System.Drawing.Color.White;
            this.priceLbl.Location = new System.Drawing.Point(75, 39);
            this.priceLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.priceLbl.Name = "priceLbl";
            this.priceLbl.Size = new System.Drawing.Size(91, 16);
            this.priceLbl.TabIndex = 1001;
            this.priceLbl.Text = "Price";
            this.priceLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // conditionsBox
            //
            this.conditionsBox.FormattingEnabled = true;
            this.conditionsBox.ItemHeight = 16;
            this.conditionsBox.Location = new System.Drawing.Point(173, 198);
            this.conditionsBox.Margin = new System.Windows.Forms.Padding(4);
            this.conditionsBox.Name = "conditionsBox";
            this.conditionsBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.conditionsBox.Size = new System.Drawing.Size(359, 68);
            this.conditionsBox.TabIndex = 10;
            //
            // settlementDateSelector
            //
            this.settlementDateSelector.BackColor = System.Drawing.Color.Black;
            this.settlementDateSelector.Location = new System.Drawing.Point(173, 166);
            this.settlementDateSelector.Margin = new System.Windows.Forms.Padding(5);
            this.settlementDateSelector.Maximum = 5;
            this.settlementDateSelector.Minimum = 1;
            this.settlementDateSelector.Name = "settlementDateSelector";
            this.settlementDateSelector.Size = new System.Drawing.Size(157, 25);
            this.settlementDateSelector.TabIndex = 9;
            this.settlementDateSelector.Value = 2;
            //
            // counterpartyCombo
            //
            this.counterpartyCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.counterpartyCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.counterpartyCombo.BackColor = System.Drawing.Color.LightCoral;
            this.counterpartyCombo.FormattingEnabled = true;
            this.counterpartyCombo.Items.AddRange(new object[] {
            "",
            });
            this.counterpartyCombo.Location = new System.Drawing.Point(173, 100);
            this.counterpartyCombo.Margin = new System.Windows.Forms.Padding(4);
            this.counterpartyCombo.Name = "counterpartyCombo";
            this.counterpartyCombo.Size = new System.Drawing.Size(359, 24);
            this.counterpartyCombo.Sorted = true;
            this.counterpartyCombo.TabIndex = 6;
            this.counterpartyCombo.Font = new System.Drawing.Font(counterpartyCombo.Font.FontFamily, 8f, counterpartyCombo.Font.Style);
            //
            // tradeTypeCombo
            //
            this.tradeTypeCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tradeTypeCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tradeTypeCombo.FormattingEnabled = true;
            this.tradeTypeCombo.Location = new System.Drawing.Point(173, 67);
            this.tradeTypeCombo.Margin = new System.Windows.Forms.Padding(4);
            this.tradeTypeCombo.Name = "tradeTypeCombo";
            this.tradeTypeCombo.Size = new System.Drawing.Size(359, 24);
            this.tradeTypeCombo.TabIndex = 5;
            //
            // btnReset
            //
            this.btnReset.Active = true;
            this.btnReset.BackColor = System.Drawing.Color.Transparent;
            this.btnReset.BackgroundImage = global::L2.CommonControls.Properties.Resources.Reset_Gray;
            this.btnReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnReset.BottomGradientColour = System.Drawing.Color.Transparent;
            this.btnReset.ButtonLabel = "";
            this.btnReset.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.InkColour = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnReset.Location = new System.Drawing.Point(479, 6);
            this.btnReset.Margin = new System.Windows.Forms.Padding(4);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(64, 16);
            this.btnReset.TabIndex = 999;
            this.btnReset.TabStop = false;
            this.btnReset.TopGradientColour = System.Drawing.Color.Transparent;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            //
            // ladderPriceSelector
            //
            this.ladderPriceSelector.Ask = 0D;
            this.ladderPriceSelector.Bid = 0D;
            this.ladderPriceSelector.DefaultValue = 0D;
            this.ladderPriceSelector.Instrument = null;
            this.ladderPriceSelector.LimitHigh = 0D;
            this.ladderPriceSelector.LimitLow = 0D;
            this.ladderPriceSelector.Location = new System.Drawing.Point(173, 35);
            this.ladderPriceSelector.Margin = new System.Windows.Forms.Padding(5);
            this.ladderPriceSelector.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.ladderPriceSelector.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ladderPriceSelector.Name = "ladderPriceSelector";
            this.ladderPriceSelector.Size = new System.Drawing.Size(129, 25);
            this.ladderPriceSelector.TabIndex = 3;
            this.ladderPriceSelector.Value = 0D;
            this.ladderPriceSelector.ValueChanged += new System.EventHandler(this.priceUpDown_ValueChanged);
            //
            // sizeSelector
            //
            this.sizeSelector.AlignSpinStep = false;
            this.sizeSelector.AllowBackgroundSetting = false;
            this.sizeSelector.AlwaysValid = false;
            this.sizeSelector.BackColor = System.Drawing.Color.LightCoral;
            this.sizeSelector.BackColorWhenValid = System.Drawing.Color.White;
            this.sizeSelector.DefaultValue = 0m;
            this.sizeSelector.EmptyIsError = false;
            this.sizeSelector.IfDisabledDisplayDefaultValue = false;
            this.sizeSelector.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sizeSelector.IsLimitHighInvalid = false;
            this.sizeSelector.LimitHigh = 0m;
            this.sizeSelector.LimitLow = 0m;
            this.sizeSelector.Location = new System.Drawing.Point(173, 3);
            this.sizeSelector.Margin = new System.Windows.Forms.Padding(4);
            this.sizeSelector.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.sizeSelector.Name = "sizeSelector";
            this.sizeSelector.QuantumSize = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sizeSelector.RangeError = rangeErrorDefault1;
            this.sizeSelector.SelectContentOnFocus = false;
            this.sizeSelector.ShowTrailingZeros = false;
            this.sizeSelector.Size = new System.Drawing.Size(100, 22);
            this.sizeSelector.TabIndex = 2;
            this.sizeSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sizeSelector.ThousandsSeparator = true;
            this.sizeSelector.ValidOverride = false;
            this.sizeSelector.ZeroIsError = true;
            this.sizeSelector.ValueChanged += new System.EventHandler(this.sizeUpDown_ValueChanged);
            //
            // orderSideSelector
            //
            this.orderSideSelector.BackColor = System.Drawing.Color.Transparent;
            this.orderSideSelector.ForeColor = System.Drawing.Color.White;
            this.orderSideSelector.Location = new System.Drawing.Point(4, 3);
            this.orderSideSelector.Margin = new System.Windows.Forms.Padding(4);
            this.orderSideSelector.Name = "orderSideSelector";
            this.orderSideSelector.ShortCheckControl = null;
            this.orderSideSelector.Side = L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet;
            this.orderSideSelector.Size = new System.Drawing.Size(79, 161);
            this.orderSideSelector.TabIndex = 1;
            this.orderSideSelector.SideSelected += new L2.GeneralFunctionLibrary.Delegates.ObjectEventHandler(this.orderSideSelector_SideSelected);
            //
            // labelClearingAccounts
            //
            this.labelClearingAccounts.AutoSize = true;
            this.labelClearingAccounts.BackColor = System.Drawing.Color.Transparent;
            this.labelClearingAccounts.Location = new System.Drawing.Point(360, 166);
            this.labelClearingAccounts.Name = "labelClearingAccounts";
            this.labelClearingAccounts.Size = new System.Drawing.Size(83, 14);
            this.labelClearingAccounts.TabIndex = 33;
            this.labelClearingAccounts.Text = "Clearing";
            this.ForeColor = Color.White;
            this.comboClearingAccounts.Location = new System.Drawing.Point(423, 163);
            this.comboClearingAccounts.Size = new System.Drawing.Size(83, 25);
            //
            // InternalTradeReportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.priceDiscoveryPanel1);
            this.Controls.Add(this.poaCheckPanel1);
            this.Controls.Add(this.directedOrderPanel1);
            this.Controls.Add(this.checkBoxBedAndIsa);
            this.Controls.Add(this.chkBookSwap);
            this.Controls.Add(this.quickProfileButton);
            this.Controls.Add(this.matrixSelector);
            this.Controls.Add(this.pictureMatrix);
            this.Controls.Add(this.conditionsLbl);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.priceLbl);
            this.Controls.Add(this.conditionsBox);
            this.Controls.Add(this.localCheckBox);
            this.Controls.Add(this.settlementLbl);
            this.Controls.Add(this.settlementDateSelector);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.dateLbl);
            this.Controls.Add(this.timeLbl);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.labelBookingType);
            this.Controls.Add(this.comboBoxBookingType);
            this.Controls.Add(this.counterpartyCombo);
            this.Controls.Add(this.counterpartyLbl);
            this.Controls.Add(this.tradeTypeCombo);
            this.Controls.Add(this.tradeTypeLbl);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.ladderPriceSelector);
            this.Controls.Add(this.sizeSelector);
            this.Controls.Add(this.sizeLbl);
            this.Controls.Add(this.orderSideSelector);
            this.Controls.Add(this.comboClearingAccounts);
            this.Controls.Add(this.labelClearingAccounts);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "InternalTradeReportControl";
            this.Size = new System.Drawing.Size(548, 373);
            ((System.ComponentModel.ISupportInitialize)(this.pictureMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeSelector)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The matrix is shown again on both enter and every mouse move over the icon.
        /// </summary>
        private void pictureMatrix_MouseEnter(object sender, EventArgs e)
        {
            //show the vol button matrix
            matrixSelector.ShowMatrix();
        }

        private void pictureMatrix_MouseMove(object sender, MouseEventArgs e)
        {
            //keep the vol button matrix visible
            matrixSelector.ShowMatrix();
        }

        /// <summary>
        /// Ticking Book Swap remembers the selected item, clears a non-master account, blanks the
        /// counterparty text and locks both controls. Clearing it unlocks them and restores the
        /// counterparty text and the remembered account.
        /// </summary>
        private void ChkBookSwapCheckedChanged(object sender, System.EventArgs e)
        {
            if (chkBookSwap.Checked)
            {
                _currentAccountCache = _accountSelector.SelectedItem as AccountComboBoxItem;
                var account = _accountSelector.SelectedAccount;
                if (account != null && !(account is MasterAccountDefinition))
                {
                    _accountSelector.SelectedItem = null;
                }

                counterpartyCombo.ResetText();
                counterpartyCombo.Enabled = false;
                _accountSelector.Enabled = false;
            }
            else
            {
                counterpartyCombo.Enabled = true;
                _accountSelector.Enabled = true;

                if (counterpartyCombo.SelectedItem != null)
                {
                    counterpartyCombo.Text = counterpartyCombo.SelectedItem.ToString();
                }

                _accountSelector.SelectedItem = _currentAccountCache;
            }
        }

        /// <summary>
        /// Picks the account list from the instrument's kind: physical and CFD together, physical
        /// alone, or CFD alone. For an instrument that is neither, the selector keeps its previous
        /// list.
        /// </summary>
        private void InitialiseAccountSelector()
        {
            if (_accountSelector != null)
            {
                if (_instrument.IsPhysical && _instrument.IsCFD)
                {
                    InitialiseForSiteType(_accountSelector.InitialiseNonSiteType, "P+C+M+", true);
                }
                else if (_instrument.IsPhysical)
                {
                    InitialiseForSiteType(_accountSelector.InitialisePhysical, AccountSiteType.SiteTypePhysicalAbr,
                                          false);
                }
                else if (_instrument.IsCFD)
                {
                    InitialiseForSiteType(_accountSelector.Initialise, AccountSiteType.SiteTypeCfdAbr, true);
                }
            }
        }

        /// <summary>
        /// Runs the given initialiser, passes the site type to the quick profile button and sets
        /// Book Swap's visibility. The check box is hidden without the BookSwapInTradeReports
        /// feature and is changed on the UI thread when this runs on another thread.
        /// </summary>
        private void InitialiseForSiteType(CommonTradeReport.InitialiseSiteTypeDlg accountInitialiser, string siteType, bool bookSwapVisible)
        {
            accountInitialiser();
            quickProfileButton.SiteType = siteType;

            if (!_userManager.HasFeature("BookSwapInTradeReports"))
            {
                bookSwapVisible = false;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { chkBookSwap.Visible = bookSwapVisible; }));
            }
            else
            {
                chkBookSwap.Visible = bookSwapVisible;
            }
        }
    }
}
