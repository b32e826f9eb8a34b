/*
 * A WinForms panel for the stop side of an OTC order: stop distance, limit distance, stop type
 * (non-guaranteed, guaranteed or trailing) and trailing step. Assigning L2OrderFix subscribes to
 * that order's price updates and hands the order to each child control. It then picks and may lock
 * the stop type from the account's LimitedRisk and the user's TorsaTor flag, and sets
 * ControlledRisk to match. Each price update caps both distance selectors at the current side
 * price. The selectors call GetCorrectedOrderPrice to get an estimated-level message, and any
 * child validation change is re-raised as the panel's own ValidationChanged. Choosing Guaranteed
 * fetches the instrument distance rule used by the hover popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.InstrumentDistanceRules;
using L2.Business.OrderManager;
using L2.Business.Pricing.L1;
using L2.Business.Rest.Session;
using L2.Business.SORLookupService;
using L2.Business.TradeBook.DataModel;
using L2.CommonControls.DealTicket;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// Acts as a single IValidatable for the whole stop section, valid only while all four child
    /// inputs report valid.
    /// </summary>
    public class OTCStopType : BorderControl, IValidatable
    {
        /// <summary>
        /// Backing field of L2OrderFix. Only that setter assigns it, so the MarketPriceUpdate
        /// subscription always belongs to the order held here.
        /// </summary>
        private L2Order_Fix _order = null;
        /// <summary>
        /// Filled by the callback of the request made when Guaranteed is chosen. While it stays
        /// null, each Guaranteed selection with an order asks again; once it is set, no further
        /// request is made.
        /// </summary>
        private InstrumentDistanceRule _instrumentDistanceRules = null;

        private Translator translator = Translator.Instance;
        /// <summary>
        /// Both trailing tooltips are created on the designer's components container, so disposing
        /// that container also disposes them.
        /// </summary>
        private readonly ToolTip toolTipTrailingDistance;
        private readonly ToolTip toolTipTrailingStep;
        private readonly IUserManager _userManager;
        private LRPopup _lrPopoup;

        /// <summary>
        /// Uses the UserManager singleton; the other constructor lets a different IUserManager be
        /// passed in.
        /// </summary>
        public OTCStopType() : this(UserManager.Instance)
        {
        }

        public OTCStopType(IUserManager userManager)
        {
            _userManager = userManager;
            BorderRight = true;
            BorderLeft = true;
            BorderTop = true;
            BorderBottom = true;
            SupressPaint = false;
            InitializeComponent();

            // These must come after InitializeComponent, because that is where the components
            // container they join is created.
            toolTipTrailingDistance = new ToolTip(components);
            toolTipTrailingStep = new ToolTip(components);

            // For stopDistSelector this replaces the designer's false until a stop type is
            // applied. cbStopType_SelectedIndexChanged then sets it per type.
            stopDistSelector.ZeroIsError = true;
            // The designer already attached OnValidationChanged to this event, so that handler
            // runs first and this tooltip handler runs second.
            stopDistSelector.ValidationChanged += StopDistSelectorOnValidationChanged;

            trailingStopSize.ZeroIsError = true;
            trailingStopSize.ValidationChanged += TrailingStopSizeOnValidationChanged;

            // lblStep and trailingStopSize start hidden in InitializeComponent, and nothing else
            // in this class shows them; they are handed to the combo box here.
            cbStopType.AddTrailingStepControl(lblStep);
            cbStopType.AddTrailingStepControl(trailingStopSize);
            // cbStopType_SelectedIndexChanged was attached in InitializeComponent, so on each
            // change it runs first and this tooltip cleanup runs after it.
            cbStopType.SelectedIndexChanged += CbStopTypeOnSelectedIndexChanged;

            stopDistSelector.MessagePanelControl = messagePanel;
            limitDistSelector.MessagePanelControl = messagePanel;

            // Labels are translated on Load rather than here, so the translated text replaces the
            // designer's default text.
            Load += OTCStopType_Load;
            
            _lrPopoup = new LRPopup();
            pictureBoxLRInfo.MouseEnter += PictureBoxLrInfoOnMouseEnter;
            pictureBoxLRInfo.MouseLeave += PictureBoxLrInfoOnMouseLeave;
        }

        private void PictureBoxLrInfoOnMouseLeave(object sender, EventArgs eventArgs)
        {
            _lrPopoup.Hide();
        }

        /// <summary>
        /// The popup text comes from the selected stop type, the cached rule (still null if no
        /// reply has arrived) and the instrument cast with "as", which gives null for a non-OTC
        /// instrument. Example: panel corner on screen at (400,300) and popup height 120 puts the
        /// popup at (400,180), so its bottom edge meets the panel's top.
        /// </summary>
        private void PictureBoxLrInfoOnMouseEnter(object sender, EventArgs eventArgs)
        {
            var stopType = GetStopTypeFromDescription(cbStopType.SelectedItem.ToString());
            _lrPopoup.SetPopupText(StopTypeSelector.GetStopInfoText(_instrumentDistanceRules, _order.Instrument as InstrumentDefinitionOTC, _order, stopType));
            // Get the point relative to the whole screen (0,0) of the top-left corner of the popup.
            var pt = PointToScreen(Point.Empty);
            // Shift the popup up by however high it is
            _lrPopoup.Location = new Point(pt.X, pt.Y - _lrPopoup.Size.Height);
            _lrPopoup.Show();
        }

        /// <summary>
        /// The combo text must match one of these descriptions exactly. Any other text, including
        /// an empty string, throws, so callers check for a null selection first.
        /// </summary>
        private EStopTypes GetStopTypeFromDescription(string description)
        {
            EStopTypes stopType;
            switch (description)
            {
                case "Non-Guaranteed":
                    stopType = EStopTypes.NonGuaranteed;
                    break;
                case "Guaranteed":
                    stopType = EStopTypes.Guaranteed;
                    break;
                case "Trailing":
                    stopType = EStopTypes.Trailing;
                    break;
                default:
                    throw new ArgumentException("Invalid stop type description: " + description);
            }
            return stopType;
        }

        private void StopDistSelectorOnValidationChanged(IValidatable validatable, bool isValid)
        {
            // "?? string.Empty" turns a null selection into text that never equals the trailing
            // description. Example: Trailing with distance 0 and invalid shows the tooltip; typing
            // 5 makes it valid, and the else branch removes it.
            if (!isValid && (cbStopType.SelectedItem ?? string.Empty).ToString() == EnumHelper.GetEnumDescription(EStopTypes.Trailing) &&
                stopDistSelector.Value <= 0)
            {
                toolTipTrailingDistance.SetToolTip(stopDistSelector, "Trailing Distance cannot be zero or less");
            }
            else
            {
                toolTipTrailingDistance.RemoveAll();
            }
        }

        private void TrailingStopSizeOnValidationChanged(IValidatable validatable, bool isValid)
        {
            if (!isValid && (cbStopType.SelectedItem ?? string.Empty).ToString() == EnumHelper.GetEnumDescription(EStopTypes.Trailing) &&
                trailingStopSize.Value <= 0)
            {
                toolTipTrailingStep.SetToolTip(trailingStopSize, "Trailing Step cannot be zero or less");
            }
            else
            {
                toolTipTrailingStep.RemoveAll();
            }
        }

        /// <summary>
        /// The trailing tooltips only describe trailing errors, so leaving Trailing drops both at
        /// once.
        /// </summary>
        private void CbStopTypeOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            if ((cbStopType.SelectedItem ?? string.Empty).ToString() != EnumHelper.GetEnumDescription(EStopTypes.Trailing))
            {
                toolTipTrailingDistance.RemoveAll();
                toolTipTrailingStep.RemoveAll();
            }
        }

        private void PerformTranslations()
        {
            lblStop.Text = translator.GetWord("StopDist");
            lblStep.Text = translator.GetWord("Step");
            lblStopType.Text = translator.GetWord("StopType");
            lblLimit.Text = translator.GetWord("LimitDist");
        }

        private void OTCStopType_Load(object sender, EventArgs e)
        {
            PerformTranslations();

        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so an order is never
        /// written into InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2Order_Fix L2OrderFix
        {
            get { return _order; }

            set
            {
                // Unhooking the previous order first stops its price updates from reaching this
                // panel. Reassigning the same order unhooks and rehooks it, leaving one handler.
                if (_order != null)
                {
                    _order.MarketPriceUpdate -= HandleMarketPriceUpdate;
                }
                _order = value;

                if (_order != null)
                {
                    _order.MarketPriceUpdate += HandleMarketPriceUpdate;
                }
                // Applies the new order to the children and reruns the stop-type settings for the
                // current selection before the selection below may change it.
                UpdateOrder();

                if (L2OrderFix != null)
                {
                    if (L2OrderFix.IsAmend)
                    {
                        // Limited-risk accounts that are not TorsaTor cannot pick the stop type. On
                        // an amend the existing selection is kept and only locked.
                        if (!_userManager.TorsaTor && (MainSessionView.SessionState.CurrentAccount.LimitedRisk))
                        {
                            cbStopType.Enabled = false;
                            // ControlledRisk decides whether GetCorrectedOrderPrice adds the
                            // order's LimitedRiskPremiumFactor.
                            L2OrderFix.ControlledRisk = true;
                        }
                        else
                        {
                            cbStopType.Enabled = true;
                            L2OrderFix.ControlledRisk = false;
                        }
                    }
                    else
                    {
                        // A new order from a limited-risk account without TorsaTor is forced to
                        // Guaranteed and locked; otherwise it defaults to Non-Guaranteed. If that
                        // item is already selected, no SelectedIndexChanged fires, and the
                        // UpdateOrder pass above is what applied its settings.
                        if (!_userManager.TorsaTor && (MainSessionView.SessionState.CurrentAccount.LimitedRisk))
                        {
                            cbStopType.Enabled = false;
                            cbStopType.SelectedItem = OTCStopTypeComboBox.StopType_G;
                            L2OrderFix.ControlledRisk = true;
                        }
                        else
                        {
                            cbStopType.Enabled = true;
                            cbStopType.SelectedItem = OTCStopTypeComboBox.StopType_NG;
                            L2OrderFix.ControlledRisk = false;
                        }
                    }
                }
            }
        }

        private void HandleMarketPriceUpdate(IPriceUpdateL1 update)
        {
            // BuySell uses the mid price, Buy the best ask and Sell the best bid; a null update
            // gives 0. Example: a buy with ask 1.2345 caps both selectors at 1.2345 with a floor
            // of 0.
            double prodPrice = (update == null) ? 0 : L2OrderFix.Side.Direction == TradeDirection.BuySell ? update.L1.MidPrice : L2OrderFix.Side.Direction == TradeDirection.Buy ? update.L1.BestAsk : update.L1.BestBid;
            stopDistSelector.LimitHigh = prodPrice;
            stopDistSelector.LimitLow = 0; //stop distance cannot be under 0
            limitDistSelector.LimitHigh = prodPrice;
            limitDistSelector.LimitLow = 0; //limit distance cannot be under 0
        }

        /// <summary>
        /// Passes the current order, possibly null, into each child. Calling
        /// cbStopType_SelectedIndexChanged directly reapplies the stop-type settings without
        /// waiting for a selection change. ZeroIsError is cleared on each call, so a zero limit
        /// distance is never an error.
        /// </summary>
        private void UpdateOrder()
        {
            if (trailingStopSize != null)
            {
                trailingStopSize.L2OrderFix = L2OrderFix;
                trailingStopSize.Instrument = L2OrderFix == null ? null : L2OrderFix.Instrument;
            }

            if (cbStopType != null)
            {
                cbStopType.L2OrderFix = L2OrderFix;
                cbStopType_SelectedIndexChanged(null, null);
            }
            if (stopDistSelector != null)
            {
                stopDistSelector.L2OrderFix = L2OrderFix;
                stopDistSelector.GetMessageDetails = GetCorrectedOrderPrice;
            }
            if (limitDistSelector != null)
            {
                limitDistSelector.L2OrderFix = L2OrderFix;
                limitDistSelector.GetMessageDetails = GetCorrectedOrderPrice;
                limitDistSelector.ZeroIsError = false;
            }
        }

        /// <summary>
        /// Stop-type settings: Non-Guaranteed allows a zero stop distance, locks the step and hides
        /// the info icon. Guaranteed rejects zero, locks the step, shows the icon and fetches the
        /// distance rule. Trailing rejects zero and unlocks the step. With no selection, nothing
        /// changes.
        /// </summary>
        private void cbStopType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbStopType.SelectedItem == null)
                return;

            var stopType = GetStopTypeFromDescription(cbStopType.SelectedItem.ToString());

            switch (stopType)
            {
                case EStopTypes.NonGuaranteed:
                    stopDistSelector.ZeroIsError = false;
                    trailingStopSize.DisableOverride = true;
                    pictureBoxLRInfo.Visible = false;
                    break;
                case EStopTypes.Guaranteed:
                    stopDistSelector.ZeroIsError = true;
                    trailingStopSize.DisableOverride = true;
                    pictureBoxLRInfo.Visible = true;
                    if (_instrumentDistanceRules == null && L2OrderFix != null)
                    {
                        // The reply is only stored; the popup reads whatever has arrived by the
                        // time the pointer enters the icon.
                        InstrumentDistanceRuleRespDelegate instrumentDistanceRuleRespDelegate =
                            (InstrumentDistanceRule rule) => { _instrumentDistanceRules = rule; };

                        InstrumentDistanceRuleRequester.Instance.RequestInstrumentDistanceRule(L2OrderFix.AccountProfile.Account,
                            _order.Instrument.Symbol, instrumentDistanceRuleRespDelegate);
                    }
                    break;
                case EStopTypes.Trailing:
                    stopDistSelector.ZeroIsError = true;
                    trailingStopSize.DisableOverride = false;
                    trailingStopSize.ZeroIsError = true;
                    pictureBoxLRInfo.Visible = false;
                    break;
            }

            // Stop distance is disabled when there is no order, or for a MultipleOrderType with a
            // Guaranteed stop whose StopDistance is NaN.
            stopDistSelector.DisableControl = L2OrderFix == null || (L2OrderFix.Type is MultipleOrderType && (GetStopTypeFromDescription(cbStopType.SelectedItem.ToString()) == EStopTypes.Guaranteed) && double.IsNaN(L2OrderFix.StopDistance));
        }

        /// <summary>
        /// Ignores the child's own flag and re-raises with the whole panel's IsValid.
        /// </summary>
        private void OnValidationChanged(IValidatable param1, bool param2)
        {
            Fire_ValidationChanged();
        }

        private void Fire_ValidationChanged()
        {
            if (ValidationChanged != null)
            {
                ValidationChanged(this, IsValid);
            }
        }

        #region Implementation of IValidatable

        public event TwoParamsDelegate<IValidatable, bool> ValidationChanged;

        /// <summary>
        /// Checked in this order, stopping at the first invalid child.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (!stopDistSelector.IsValid) return false;
                if (!limitDistSelector.IsValid) return false;
                if (!trailingStopSize.IsValid) return false;
                if (!cbStopType.IsValid) return false;

                return true;
            }
        }

        #endregion

        /// <summary>
        /// Checks run in a fixed order. An empty or zero input gives an empty string, then come the
        /// no-order, no-side and no-price messages, and only then the estimated level. Example: a
        /// limit price of 1.25 with scale 100 gives 125, which is passed with the entered distance
        /// to CalculateEstimatedCRPLevel.
        /// </summary>
        public virtual string GetCorrectedOrderPrice(double currentValue, PriceThresholds type)
        {
            // Evaluated before the null check below, so it is guarded here with NaN.
            double orderPriceProperty = L2OrderFix == null ? double.NaN : GetSelectedPrice();

            if (double.IsNaN(currentValue) || MathsHelper.DoublesEqual(currentValue, 0d))
                return string.Empty;
            if (L2OrderFix == null)
                return "No order assigned!";
            if (L2OrderFix.Side.Direction == TradeDirection.BuySell)
                return translator.GetWord("OTCDealTicket_NoSide");
            if (double.IsNaN(orderPriceProperty) || MathsHelper.DoublesEqual(orderPriceProperty, 0d))
                return translator.GetWord("OTCDealTicket_NoPrice");

            // Retrieve the parent instrument
            InstrumentDefinitionClass parentInstrument = SORLookup.Instance.GetOTCParentInstrument(L2OrderFix.Instrument);

            double trailExtra = 0.0;
            TradeDirection customerDirection = L2OrderFix.Side.Direction;

            // The premium factor is added only for a controlled-risk L2Order_OTC that has a value;
            // otherwise trailExtra stays 0.
            if (L2OrderFix.ControlledRisk)
            {
                L2Order_OTC orderOTC = L2OrderFix as L2Order_OTC;
                if (orderOTC != null && orderOTC.LimitedRiskPremiumFactor.HasValue)
                {
                    trailExtra = orderOTC.LimitedRiskPremiumFactor.Value;
                }
            }

            double estimatedLevel = parentInstrument.CalculateEstimatedCRPLevel(orderPriceProperty, currentValue, trailExtra,
                                                                                      customerDirection, type);

            // Result looks like the translated label, then " = ", then the price formatted by
            // FormatPrice.
            return string.Format(translator.GetWord("OTCDealTicket_EstLevel") + " = {0}", FormatPrice(estimatedLevel));
        }

        /// <summary>
        /// After the AltInstrument swap, an OTC instrument uses the no-scaling formatter; if the
        /// chosen instrument is not OTC, the plain formatter is used.
        /// </summary>
        private string FormatPrice(double estimatedLevel)
        {
            InstrumentDefinitionClass instrument = GetInstrumentForPriceFormatting();

            InstrumentDefinitionOTC instrumentOTC = instrument as InstrumentDefinitionOTC;
            return instrumentOTC != null ? instrumentOTC.FormatPriceAsStringNoScaling(estimatedLevel, false) : instrument.FormatPriceAsString(estimatedLevel);
        }

        /// <summary>
        /// For an OTC instrument its AltInstrument is preferred when set; any other instrument is
        /// used as is.
        /// </summary>
        private InstrumentDefinitionClass GetInstrumentForPriceFormatting()
        {
            if (L2OrderFix.Instrument is InstrumentDefinitionOTC)
                return L2OrderFix.Instrument.AltInstrument != null ? L2OrderFix.Instrument.AltInstrument : L2OrderFix.Instrument;

            return L2OrderFix.Instrument;
        }

        /// <summary>
        /// Prefers the limit price, then the stop price, then the market side price (ask for Buy,
        /// mid for BuySell, bid otherwise, 0 with no market prices), each multiplied by
        /// ScaleFactor. A result of 0 makes GetCorrectedOrderPrice return the no-price message.
        /// </summary>
        protected virtual double GetSelectedPrice()
        {
            double orderPriceProperty;

            IOrderType_LimitPrice orderTypeLimitPrice = L2OrderFix.Type as IOrderType_LimitPrice;

            if (orderTypeLimitPrice != null)
            {
                orderPriceProperty = orderTypeLimitPrice.LimitPrice * Convert.ToDouble(this.ScaleFactor);
            }
            else
            {
                IOrderType_StopPrice orderTypeStopPrice = L2OrderFix.Type as IOrderType_StopPrice;

                if (orderTypeStopPrice != null)
                {
                    orderPriceProperty = orderTypeStopPrice.StopPrice * Convert.ToDouble(this.ScaleFactor);
                }
                else
                {
                    orderPriceProperty = ((L2OrderFix.MarketPrices == null) ? 0 :
                        (L2OrderFix.Side.Direction == TradeDirection.Buy ? L2OrderFix.MarketPrices.L1.BestAsk :
                        (L2OrderFix.Side.Direction == TradeDirection.BuySell ? L2OrderFix.MarketPrices.L1.MidPrice : L2OrderFix.MarketPrices.L1.BestBid)) * Convert.ToDouble(this.ScaleFactor));
                }
            }

            return orderPriceProperty;
        }

        /// <summary>
        /// OTC instruments supply their own factor; every other instrument uses 1, so its prices
        /// pass through unchanged.
        /// </summary>
        protected decimal ScaleFactor
        {
            get
            {
                InstrumentDefinitionOTC instrumentOTC = L2OrderFix.Instrument as InstrumentDefinitionOTC;
                if (instrumentOTC != null)
                {
                    return instrumentOTC.ScaleFactor;
                }
                return 1.0m;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the tooltips created on it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DealTicket.TrailingStepSelector trailingStopSize;
        protected Label lblStop;
        protected Label lblLimit;
        protected Label lblStep;
        private OTCStopTypeComboBox cbStopType;
        protected System.Windows.Forms.Label lblStopType;
        private ToolTip toolTipError;
        private MessagePanel messagePanel;
        private DealTicket.DynamicOrderPriceSelector stopDistSelector;
        private DealTicket.DynamicOrderPriceSelector limitDistSelector;
        private PictureBox pictureBoxLRInfo;

        /// <summary>
        /// Also wires OnValidationChanged on the four children checked by IsValid, and
        /// cbStopType_SelectedIndexChanged. All of these run before the handlers the constructor
        /// adds afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            NoRangeError noRangeError1 = new NoRangeError();
            NoRangeError noRangeError2 = new NoRangeError();
            NoRangeError noRangeError3 = new NoRangeError();
            this.trailingStopSize = new DealTicket.TrailingStepSelector();
            this.toolTipError = new ToolTip(this.components);
            this.lblStop = new System.Windows.Forms.Label();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.cbStopType = new OTCStopTypeComboBox();
            this.lblStopType = new System.Windows.Forms.Label();
            this.messagePanel = new MessagePanel();
            this.stopDistSelector = new DealTicket.DynamicOrderPriceSelector();
            this.limitDistSelector = new DealTicket.DynamicOrderPriceSelector();
            this.pictureBoxLRInfo = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trailingStopSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopDistSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitDistSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLRInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // trailingStopSize
            // 
            this.trailingStopSize.AlignSpinStep = false;
            this.trailingStopSize.AllowBackgroundSetting = false;
            this.trailingStopSize.AlwaysValid = false;
            this.trailingStopSize.BackColor = Color.White;
            this.trailingStopSize.BackColorWhenValid = Color.White;
            this.trailingStopSize.ClearValueWhenDisabled = true;
            this.trailingStopSize.DefaultValue = 0D;
            this.trailingStopSize.DisableControl = true;
            this.trailingStopSize.DisableOverride = true;
            this.trailingStopSize.DoNotScaleOTC = true;
            this.trailingStopSize.EmptyIsError = false;
            this.trailingStopSize.IfDisabledDisplayDefaultValue = false;
            this.trailingStopSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.trailingStopSize.IsLimitHighInvalid = false;
            this.trailingStopSize.LimitHigh = 2147483647;
            this.trailingStopSize.LimitLow = 0;
            this.trailingStopSize.Location = new System.Drawing.Point(183, 6);
            this.trailingStopSize.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.trailingStopSize.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.trailingStopSize.Name = "trailingStopSize";
            this.trailingStopSize.OrderAttributePrice = 0D;
            this.trailingStopSize.QuantumSize = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trailingStopSize.RangeError = noRangeError1;
            this.trailingStopSize.SelectContentOnFocus = false;
            this.trailingStopSize.Size = new System.Drawing.Size(55, 23);
            this.trailingStopSize.TabIndex = 127;
            this.trailingStopSize.TextAlign = HorizontalAlignment.Right;
            this.trailingStopSize.TickSizeCheck = false;
            this.trailingStopSize.ValidOverride = false;
            this.trailingStopSize.Value = 0D;
            this.trailingStopSize.Visible = false;
            this.trailingStopSize.ZeroIsError = true;
            this.trailingStopSize.ValidationChanged += OnValidationChanged;
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.BackColor = Color.Transparent;
            this.lblStop.ForeColor = Color.White;
            this.lblStop.Location = new System.Drawing.Point(8, 9);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(69, 16);
            this.lblStop.TabIndex = 139;
            this.lblStop.Text = "Stop Dist.";
            this.lblStop.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.BackColor = Color.Transparent;
            this.lblLimit.ForeColor = Color.White;
            this.lblLimit.Location = new System.Drawing.Point(9, 61);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(69, 16);
            this.lblLimit.TabIndex = 141;
            this.lblLimit.Text = "Limit Dist.";
            this.lblLimit.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblStep
            // 
            this.lblStep.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblStep.AutoSize = true;
            this.lblStep.BackColor = Color.Transparent;
            this.lblStep.ForeColor = Color.White;
            this.lblStep.Location = new System.Drawing.Point(149, 8);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(37, 16);
            this.lblStep.TabIndex = 142;
            this.lblStep.Text = "Step";
            this.lblStep.TextAlign = ContentAlignment.MiddleRight;
            this.lblStep.Visible = false;
            // 
            // cbStopType
            // 
            this.cbStopType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbStopType.DisplayMember = "Description";
            this.cbStopType.FormattingEnabled = true;
            this.cbStopType.Location = new System.Drawing.Point(67, 29);
            this.cbStopType.MaxDropDownItems = 3;
            this.cbStopType.Name = "cbStopType";
            this.cbStopType.Size = new System.Drawing.Size(110, 24);
            this.cbStopType.TabIndex = 143;
            this.cbStopType.ValidationChanged += OnValidationChanged;
            this.cbStopType.SelectedIndexChanged += new EventHandler(this.cbStopType_SelectedIndexChanged);
            // 
            // lblStopType
            // 
            this.lblStopType.AutoSize = true;
            this.lblStopType.BackColor = Color.Transparent;
            this.lblStopType.ForeColor = Color.White;
            this.lblStopType.Location = new System.Drawing.Point(5, 33);
            this.lblStopType.Name = "lblStopType";
            this.lblStopType.Size = new System.Drawing.Size(72, 16);
            this.lblStopType.TabIndex = 144;
            this.lblStopType.Text = "Stop Type";
            this.lblStopType.TextAlign = ContentAlignment.MiddleRight;
            // 
            // messagePanel
            // 
            this.messagePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.messagePanel.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(128)))), ((int)(((byte)(64)))));
            this.messagePanel.BorderColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(128)))), ((int)(((byte)(64)))));
            this.messagePanel.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.messagePanel.BorderThickness = ((uint)(2u));
            this.messagePanel.GradientBackground = false;
            this.messagePanel.Location = new System.Drawing.Point(241, 6);
            this.messagePanel.Margin = new Padding(0);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Padding = new Padding(2);
            this.messagePanel.Size = new System.Drawing.Size(8, 20);
            this.messagePanel.TabIndex = 146;
            this.messagePanel.Visible = false;
            // 
            // stopDistSelector
            // 
            this.stopDistSelector.AlignSpinStep = false;
            this.stopDistSelector.AllowBackgroundSetting = false;
            this.stopDistSelector.AlwaysValid = false;
            this.stopDistSelector.BackColor = Color.White;
            this.stopDistSelector.BackColorWhenValid = Color.White;
            this.stopDistSelector.ClearValueWhenDisabled = true;
            this.stopDistSelector.DefaultValue = 0D;
            this.stopDistSelector.DisableControl = false;
            this.stopDistSelector.DisableOverride = false;
            this.stopDistSelector.DistanceMode = true;
            this.stopDistSelector.DoNotScaleOTC = true;
            this.stopDistSelector.EmptyIsError = false;
            this.stopDistSelector.IfDisabledDisplayDefaultValue = false;
            this.stopDistSelector.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.stopDistSelector.IsLimitHighInvalid = false;
            this.stopDistSelector.LimitHigh = 0D;
            this.stopDistSelector.LimitLow = 0D;
            this.stopDistSelector.Location = new System.Drawing.Point(67, 6);
            this.stopDistSelector.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.stopDistSelector.MinimalDecimalPlaces = true;
            this.stopDistSelector.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.stopDistSelector.Name = "stopDistSelector";
            this.stopDistSelector.OrderPropertyName = "StopDistance";
            this.stopDistSelector.PriceFormatValueProperty = "MidPrice";
            this.stopDistSelector.QuantumSize = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.stopDistSelector.RangeError = noRangeError2;
            this.stopDistSelector.SelectContentOnFocus = false;
            this.stopDistSelector.Size = new System.Drawing.Size(67, 23);
            this.stopDistSelector.TabIndex = 147;
            this.stopDistSelector.TextAlign = HorizontalAlignment.Right;
            this.stopDistSelector.ThresholdsType = PriceThresholds.Distance;
            this.stopDistSelector.TickSizeCheck = false;
            this.stopDistSelector.ValidOverride = false;
            this.stopDistSelector.Value = 0D;
            this.stopDistSelector.ZeroIsError = false;
            this.stopDistSelector.ValidationChanged += OnValidationChanged;
            // 
            // limitDistSelector
            // 
            this.limitDistSelector.AlignSpinStep = false;
            this.limitDistSelector.AllowBackgroundSetting = false;
            this.limitDistSelector.AlwaysValid = false;
            this.limitDistSelector.BackColor = Color.White;
            this.limitDistSelector.BackColorWhenValid = Color.White;
            this.limitDistSelector.ClearValueWhenDisabled = true;
            this.limitDistSelector.DefaultValue = 0D;
            this.limitDistSelector.DisableControl = false;
            this.limitDistSelector.DisableOverride = false;
            this.limitDistSelector.DistanceMode = true;
            this.limitDistSelector.DoNotScaleOTC = true;
            this.limitDistSelector.EmptyIsError = false;
            this.limitDistSelector.IfDisabledDisplayDefaultValue = false;
            this.limitDistSelector.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.limitDistSelector.IsLimitHighInvalid = false;
            this.limitDistSelector.LimitHigh = 0D;
            this.limitDistSelector.LimitLow = 0D;
            this.limitDistSelector.Location = new System.Drawing.Point(67, 57);
            this.limitDistSelector.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.limitDistSelector.MinimalDecimalPlaces = true;
            this.limitDistSelector.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.limitDistSelector.Name = "limitDistSelector";
            this.limitDistSelector.OrderPropertyName = "LimitDistance";
            this.limitDistSelector.PriceFormatValueProperty = "MidPrice";
            this.limitDistSelector.QuantumSize = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.limitDistSelector.RangeError = noRangeError3;
            this.limitDistSelector.SelectContentOnFocus = false;
            this.limitDistSelector.Size = new System.Drawing.Size(67, 23);
            this.limitDistSelector.TabIndex = 148;
            this.limitDistSelector.TextAlign = HorizontalAlignment.Right;
            this.limitDistSelector.ThresholdsType = PriceThresholds.Notches;
            this.limitDistSelector.TickSizeCheck = false;
            this.limitDistSelector.ValidOverride = false;
            this.limitDistSelector.Value = 0D;
            this.limitDistSelector.ZeroIsError = false;
            this.limitDistSelector.ValidationChanged += OnValidationChanged;
            // 
            // pictureBoxLRInfo
            // 
            this.pictureBoxLRInfo.BackColor = Color.Transparent;
            this.pictureBoxLRInfo.BackgroundImage = Resources.infoicon;
            this.pictureBoxLRInfo.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxLRInfo.Location = new System.Drawing.Point(183, 30);
            this.pictureBoxLRInfo.Name = "pictureBoxLRInfo";
            this.pictureBoxLRInfo.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLRInfo.TabIndex = 149;
            this.pictureBoxLRInfo.TabStop = false;
            // 
            // OTCStopType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Controls.Add(this.lblLimit);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.pictureBoxLRInfo);
            this.Controls.Add(this.limitDistSelector);
            this.Controls.Add(this.stopDistSelector);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.lblStopType);
            this.Controls.Add(this.cbStopType);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.trailingStopSize);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.White;
            this.Name = "OTCStopType";
            this.Size = new System.Drawing.Size(263, 85);
            ((System.ComponentModel.ISupportInitialize)(this.trailingStopSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopDistSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitDistSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLRInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
