/*
 * Edits an existing trade-report order in a WinForms control and sends the amendment to the
 * trade-capture service. Setting Order fills the inputs from the order's base order and its
 * OrderType_InternalTradeReport, and records the first non-default price, size, side and
 * settlement as the "old" values. It then hands the order to the child selectors and controllers.
 * Every input change re-runs InputValid, which enables Amend only when the inputs are complete and
 * at least one of those four values differs. Amend shows a confirmation form above a blanket form;
 * on acceptance PlaceOrder copies screen values onto the order and runs the amend request on a
 * background task. The account selection decides whether the booking-type combo is shown and
 * whether clearing accounts are enabled and requested.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Threading.Tasks;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.InstrumentDefinition;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;
using L2.Business.OrderManager.Orders;
using L2.Business.Rest.Comms;
using L2.Business.TradeBook;
using L2.Business.TradeBook.DataModel;
using L2.CommonControls.AccountControls;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.TradeReport
{
    /// <summary>
    /// The layout is built in code by InitializeComponent. The account label and the account
    /// selector are added separately in SetupControls, so they are not part of that designer block.
    /// </summary>
    public class TradeReportAmendOrderControl : UserControl, ITradeReportInternalAmendControl
    {
        #region booking types
        /// <summary>
        /// Display strings for comboBoxBookingType. GetBookingType turns these into the codes "1"
        /// and "0" that are sent with the order.
        /// </summary>
        private const string BookingTypeRegular = "Regular";
        private const string BookingTypeContractForDifference = "CFD";
        #endregion
        #region Fields

	    /// <summary>
	    /// Set only through the Instrument property, whose setter reacts only to a change of
	    /// reference.
	    /// </summary>
	    private InstrumentDefinitionClass _instrument;
        /// <summary>
        /// The order being amended. The Order setter replaces it, and so does SetupOrder whenever
        /// the instrument changes.
        /// </summary>
        private L2Order_Fix L2OrderFix;
        private OrderAccountSelector _accountSelector;
        private Label _accountLbl;
        private string _defaultAccount;
        /// <summary>
        /// The selector item saved when Book Swap is ticked and put back when it is unticked.
        /// </summary>
        private AccountComboBoxItem _currentAccountCache;

        /// <summary>
        /// Supplies the default price, bid/ask and order market prices through its PricingReady and
        /// OrderPricesUpdated events.
        /// </summary>
        readonly SimplePricing _pricing = new SimplePricing();

        /// <summary>
        /// Each flag stays true until its property receives a non-default value, and then freezes
        /// the matching old value. For example, OrderPrice = 0 leaves priceFromOrder true, while
        /// OrderPrice = 101.5 stores 101.5 and clears the flag, so later sets no longer overwrite
        /// it.
        /// </summary>
        bool priceFromOrder = true, sizeFromOrder = true, directionFromOrder = true, settlementFromOrder = true;
        /// <summary>
        /// The old values below are compared in InputValid to detect whether anything was amended.
        /// </summary>
        double oldOrderPrice = 0;
        int oldOrderSize = 0;
        TradeDirection oldOrderDirection = TradeDirection.Unknown;
        /// <summary>
        /// Starts at 2, which matches the designer default and Reset, so a loaded settlement of 2
        /// and a never-loaded settlement compare the same way.
        /// </summary>
        int oldOrderSettlement = 2;
        /// <summary>
        /// Both forms are created on each Amend click and closed together in DealAcceptDecline.
        /// </summary>
        BlanketForm _blanketForm;
        TRConfirmAmendForm _confirmForm;
        ITradeCaptureService _restServiceTradeReport;
        /// <summary>
        /// Copied from the base order. When true, SetFormIfAmendTradereport locks the
        /// trade-report-only inputs and PlaceOrder skips writing them.
        /// </summary>
        private bool _isTradeReport = false;
	    private readonly IUserManager _userManager;
	    /// <summary>
	    /// The controllers below wrap child controls, are built in the constructor, and receive the
	    /// current order in PublishOrder.
	    /// </summary>
	    private readonly DirectedOrdersController _directedOrdersController;
        private readonly POACheckController _pOACheckController;
        private readonly PriceDiscoveryController _priceDiscoveryController;
	    private BargainConditionsController _bargainConditionsController;

		private TradeTypeController _tradeTypeController;
	    private CounterpartyController _counterpartyController;

		private readonly Translator _translator = Translator.Instance;
        #endregion
        #region Events

        public event MethodInvoker OrderChanged, InstrumentChanged;
        public event MethodInvoker DefaultAccountChanged;

        #endregion
        #region Properties

        /// <summary>
        /// The setter runs three steps in order: it reinitialises the account selector for the
        /// instrument kind, raises InstrumentChanged (PublishInstrument, which replaces L2OrderFix
        /// through SetupOrder), and then rechecks clearing accounts against the new state.
        /// </summary>
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                if (_instrument != value)
                {
                    _instrument = value;
                    InitialiseAccountSelector();
                    InstrumentChanged();
                    CheckDisplayClearingAccounts();
                }
            }
        }

        /// <summary>
        /// The getter reads the ladder selector. The setter also captures the first non-zero value
        /// as the old price that InputValid compares against.
        /// </summary>
        public double OrderPrice
        {
            get { return ladderPriceSelector.Value; }
            set
            {
                ladderPriceSelector.Value = value;

                if (priceFromOrder && value != 0)
                {
                    oldOrderPrice = value;
                    priceFromOrder = false;
                }
            }
        }

        public bool IsTradeReport
        {
            get
            {
                return _isTradeReport;
            }
            set
            {
                _isTradeReport = value;
            }
        }

        /// <summary>
        /// Only a first value other than 2 clears settlementFromOrder. Loading 2 leaves
        /// oldOrderSettlement at its default of 2, so both paths record the same old value.
        /// </summary>
        public int Settlement
        {
            get { return (int)settlementDateSelector.Value; }
            set
            {
                settlementDateSelector.Value = value;

                if (settlementFromOrder && value != 2)
                {
                    oldOrderSettlement = value;
                    settlementFromOrder = false;
                }
            }
        }

        /// <summary>
        /// The selector value is cast to int on read. The first non-zero value set becomes the old
        /// size.
        /// </summary>
        public int OrderSize
        {
            get { return (int)sizeSelector.Value; }
            set
            {
                sizeSelector.Value = value;

                if (sizeFromOrder && value != 0)
                {
                    oldOrderSize = value;
                    sizeFromOrder = false;
                }
            }
        }

        /// <summary>
        /// The first side other than Unknown becomes the old direction. Setting Unknown, as Reset
        /// does, never records one.
        /// </summary>
        public TradeDirection OrderSide
        {
            get { return orderSideSelector.Side; }
            set
            {
                orderSideSelector.Side = value;

                if (directionFromOrder && value != TradeDirection.Unknown)
                {
                    oldOrderDirection = value;
                    directionFromOrder = false;
                }
            }
        }

        /// <summary>
        /// The result combines the date part of datePicker with the time of day from timePicker.
        /// For example, day D with time 14:30:00 gives 14:30:00 on day D. The setter writes the
        /// full value to both pickers.
        /// </summary>
        public DateTime OrderDateTime
        {
            get
            {
                DateTime rtn = datePicker.Value.Date;
                TimeSpan tm = timePicker.Value.TimeOfDay;
                rtn = rtn.Add(tm);
                return rtn;
            }
            set
            {
                timePicker.Value = value;
                datePicker.Value = value;
            }
        }

        /// <summary>
        /// The setter keeps this order: fill the inputs from the order, lock the trade-report
        /// fields if needed, raise OrderChanged so PublishOrder pushes the order to the children,
        /// then recompute Amend's enabled state.
        /// </summary>
        public L2Order_Fix Order
        {
            get { return L2OrderFix; }
            set
            {
                L2OrderFix = value;
				InputExistingData(L2OrderFix);
                SetFormIfAmendTradereport();
                OrderChanged();
                InputChanged();
	        }
        }

		/// <summary>
		/// Values go through the public property setters, so the first load also records the old
		/// values that InputValid compares against. No code in this class sets the from-order flags
		/// back to true, so the old values are captured once per control instance.
		/// </summary>
		private void InputExistingData(L2Order_Fix order_Fix)
		{
			// The order type must be OrderType_InternalTradeReport; the reads below throw for any
			// other type.
			BaseOrder baseOrder = order_Fix.BaseOrder as BaseOrder;

			OrderPrice = (double)baseOrder.Price;
			OrderSize = (int)baseOrder.SizeTotal;
			OrderSide = baseOrder.Side.Direction;
			OrderDateTime = baseOrder.OrderDateTime;
            IsTradeReport = baseOrder.IsTradeReport;

            var ttOrder = order_Fix.Type as OrderType_InternalTradeReport;
			// SettlementOffsetDays is converted with ConvertTo<int> before passing through the
			// Settlement setter's capture rule.
			Settlement = ttOrder.SettlementOffsetDays.ConvertTo<int>();
			// The controllers keep these earlier conditions, trade type and counterparty for their
			// own comparison and display.
			_bargainConditionsController.OldListBargainConditions = ttOrder.BargainConditions;
			_tradeTypeController.TradeTypeOld = ttOrder.TradeType;
			_counterpartyController.CounterpartyOld = ttOrder.PartyDetails;
			// Selects the order's own account and profile, which raises the selector's change
			// handler and so refreshes booking type and clearing accounts.
			_accountSelector.SetSelection(order_Fix.BaseOrder.Account, order_Fix.AccountProfile);
		}

	    public bool Internal { get { return true; } }
        /// <summary>
        /// Fixed height reported through the amend-control interface, independent of the designer
        /// Size.
        /// </summary>
        public int MyHeight { get { return 293; } }

        /// <summary>
        /// DefaultAccountChanged is raised only when the value actually changes.
        /// OnDefaultAccountChanged then pushes it to the account selector on the UI thread.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        #region Constructor



        /// <summary>
        /// Uses the shared UserManager.Instance for feature and clearing-account checks.
        /// </summary>
        public TradeReportAmendOrderControl()
	        : this(UserManager.Instance)
        {
        }

	    /// <summary>
	    /// InitializeComponent must run first, because SetupControls, SetupEventHandlers and the
	    /// controllers all use the controls it creates.
	    /// </summary>
	    public TradeReportAmendOrderControl(IUserManager userManager)
        {
	        _userManager = userManager;
            InitializeComponent();
            SetupControls();
            SetupEventHandlers();
            _restServiceTradeReport = TradeReportServiceFactory.CreateTradeCaptureRestService();
            sizeSelector.AllowBackgroundSetting = true;
            if (ladderPriceSelector.InternalPriceSelector != null)
                ladderPriceSelector.InternalPriceSelector.AllowBackgroundSetting = true;

	        // Each controller is attached to a designer control, so these must follow
	        // InitializeComponent.
	        _directedOrdersController = new DirectedOrdersController(directedOrderPanel1, null);
	        _pOACheckController = new POACheckController(poaCheckPanel1);
	        _priceDiscoveryController = new PriceDiscoveryController(priceDiscoveryPanel1.CheckBox);
			_bargainConditionsController = new BargainConditionsController(conditionsBox);
	        _tradeTypeController = new TradeTypeController(tradeTypeCombo);
	        _counterpartyController = new CounterpartyController(counterpartyCombo);

		    comboClearingAccounts.SelectedIndexChanged += ComboClearingAccounts_SelectedIndexChanged;
		    // Starts disabled. CheckDisplayClearingAccounts enables it only when its conditions
		    // hold.
		    comboClearingAccounts.Enabled = false;

		    // The clearing-account combo and its label are visible only when IGUser is true.
		    // Otherwise they stay hidden even if enabled later.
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

        /// <summary>
        /// Only disables inputs. Nothing here enables them again when a later order is not a trade
        /// report.
        /// </summary>
        private void SetFormIfAmendTradereport()
        {
            if (IsTradeReport)
            {
                tradeTypeCombo.Enabled = false;
                counterpartyCombo.Enabled = false;
                conditionsBox.Enabled = false;
                localCheckBox.Enabled = false;
                chkBookSwap.Enabled = false;
                checkBoxBedAndIsa.Enabled = false;
                priceDiscoveryPanel1.Enabled = false;
                comboBoxBookingType.Enabled = false;
            }
        }

        /// <summary>
        /// Index 0 is treated as no clearing account and writes null. Any other index writes the
        /// selected account straight onto the current order.
        /// </summary>
        private void ComboClearingAccounts_SelectedIndexChanged(object sender, EventArgs e)
	    {
		    string clearingAccount = null;
		    if (comboClearingAccounts.SelectedIndex != 0)
		    {
			    clearingAccount = comboClearingAccounts.GetSelectedClearingAccount();
		    }

		    if (L2OrderFix != null)
		    {
			    L2OrderFix.ClearingAccount = clearingAccount;
		    }
	    }

	    /// <summary>
	    /// Raises the settlement maximum from the designer's 5 to 25, matching the upper bound in
	    /// InputValid.
	    /// </summary>
	    private void SetupControls()
        {
            orderSideSelector.PastTense = true;
            settlementDateSelector.Maximum = 25;
            CreateAccountLabelCtl();
            CreateAccountSelectorCtl();
            matrixSelector.VolumeSelector = sizeSelector;
            // Places the popup just above the matrix icon. With the designer values (281,10) and
            // height 14, this gives (276, -6).
            matrixSelector.Location = new Point(pictureMatrix.Left - 5, pictureMatrix.Top - pictureMatrix.Height - 2);
            matrixSelector.VolumeMultiplier = 1000;
            // Button values and their labels are kept as parallel 3x3 arrays and must stay aligned
            // cell for cell.
            matrixSelector.ValuesForButtons = new double[,] { { 1, 2.5, 5 }, { 10, 25, 50 }, { 75, 100, 250 } };
            matrixSelector.DisplayValuesForButtons = new[,] { { "1", "2.5", "5" }, { "10", "25", "50" }, { "75", "100", "250" } };
            // Book Swap starts hidden in the designer. It is shown here only with the feature, and
            // InitialiseForSiteType may hide it again per instrument.
            if (_userManager.HasFeature("BookSwapInTradeReports"))
            {
                chkBookSwap.Visible = true;
            }
            // Bed & ISA needs both IGUser and the feature flag.
            if (_userManager.IGUser && _userManager.HasFeature("BedAndISAEnabled"))
            {
                checkBoxBedAndIsa.Visible = true;
            }
        }

        /// <summary>
        /// The label is added at a fixed position, outside the designer layout.
        /// </summary>
        private void CreateAccountLabelCtl()
        {
            _accountLbl = new Label();
            _accountLbl.AutoSize = true;
            _accountLbl.Text = _translator.GetWord("Account");
            _accountLbl.ForeColor = Color.White;
            _accountLbl.Location = new Point(75, 280);
            _accountLbl.Name = "accountLbl";
            Controls.Add(_accountLbl);
        }

        /// <summary>
        /// ShowProfiles lets the selector list account profiles as well as accounts, which
        /// InputValid checks for the Quick Profile entry.
        /// </summary>
        private void CreateAccountSelectorCtl()
        {
            _accountSelector = new OrderAccountSelector();
            _accountSelector.Location = new Point(130, 275);
            _accountSelector.ShowProfiles = true;
            Controls.Add(_accountSelector);
        }

        /// <summary>
        /// Most inputs funnel into the InputChanged overloads, so any edit re-validates and
        /// refreshes Amend and the clearing accounts. The ladder and size selectors also have
        /// designer handlers that recolour them.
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
            tradeTypeCombo.SelectedIndexChanged += InputChanged;
            counterpartyCombo.SelectedIndexChanged += InputChanged;
            _pricing.PricingReady += pricingReady;
            _pricing.OrderPricesUpdated += UpdateOrderPrices;
            datePicker.ValueChanged += datePicker_ValueChanged;
            // Typing plus or minus in the size box sets the side to Buy or Sell, which raises
            // SideSelected like a click.
            sizeSelector.PlusEntered += orderVolumeSelector_PlusEntered;
            sizeSelector.MinusEntered += orderVolumeSelector_MinusEntered;
            _accountSelector.SelectedIndexChanged += AccountSelectorOnSelectedIndexChanged;
            quickProfileButton.QpFormClosing += InputChanged;
        }

        /// <summary>
        /// A MasterAccountDefinition allocator shows the booking type and defaults it to CFD. Any
        /// other selection clears and hides it. Clearing accounts, the POA check and validation
        /// then run against the new account.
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
            _pOACheckController.AccountChanged(_accountSelector.SelectedAllocator);
            InputChanged(sender, eventArgs);   
        }

	    /// <summary>
	    /// Clearing accounts are enabled only for a physical selected account, with
	    /// OverrideClearingAccounts on, on a Sell. For example, a physical account selling with
	    /// booking Regular shows the combo and requests accounts, while the same trade booked as
	    /// CFD hides it and nulls the order's clearing account.
	    /// </summary>
	    private void CheckDisplayClearingAccounts()
	    {
			// check for physical orders based on
		    bool checkClearing = false;
		    if (_accountSelector != null)
		    {
			    if (_accountSelector.SelectedAccount != null)
			    {
				    if (_accountSelector.SelectedAccount.IsPhysicalAccount)
				    {
					    if (_userManager.OverrideClearingAccounts)
					    {
						    // only sells have a clearing account
						    if (orderSideSelector.Side == TradeDirection.Sell)
						    {
							    checkClearing = true;
						    }
					    }
				    }
			    }
			}

			// regardles of the above checks, physical cfd will never have clearing accounts
		    if (checkClearing && comboBoxBookingType.SelectedItem != null)
		    {
			    if (comboBoxBookingType.SelectedItem.ToString() == BookingTypeContractForDifference)
			    {
				    checkClearing = false;
			    }
			}

		    if (checkClearing)
		    {
			    ShowCearingAccounts();

			    // do the request, if you can
				if (L2OrderFix != null && L2OrderFix.Instrument != null && _accountSelector.SelectedAllocator != null)
				{
					comboClearingAccounts.RequestClearingAccounts(this.L2OrderFix.Instrument.Symbol, this.L2OrderFix.Instrument.SecurityExchange, this._accountSelector.SelectedAllocator.Account);
				}
		    }
		    else
		    {
			    HideClearingAccounts();
		    }
		}

	    /// <summary>
	    /// Runs Initialise each time the check passes. Because InputChanged calls the check, this
	    /// happens on every input edit while the conditions hold.
	    /// </summary>
	    private void ShowCearingAccounts()
	    {
		    comboClearingAccounts.Enabled = true;
			comboClearingAccounts.Initialise();
		}

	    /// <summary>
	    /// Setting index 0 raises SelectedIndexChanged, which also writes null. The explicit null
	    /// below covers an empty combo, where the index is not changed.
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
	    /// Booking items are added at load time, CFD first. Until then, assignments to
	    /// comboBoxBookingType.SelectedItem have no items to match.
	    /// </summary>
	    protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            comboBoxBookingType.Items.Add(BookingTypeContractForDifference);
            comboBoxBookingType.Items.Add(BookingTypeRegular);
            PerformTranslations();
        }

        /// <summary>
        /// Labels are translated at load, overriding the designer's text.
        /// </summary>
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
            btnAmend.LabelText = _translator.GetWord("ProceedButton_Amend");
        }

        #endregion

        #region Order Properties
        private void orderVolumeSelector_MinusEntered(object sender, EventArgs e)
        {
            orderSideSelector.Side = TradeDirection.Sell;
        }

        private void orderVolumeSelector_PlusEntered(object sender, EventArgs e)
        {
            orderSideSelector.Side = TradeDirection.Buy;
        }

        /// <summary>
        /// Returns silently until the handle exists. From another thread it re-enters itself
        /// through Invoke so the selector is updated on the UI thread.
        /// </summary>
        private void OnDefaultAccountChanged()
        {
            if (!IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(OnDefaultAccountChanged));
            }
            else
                _accountSelector.DefaultAccountNumber = DefaultAccount;
        }

        /// <summary>
        /// The trade date is written only when the order type casts to OrderType_TradeReport. The
        /// settlement selector is refreshed in every case.
        /// </summary>
        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            var order = L2OrderFix == null ? null : L2OrderFix.Type as OrderType_TradeReport;
            if (order != null)
            {
                order.TradeDate = datePicker.Value;
            }
            settlementDateSelector.RefreshLabelAndOrder();
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Closes the hosting form, not just this control.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Runs on every EnabledChanged, whatever the new state. It sets both selectors enabled,
        /// lifts their upper limits to int.MaxValue and sets the price minimum to 0.
        /// </summary>
        private void enableSelectors(object sender, EventArgs e)
        {
            sizeSelector.Enabled = true;
            sizeSelector.LimitHigh = int.MaxValue;
            ladderPriceSelector.Enabled = true;
            ladderPriceSelector.LimitHigh = int.MaxValue;
            ladderPriceSelector.Minimum = 0;
        }

        /// <summary>
        /// Pricing gets the instrument before SetupOrder replaces L2OrderFix. SetupOrder does not
        /// raise OrderChanged, so the children are not sent the new order here.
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
        /// Reads L2OrderFix.AccountProfile, so it expects the order to be set. A profile that is an
        /// AccountDefinition is also added to the account selector.
        /// </summary>
        private void PublishOrder()
        {
            btnAmend.L2OrderFix = L2OrderFix;
            orderSideSelector.L2OrderFix = L2OrderFix;
            ladderPriceSelector.L2OrderFix = L2OrderFix;
            settlementDateSelector.L2OrderFix = L2OrderFix;
			_tradeTypeController.L2OrderFix = L2OrderFix;
			_counterpartyController.L2OrderFix = L2OrderFix;
			_bargainConditionsController.L2OrderFix = L2OrderFix;
            _accountSelector.L2OrderFix = L2OrderFix;
            if (L2OrderFix.AccountProfile is AccountDefinition) _accountSelector.AddAccount((AccountDefinition)L2OrderFix.AccountProfile, true);
            quickProfileButton.L2OrderFix = L2OrderFix;
            _directedOrdersController.L2Order = L2OrderFix;
            _pOACheckController.L2Order = L2OrderFix;
            _priceDiscoveryController.L2Order = L2OrderFix;
        }

        private void priceUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Zero or negative prices paint the box LightCoral; positive prices paint it White.
            ladderPriceSelector.BackColor = ladderPriceSelector.Value > 0 ? Color.White : Color.LightCoral;
        }

        private void sizeUpDown_ValueChanged(object sender, EventArgs e)
        {
            sizeSelector.BackColor = sizeSelector.Value > 0 ? Color.White : Color.LightCoral;
        }

        #endregion

        /// <summary>
        /// Re-runs InputValid so a stale enabled button cannot open the confirmation. Quantity uses
        /// "{0:0,0}", so 5000 shows as "5,000".
        /// </summary>
        private void btnAmend_Click(object sender, EventArgs e)
        {
            if (InputValid())
            {
                _confirmForm = new TRConfirmAmendForm();
                _confirmForm.Direction = orderSideSelector.Side;
                _confirmForm.IsBedAndIsa = checkBoxBedAndIsa.Checked;
                _confirmForm.SettlementIncrement = (int)settlementDateSelector.Value;
                _confirmForm.SettlementDate = settlementDateSelector.SettlementDate;
                _confirmForm.Market = Instrument.Symbol ?? string.Empty;
                _confirmForm.Quantity = string.Format("{0:0,0}", sizeSelector.Value);
                _confirmForm.Consideration = GetConsideration();
                _confirmForm.Price = Instrument.FormatPriceAsString(ladderPriceSelector.Value);
                _confirmForm.OnDealAcceptedOrDeclined += DealAcceptDecline;
                _confirmForm.ShowAccount = false;
                // The counterparty is shown only when one is chosen and Book Swap is off, matching
                // the disabled counterparty combo during a swap.
                if (_counterpartyController.Value != null && !chkBookSwap.Checked)
                {
                    _confirmForm.Counterparty = _counterpartyController.Value.PartyId;
                }
                //set confirm form visibility
                ParentForm.TopMost = true;
                // The blanket form owns the confirm form. Both are TopMost, and the parent is made
                // TopMost until DealAcceptDecline resets it.
                _blanketForm = new BlanketForm(ParentForm);
                _blanketForm.TopMost = true;
                _blanketForm.Show();
                _confirmForm.Owner = _blanketForm;
                _confirmForm.TopMost = true;
                _confirmForm.StartPosition = FormStartPosition.Manual;
                // Centres over the parent. For example, a parent at X=100 with width 600 and a
                // confirm form 300 wide gives X = 100 + (600-300)/2 = 250.
                _confirmForm.Location = new Point(ParentForm.Location.X + (ParentForm.Width - _confirmForm.Width) / 2, ParentForm.Location.Y + (ParentForm.Height - _confirmForm.Height) / 2);
                _confirmForm.Show();
            }
        }

        /// <summary>
        /// Side changes reach pricing, the Amend button and the ladder, whose default price is
        /// re-read from pricing for the new side.
        /// </summary>
        private void orderSideSelector_SideSelected(object sender, object e)
        {
            _pricing.Side = orderSideSelector.Side;
            btnAmend.Side = orderSideSelector.Side;
            ladderPriceSelector.Side = orderSideSelector.Side;
            ladderPriceSelector.DefaultValue = _pricing.InstrumentDefaultPrice;
        }

        /// <summary>
        /// Raised by pricing once quotes are available; refreshes the ladder's default price, bid
        /// and ask.
        /// </summary>
        private void pricingReady()
        {
            ladderPriceSelector.DefaultValue = _pricing.InstrumentDefaultPrice;
            ladderPriceSelector.Bid = _pricing.Bid;
            ladderPriceSelector.Ask = _pricing.Ask;
        }

        #region Interface Function Updates

        /// <summary>
        /// Returns the inputs to defaults: Unknown side, zero size and price, settlement 2, booking
        /// CFD and the current time. The Unknown side alone makes InputValid false. The from-order
        /// flags and old values are left as they are.
        /// </summary>
        public void Reset()
        {
            orderSideSelector.Side = TradeDirection.Unknown;
            sizeSelector.Value = 0;
            sizeSelector.ResetText();
            sizeSelector.ResetText();
            ladderPriceSelector.DefaultValue = _pricing.InstrumentAveragePrice;
            ladderPriceSelector.Value = 0;
            ladderPriceSelector.ResetText();
            ladderPriceSelector.ResetText();
            settlementDateSelector.Value = 2;
            comboBoxBookingType.SelectedItem = BookingTypeContractForDifference;
            // Trade type and counterparty are cleared only when their lists have items, avoiding
            // an index on an empty list.
            if (tradeTypeCombo.Items.Count > 0) tradeTypeCombo.SelectedIndex = -1;
			if (counterpartyCombo.Items.Count > 0) counterpartyCombo.SelectedIndex = 0;
            timePicker.Value = DateTime.Now;
            datePicker.Value = DateTime.Now;
			conditionsBox.SelectedIndex = -1;
			localCheckBox.Checked = true;
            if (checkBoxBedAndIsa.Visible) checkBoxBedAndIsa.Checked = false;
            if (chkBookSwap.Visible) chkBookSwap.Checked = false;
            OnDefaultAccountChanged();
        }
        /// <summary>
        /// Reset plus clearing pricing data, so the ladder default falls back to 0.
        /// </summary>
        public void Nullify()
        {
            Reset();
            _pricing.Nullify();
            ladderPriceSelector.DefaultValue = 0;
        }

        /// <summary>
        /// Assigns null and then the current instrument, so pricing receives the instrument afresh
        /// even when it has not changed.
        /// </summary>
        public void SetupPrices()
        {
            _pricing.Instrument = null;
            _pricing.Instrument = Instrument;
        }


        /// <summary>
        /// If the order manager does not return an L2Order_Fix, the current order is kept.
        /// Otherwise the new order gets an OrderType_InternalTradeReport with an empty
        /// bargain-conditions list.
        /// </summary>
        private void SetupOrder()
        {
            var order = L2OrderManager.GetInstance(false).NewOrder(Instrument) as L2Order_Fix;
            if (order == null)
                return;
            order.Type = new OrderType_InternalTradeReport(Instrument);
            L2OrderFix = order;

            var bargainConditions = new List<string>();

            var orderTypeInternalTradeReport = L2OrderFix.Type as OrderType_InternalTradeReport;
            orderTypeInternalTradeReport.BargainConditions = bargainConditions;
        }

        /// <summary>
        /// Ignored when there is no order, for example if pricing updates arrive before one is set.
        /// </summary>
        private void UpdateOrderPrices()
        {
            if (L2OrderFix == null)
                return;
            L2OrderFix.MarketPrices = _pricing.OrderPrices;
        }

        /// <summary>
        /// Zero values have their text cleared so an empty box is shown instead of 0. Amend's
        /// enabled state and side are refreshed, and the clearing accounts are rechecked on every
        /// call.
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
            btnAmend.Enabled = InputValid();
            btnAmend.Side = orderSideSelector.Side;

            CheckDisplayClearingAccounts();
        }
        /// <summary>
        /// These overloads adapt the event signatures of SideSelected, ValueChanged,
        /// SelectedIndexChanged and QpFormClosing to the parameterless version.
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
        /// Requires a side, non-zero size and price, settlement in 1..25, and a change to at least
        /// one of size, price, side or settlement. For example, old values 1000 @ 50 Buy T+2 with
        /// nothing edited give false, and changing only settlement to 3 gives true.
        /// </summary>
        private bool InputValid()
        {

            if (orderSideSelector.Side == TradeDirection.Unknown ||
                orderSideSelector.Side == TradeDirection.NotSet)
                return false;
            if (sizeSelector.Value == 0)
                return false;
            if (ladderPriceSelector.Value == 0)
                return false;
            if (settlementDateSelector.Value > 25 || settlementDateSelector.Value < 1)
                return false;
            if (sizeSelector.Value == oldOrderSize && ladderPriceSelector.Value == oldOrderPrice && orderSideSelector.Side == oldOrderDirection && settlementDateSelector.Value == oldOrderSettlement)
                return false;
            // The "Quick Profile" entry also needs the order's profile to be a ProfileDefinition
            // with at least one mapping.
            if (_accountSelector.SelectedProfile != null && _accountSelector.SelectedProfile.Account == "Quick Profile")
            {
                ProfileDefinition profile = L2OrderFix.AccountProfile as ProfileDefinition;
                if (profile == null || profile.map.Count <= 0)
                {
                    return false;
                }
            }
            return true;

        }

       

        /// <summary>
        /// Only an accepted deal places the order. Both forms are closed and TopMost is released
        /// either way.
        /// </summary>
        private void DealAcceptDecline(bool confirm)
        {
            if (confirm)
                PlaceOrder();
            ParentForm.TopMost = false;
            _confirmForm.Close();
            _blanketForm.Close();
        }

        /// <summary>
        /// Copies screen values onto the order type, maps it onto the base order, and starts the
        /// amendment without waiting. PlaceOrder returns before the service has replied.
        /// </summary>
        private void PlaceOrder()
        {
            OrderType_InternalTradeReport order = (OrderType_InternalTradeReport)L2OrderFix.Type;
            BaseOrder baseOrder = Order.BaseOrder as BaseOrder;
            //Map the data from the screen to the OrderType object
            order.Side = orderSideSelector.Side;
            order.Size = (int)sizeSelector.Value;
            order.Price = ladderPriceSelector.Value;
            // Built from the pickers' date and time to whole seconds, so sub-second parts are
            // dropped.
            order.TransactTime =
                 new DateTime(datePicker.Value.Year, datePicker.Value.Month, datePicker.Value.Day,
                              timePicker.Value.Hour, timePicker.Value.Minute, timePicker.Value.Second);
            order.SettlementOffsetDays = settlementDateSelector.SettlementOffsetDays;
            order.DealingCapacity = "P";
            // Trade-report orders keep their original trade type, date, local flag, booking, Bed &
            // ISA, swap, counterparty and price-discovery values.
            if (!_isTradeReport)
            {
                order.TradeType = _tradeTypeController.Value;
                order.TradeDate = datePicker.Value;
                order.Local = localCheckBox.Checked;
                order.BookingType = GetBookingType();
                order.IsBedAndIsa = checkBoxBedAndIsa.Checked;
                order.IsSwap = chkBookSwap.Checked;
                if (_counterpartyController.Value != null)
                {
                    order.PartyDetails = _counterpartyController.Value;
                }
                L2OrderFix.NotContributingToPriceDiscovery = priceDiscoveryPanel1.CheckBox.Checked;
            }
            //add CommissionOverride if user has entered
            if (_confirmForm != null && _confirmForm.CommissionOverride != null)
            {
                order.CommissionType = _confirmForm.CommissionOverride.CommissionType;
                order.CommissionAmount = _confirmForm.CommissionOverride.Amount;
                order.CommissionComment = _confirmForm.CommissionOverride.Comment;
            }
            else
            {
                order.CommissionType = default(L2.Business.OrderManager.CommissionOverride.CommissionType);
                order.CommissionAmount = 0;
                order.CommissionComment = null;
            }
            //update the order account
            if (_accountSelector.SelectedAccount != null)
            {
                order.Account = _accountSelector.SelectedAccount.Account;
            }
            else if (_accountSelector.SelectedAllocator != null)
            {
                order.Account = _accountSelector.SelectedAllocator.Account;
            }
            L2OrderFix.Quantity = sizeSelector.Value;
            L2OrderFix.IncludeSide = false;
            L2OrderFix.Type = L2OrderFix.Type;
            OrderMapper.MapOrderTypeToBaseOrder(baseOrder, order);
            // Runs on the thread pool, so completion and failure are handled in
            // ProcessOrderAmendment rather than here.
            Task.Run(() => ProcessOrderAmendment());
        }

        /// <summary>
        /// A false result leaves no message and no local update. Only an exception is reported to
        /// the user, and only a success updates the trade book's local copy.
        /// </summary>
        private async Task ProcessOrderAmendment()
        {
            try
            {
                var isSucess = await L2OrderFix.TryAmendOrderAsync(TradeReportServiceFactory.CreateTradeCaptureRestService());
                if (isSucess)
                {
                    L2.Business.TradeBook.TradeBook.Instance.Repository.LocalUpdateTradeReport(L2OrderFix.BaseOrder as BaseOrder);
                }
            }
            catch (Exception ex)
            {
                ShowAmendFailure(ex.Message);
            }
        }

        /// <summary>
        /// For detail "timeout" the box shows the fixed sentence and "timeout" on a second line.
        /// With a live handle the box is marshalled to the UI thread through BeginInvoke; otherwise
        /// it is shown on the calling thread.
        /// </summary>
        private void ShowAmendFailure(string detail)
        {
            string text = "The order amendment failed." + (string.IsNullOrEmpty(detail) ? "" : Environment.NewLine + detail);
            MethodInvoker show = () => MessageBox.Show(text, "Amend", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(show);
            else
                show();
        }

		/// <summary>
		/// Returns null unless the allocator is a MasterAccountDefinition. CFD gives "1", Regular
		/// gives "0", and no selection gives null.
		/// </summary>
		private string GetBookingType()
		{
		    if (_accountSelector == null || !(_accountSelector.SelectedAllocator is MasterAccountDefinition))
		        return null;

			var bookingType = comboBoxBookingType.SelectedItem as string;

			if (bookingType == BookingTypeContractForDifference)
		        return "1";
		    if (bookingType == BookingTypeRegular)
                return "0";

            return null;
		}

        /// <summary>
        /// Consideration is price × size divided by the currency factor. For example, price 250,
        /// size 1000 and a factor of 100 give "&lt;currency&gt; 2,500.00". A zero result shows only
        /// the currency.
        /// </summary>
        private string GetConsideration()
        {
            double consideration = ladderPriceSelector.Value * sizeSelector.Value.ToDouble() / Currency.ConsiderationFactor(Instrument.Currency);
            return Currency.ConsiderationCurrency(Instrument.Currency) + (consideration == 0 ? "" : String.Format(" {0:0,0.00}", consideration));
        }

        /// <summary>
        /// Hovering or moving over the icon opens the volume matrix popup.
        /// </summary>
        private void pictureMatrix_MouseEnter(object sender, EventArgs e)
        {
            matrixSelector.ShowMatrix();
        }

        private void pictureMatrix_MouseMove(object sender, MouseEventArgs e)
        {
            matrixSelector.ShowMatrix();
        }

        /// <summary>
        /// Ticking saves the selected item, clears a non-master account, blanks the counterparty
        /// and locks both inputs. Unticking unlocks them, restores the counterparty text from its
        /// selection and puts the saved account item back.
        /// </summary>
        private void ChkBookSwapCheckedChanged(object sender, EventArgs e)
        {
            if (chkBookSwap.Checked)
            {
                this._currentAccountCache = this._accountSelector.SelectedItem as AccountComboBoxItem;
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
                _accountSelector.SelectedItem = this._currentAccountCache;
            }
        }

        /// <summary>
        /// Physical-and-CFD, physical-only and CFD-only instruments each initialise the selector
        /// differently. An instrument that is neither leaves the selector as it was.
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
                    InitialiseForSiteType(_accountSelector.InitialisePhysical, AccountSiteType.SiteTypePhysicalAbr, false);
                }
                else if (_instrument.IsCFD)
                {
                    InitialiseForSiteType(_accountSelector.Initialise, AccountSiteType.SiteTypeCfdAbr, true);
                }
            }
        }

        /// <summary>
        /// The feature flag can force Book Swap hidden whatever the caller passes. The visibility
        /// change is posted to the UI thread when called from another thread.
        /// </summary>
        private void InitialiseForSiteType(CommonTradeReport.InitialiseSiteTypeDlg accountInitialiser, string siteType, bool bookSwapVisible)
        {
            accountInitialiser();
            quickProfileButton.SiteType = siteType;
            if (!_userManager.HasFeature("BookSwapInTradeReports")) { bookSwapVisible = false; }

            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    chkBookSwap.Visible = bookSwapVisible;
                });
            }
            else
            {
                chkBookSwap.Visible = bookSwapVisible;
            }
        }

        #endregion

        #region Dispose Methods

        /// <summary>
        /// Pricing is unsubscribed before it is disposed, and the clearing combo's handler is
        /// detached before disposal.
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
        /// Sets designer defaults that later code overrides: SetupControls raises the settlement
        /// maximum to 25, and OnLoad replaces the label text with translations. The control's Name
        /// and its resources come from InternalTradeReportControl.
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
	        this.matrixSelector = new PopupVolumeMatrixSelector();
	        this.btnAmend = new L2.CommonControls.DealTicket.ConfirmButton();
	        this.btnCancel = new GraphicsButton();
	        this.priceLbl = new CurrencyPriceLabel();
	        this.conditionsBox = new System.Windows.Forms.ListBox();
	        this.settlementDateSelector = new SettlementDateSelector();
	        this.counterpartyCombo = new System.Windows.Forms.ComboBox();
	        this.tradeTypeCombo = new System.Windows.Forms.ComboBox();
	        this.btnReset = new L2.CommonControls.DealTicket.ResetButton();
	        this.ladderPriceSelector = new L2.CommonControls.DealTicket.LadderPriceSelector();
	        this.sizeSelector = new VolumeSelector();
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
	        this.quickProfileButton.Depressed = L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Lit_Down;
	        this.quickProfileButton.DialogResult = System.Windows.Forms.DialogResult.None;
	        this.quickProfileButton.Disabled = L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Disabled;
	        this.quickProfileButton.DrawDropDownArrow = false;
	        this.quickProfileButton.DrawFocusRectangle = false;
	        this.quickProfileButton.Highlit = L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Lit;
	        this.quickProfileButton.Icon = null;
	        this.quickProfileButton.IsOTC = false;
	        this.quickProfileButton.L2OrderFix = null;
	        this.quickProfileButton.LabelColor = System.Drawing.Color.Black;
	        this.quickProfileButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.quickProfileButton.LabelText = "";
	        this.quickProfileButton.Location = new System.Drawing.Point(344, 341);
	        this.quickProfileButton.Margin = new System.Windows.Forms.Padding(4);
	        this.quickProfileButton.Name = "quickProfileButton";
	        this.quickProfileButton.Normal = L2.CommonControls.Properties.Resources._2009_04_15___Quick_Profile___Unlit;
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
	        // btnAmend
	        // 
	        this.btnAmend.AllowAutoValidation = false;
	        this.btnAmend.AllowKeyboard = true;
	        this.btnAmend.DialogResult = System.Windows.Forms.DialogResult.None;
	        this.btnAmend.Disabled = null;
	        this.btnAmend.DrawDropDownArrow = false;
	        this.btnAmend.DrawFocusRectangle = false;
	        this.btnAmend.Enabled = false;
	        this.btnAmend.Icon = null;
	        this.btnAmend.LabelColor = System.Drawing.Color.White;
	        this.btnAmend.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.btnAmend.LabelText = "Amend";
	        this.btnAmend.Location = new System.Drawing.Point(449, 339);
	        this.btnAmend.Margin = new System.Windows.Forms.Padding(4);
	        this.btnAmend.Name = "btnAmend";
	        this.btnAmend.Size = new System.Drawing.Size(84, 26);
	        this.btnAmend.TabIndex = 12;
	        this.btnAmend.Click += new System.EventHandler(this.btnAmend_Click);
	        // 
	        // btnCancel
	        // 
	        this.btnCancel.AllowKeyboard = true;
	        this.btnCancel.Depressed = L2.CommonControls.Properties.Resources.CancelButton_Down;
	        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
	        this.btnCancel.Disabled = null;
	        this.btnCancel.DrawDropDownArrow = false;
	        this.btnCancel.DrawFocusRectangle = false;
	        this.btnCancel.Highlit = L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
	        this.btnCancel.Icon = null;
	        this.btnCancel.LabelColor = System.Drawing.Color.White;
	        this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.btnCancel.LabelText = "Cancel";
	        this.btnCancel.Location = new System.Drawing.Point(377, 339);
	        this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
	        this.btnCancel.Name = "btnCancel";
	        this.btnCancel.Normal = L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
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
	        this.settlementDateSelector.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
	        this.settlementDateSelector.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
	        this.settlementDateSelector.Name = "settlementDateSelector";
	        this.settlementDateSelector.Size = new System.Drawing.Size(157, 25);
	        this.settlementDateSelector.TabIndex = 9;
	        this.settlementDateSelector.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
	        // 
	        // counterpartyCombo
	        // 
	        this.counterpartyCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
	        this.counterpartyCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
	        this.counterpartyCombo.BackColor = System.Drawing.Color.LightCoral;
	        this.counterpartyCombo.FormattingEnabled = true;
	        this.counterpartyCombo.Items.AddRange(new object[] {
            ""});
	        this.counterpartyCombo.Location = new System.Drawing.Point(173, 100);
	        this.counterpartyCombo.Margin = new System.Windows.Forms.Padding(4);
	        this.counterpartyCombo.Name = "counterpartyCombo";
	        this.counterpartyCombo.Size = new System.Drawing.Size(359, 24);
	        this.counterpartyCombo.Sorted = true;
	        this.counterpartyCombo.TabIndex = 6;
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
	        this.btnReset.BackgroundImage = L2.CommonControls.Properties.Resources.Reset_Gray;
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
	        this.sizeSelector.DefaultValue = 0;
	        this.sizeSelector.EmptyIsError = false;
	        this.sizeSelector.IfDisabledDisplayDefaultValue = false;
	        this.sizeSelector.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
	        this.sizeSelector.IsLimitHighInvalid = false;
	        this.sizeSelector.LimitHigh = 0;
	        this.sizeSelector.LimitLow = 0;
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
	        this.orderSideSelector.Side = L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Unknown;
	        this.orderSideSelector.Size = new System.Drawing.Size(79, 161);
	        this.orderSideSelector.TabIndex = 1;
	        this.orderSideSelector.SideSelected += new L2.GeneralFunctionLibrary.Delegates.ObjectEventHandler(this.orderSideSelector_SideSelected);
	        // 
	        // comboClearingAccounts
	        // 
	        this.comboClearingAccounts.Location = new System.Drawing.Point(423, 163);
	        this.comboClearingAccounts.Size = new System.Drawing.Size(83, 25);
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
	        this.ForeColor = System.Drawing.Color.White;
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
	        this.Controls.Add(this.btnAmend);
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

        #region Attributes

        private System.ComponentModel.IContainer components = null;
        protected ConfirmButton btnAmend;
        protected GraphicsButton btnCancel;
        private Label conditionsLbl;
        protected PictureBox pictureMatrix;
        protected PopupVolumeMatrixSelector matrixSelector;
        protected QuickProfileButton quickProfileButton;
        private Label sizeLbl;
        private Label tradeTypeLbl;
        private Label counterpartyLbl;
        private ComboBox comboBoxBookingType;
        private Label labelBookingType;
        private DateTimePicker timePicker;
        private Label timeLbl;
        private Label dateLbl;
        private DateTimePicker datePicker;
        private Label settlementLbl;
        private CheckBox localCheckBox;
        private ListBox conditionsBox;
        private OrderSideSelector orderSideSelector;
        private LadderPriceSelector ladderPriceSelector;
        private ResetButton btnReset;
        private CurrencyPriceLabel priceLbl;
        private VolumeSelector sizeSelector;
        private SettlementDateSelector settlementDateSelector;
        private ComboBox tradeTypeCombo;
        private ComboBox counterpartyCombo;
        private CheckBox chkBookSwap;
	    private CheckBox checkBoxBedAndIsa;
	    private DirectedOrderPanel directedOrderPanel1;
        private POACheckPanel poaCheckPanel1;
        private PriceDiscoveryPanel priceDiscoveryPanel1;
		/// <summary>
		/// Index 0 is handled as the no-clearing-account entry, both in its change handler and in
		/// HideClearingAccounts.
		/// </summary>
		private ClearingAccountSelector comboClearingAccounts;
	    private Label labelClearingAccounts;
	    #endregion

        
    }
}
