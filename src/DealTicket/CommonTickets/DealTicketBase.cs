/*
 * Provides the shared base for deal ticket controls. It binds a set of order-entry selectors
 * (side, order type, time in force, expiry, volume and account) and two deposit controls to one
 * order object held by a view model. It recomputes a formatted consideration whenever price, size,
 * side or order type changes. Price updates arrive through HandlePriceUpdate, are moved onto the
 * UI thread, stored as Bid and Ask, and flow into PriceChanged, which refreshes any open ladder,
 * updates the consideration and raises GlobalValidateOrderEvent. The view model only exists once
 * the handle is created, so an order or default account assigned earlier is cached and replayed in
 * OnLoad. InitialiseControlsWithOrder then pushes the order into every child control while the
 * _initialising flag keeps their change handlers quiet.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.BetInputAccountService;
using L2.Business.Deposit;
using L2.Business.InstrumentDefinition.Core.Misc;
using L2.Business.OrderManager;
using L2.Business.Pricing;
using L2.Business.Pricing.L1;
using L2.Business.Pricing.L1.Tier;
using L2.Business.ScaleFactor;
using L2.CommonControls.DealTicket.SharesCharges;
using L2.CommonControls.DMABaseControls;
using L2.CommonControls.Ladder;
using L2.CommonControls.Properties;
using L2.CommonControls.Utils;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Test;
using L2.GeneralFunctionLibrary.Translator;


#endregion

namespace L2.CommonControls.DealTicket.CommonTickets
{
    #region class DealTicketBase

    public abstract partial class DealTicketBase : UserControl, ICommonDealTicketControl, IOrderBoundControl, IDealTicket, IL2PluginConfig, IDealTicketBase
    {
        #region Fields

        private GraphicsManager _graphicsManager;
        /// <summary>
        /// Backing value for AlwaysShowQuickMatrix; InitConfigOptions also registers its string
        /// form as the option's starting value.
        /// </summary>
        private bool _alwaysShowQuickMatrix;
        /// <summary>
        /// Account number held back while there is no view model or no handle; OnLoad replays it
        /// through DefaultAccount, and InitialiseControlsWithOrder applies it through Account and
        /// then sets it to empty.
        /// </summary>
        private string _cachedAccount;
        /// <summary>
        /// Order assigned while the view model did not exist yet; OnLoad assigns it again to
        /// L2OrderFix once the view model is there.
        /// </summary>
        private L2Order_Fix _cachedOrder;
        /// <summary>
        /// Set while InitialiseControlsWithOrder pushes an order into the child controls; the
        /// volume, order-type and side handlers return early while it is true, so they do not
        /// recalculate and validate once per control.
        /// </summary>
        private bool _initialising;
        protected InstrumentDefinitionClass _instrument;
        protected DMABaseLadderControl _ladder;
        /// <summary>
        /// Used only by ConfigureVolumeSelector to decide whether a bet input user amending an OTC
        /// order gets the bet input volume formatter.
        /// </summary>
        protected readonly IUserManager _userManager;
        /// <summary>
        /// Created only when a derived ticket supplies a non-empty AlwaysShowQuickMatrixOptionName;
        /// when it is non-null the control is registered with L2Application, and Dispose
        /// unregisters it.
        /// </summary>
        private IL2LocalConfigRepositoryPluginHandle _pluginConfigOptions;
        /// <summary>
        /// Created in the constructor and shown from DealTicketBaseMouseMove when the selected
        /// account is not compatible; it is hidden again whenever the account or order is
        /// initialised.
        /// </summary>
        private ToolTip _accountErrorToolTip;
        /// <summary>
        /// Message for the account error tooltip, stored by ShowAccountErrorTooltip and displayed
        /// later by ShowTooltip.
        /// </summary>
        private string _text;
        /// <summary>
        /// Flips on each mouse move while the account is incompatible, so the tooltip is shown on
        /// every other move: the first move shows it and sets true, the second sets false, the
        /// third shows it again.
        /// </summary>
        private bool _isShown;
        /// <summary>
        /// Makes Dispose run its cleanup only once.
        /// </summary>
        private bool _disposed;
        private SizeUnitType _sizeUnitType;
        /// <summary>
        /// Created in OnHandleCreated; holds the current order and default account, and L2OrderFix
        /// returns null until it exists.
        /// </summary>
        private DealTicketBaseViewModel _viewModel;
        /// <summary>
        /// Rebuilt on every InitialiseControlsWithOrder; CalculateConsideration calls it without a
        /// null check, and UpdateConsideration turns any resulting exception into an empty
        /// consideration.
        /// </summary>
        protected CalculateConsiderationStrategy _calculateConsiderationStrategy;
        /// <summary>
        /// Provider currently injected into depositControl; it is disposed and replaced when the
        /// deposit control's sub account or order changes, or when a profile is selected.
        /// </summary>
        private IDepositProvider _depositProvider;
        /// <summary>
        /// Starts empty, so no consideration is shown until a non-zero price and a size produce
        /// one.
        /// </summary>
        private string _considerationValue = string.Empty;

        /// <summary>
        /// Raised by GlobalValidateOrder after price, size or order-type changes so the host can
        /// revalidate the whole order.
        /// </summary>
        public event MethodInvoker GlobalValidateOrderEvent;
        /// <summary>
        /// Raised only from the ConsiderationValue setter; the deposit controls receive the new
        /// consideration only when this event has subscribers.
        /// </summary>
        public event MethodInvoker ConsiderationRequirementChanged;
        /// <summary>
        /// Raised with the order attribute volume on every volume change outside initialisation.
        /// </summary>
        public event SingleParamDelegate<decimal> VolumeChangeEvent;
        /// <summary>
        /// Raised with the selected allocator's account when the account selection changes or the
        /// quick profile form closes.
        /// </summary>
        public event SingleParamDelegate<string> AccountChangeEvent;
        /// <summary>
        /// Raised with the new side after SideChanged has run.
        /// </summary>
        public event SingleParamDelegate<TradeDirection> DirectionChangeEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because every later step uses controls it creates; in
        /// the designer the method returns right after storing the injected services, so no
        /// handlers are hooked there.
        /// </summary>
        protected DealTicketBase(DealTicketHostControl hostControl, IUserManager userManager, IPriceInSizeService priceInSizeService)
        {
            InitializeComponent();
            HostControl = hostControl;
            _userManager = userManager;
            PriceInSizeService = priceInSizeService;

            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            // Links the Account label to the account selector so the selector can manage it along
            // with itself.
            orderAccountSelector.AddBuddyControl(labelAccount);

            _graphicsManager = GraphicsManager.Instance;

            _accountErrorToolTip = new ToolTip();
            // A change to the deposit control's sub account or order triggers
            // DepositControlOnPropertyChanged, which replaces the deposit provider.
            depositControl.PropertyChanged += DepositControlOnPropertyChanged;
            // When the quick profile form closes, the order is revalidated and the account change
            // is reported again.
            quickProfileButton.QpFormClosing += QuickProfileButtonQpFormClosing;

            // Each ticket construction asks the shared PriceProvider to re-request all expired
            // slots.
            PriceProvider.Instance.RerequestAllSlotExpired();
        }
        #endregion

        /// <summary>
        /// Used to refresh the deposit control when a position is changed elsewhere on another screen.
        /// </summary>
        public void UpdateDeposit()
        {
            if (depositControl != null)
                depositControl.UpdateDeposit();
        }

        /// <summary>
        /// Adds an account that was shared from elsewhere to the account selector; does nothing if
        /// there is no selector.
        /// </summary>
        public void OnSharedAccountAdded(AccountDefinition accountDefinition)
        {
            if (orderAccountSelector != null)
            {
                orderAccountSelector.AddAccount(accountDefinition, true);
            }
        }

        /// <summary>
        /// Revalidates first, then raises AccountChangeEvent only when there are listeners, a
        /// selection exists and the account selector is visible.
        /// </summary>
        private void QuickProfileButtonQpFormClosing()
        {
            ValidateOrder();

            if (AccountChangeEvent != null && orderAccountSelector.SelectedAllocator != null && orderAccountSelector.SelectedAllocator != null && orderAccountSelector.Visible == true)
            {
                AccountChangeEvent(orderAccountSelector.SelectedAllocator.Account);
            }
        }

        /// <summary>
        /// Returns true when the account selector is missing or disabled. Otherwise the selected
        /// profile is read on the UI thread through a blocking Invoke; before the handle exists the
        /// profile stays null and only the selector's IsValid decides.
        /// </summary>
        public bool AreProfilesValid()
        {
            if (orderAccountSelector != null)
            {
                if (orderAccountSelector.Enabled == true)
                {
                    ProfileDefinition profileDefinition = null;
                    if (IsHandleCreated)
                    {
                        Invoke((MethodInvoker)(() =>
                        {
                            profileDefinition = orderAccountSelector.SelectedProfile;
                        }));
                    }

                    // Because && binds tighter than ||, this fails either when a selected profile
                    // has an empty map, or when the selector reports invalid, whatever the
                    // profile.
                    if (profileDefinition != null && (profileDefinition.map.Count <= 0) || orderAccountSelector.IsValid == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Managed cleanup runs only when disposing; the fields and events below are nulled either
        /// way. Any exception is logged rather than rethrown, and base.Dispose always runs in
        /// finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (_disposed)
                {
                    return;
                }

                if (disposing)
                {
                    if (components != null)
                        components.Dispose();

                    if (_viewModel != null)
                    {
                        if (_viewModel.L2OrderFix != null)
                        {
                            // Removes the profile-change handler from the order held by the view
                            // model so the order no longer calls back into this disposed control.
                            _viewModel.L2OrderFix.AccountProfileChanged -= OrderFixAccountProfileChanged;
                        }
                    }

                    // Unregisters only when InitConfigOptions registered this control, which is
                    // what a non-null _pluginConfigOptions indicates.
                    if (_pluginConfigOptions != null)
                        L2Application.UnRegisterPluginDirect(this);

                    if (_accountErrorToolTip != null)
                    {
                        _accountErrorToolTip.Dispose();
                        _accountErrorToolTip = null;
                    }

                    if (orderVolumeSelector != null)
                    {
                        // Removes the three volume handlers that OnLoad attached.
                        orderVolumeSelector.ValueChanged -= OrderVolumeSelectorValueChanged;
                        orderVolumeSelector.PlusEntered -= OrderVolumeSelectorPlusEntered;
                        orderVolumeSelector.MinusEntered -= OrderVolumeSelectorMinusEntered;
                    }


                    if (orderTypeSelector != null)
                    {
                        orderTypeSelector.ClearItems();
                    }

                    // Disposes any ladder still open at disposal.
                    if (_ladder != null)
                        _ladder.Dispose();

                    if (_calculateConsiderationStrategy != null)
                        _calculateConsiderationStrategy.Dispose();
                }

                _instrument = null;
                _pluginConfigOptions = null;
                _graphicsManager = null;
                _calculateConsiderationStrategy = null;
                // Clearing the events drops every external subscriber, so listeners are not kept
                // alive by this control.
                GlobalValidateOrderEvent = null;
                ConsiderationRequirementChanged = null;
                VolumeChangeEvent = null;
                AccountChangeEvent = null;
                DirectionChangeEvent = null;
                _disposed = true;
            }
            catch (Exception e)
            {
                Logger.LogError("Dispose failed: ", e);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Properties & Context

        public DealTicketHostControl HostControl { get; set; }

        public IPriceInSizeService PriceInSizeService { get; }

        /// <summary>
        /// The setter reacts only to a real change, so assigning the current value does not relabel
        /// the volume caption.
        /// </summary>
        protected SizeUnitType SizeUnitType
        {
            get { return _sizeUnitType; }
            set
            {
                if (_sizeUnitType == value) return;
                _sizeUnitType = value;
                OnSizeUnitTypeChanged(value);
            }
        }

        /// <summary>
        /// Pushes the unit type into the order and relabels the volume caption with a translated
        /// word. Any value outside the five listed cases, including InvalidValue, reaches the
        /// default branch and throws NotSupportedException; in the designer the method returns
        /// before the switch.
        /// </summary>
        protected virtual void OnSizeUnitTypeChanged(SizeUnitType sizeUnitType)
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;
            if (L2OrderFix != null)
            {
                L2OrderFix.SizeUnitType = sizeUnitType;
            }
            string volumeText;

            Translator translator = Translator.Instance;

            switch (sizeUnitType)
            {
                case SizeUnitType.Points:
                    volumeText = translator.GetWord("Size");
                    break;

                case SizeUnitType.AmountPerPointAbbreviated:
                    volumeText = translator.GetWord("Size_amt_pt");
                    break;

                case SizeUnitType.AmountPerPoint:
                    volumeText = translator.GetWord("AmountPerPointAbbrev");
                    break;

                case SizeUnitType.Contracts:
                    volumeText = translator.GetWord("Contracts");
                    break;

                case SizeUnitType.Shares:
                    volumeText = translator.GetWord("Shares");
                    break;
                default:
                    throw new NotSupportedException("Unit type not supported: " + sizeUnitType.ToString());
            }

            labelVolume.Text = volumeText;
        }

        /// <summary>
        /// Reports None when no order is bound.
        /// </summary>
        public EActionModes OrderMode => L2OrderFix == null ? EActionModes.None : L2OrderFix.ActionMode;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TradeDirection Side
        {
            // Side is kept only by the side selector; this property holds no copy of its own.
            get { return orderSideSelector.Side; }
            set
            {
                orderSideSelector.Side = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double Price { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual decimal Quantity
        {
            // Reads and writes the volume selector's order attribute volume, not the order itself.
            get { return orderVolumeSelector.OrderAttributeVolume; }
            set { orderVolumeSelector.OrderAttributeVolume = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal TotalQuantityOfPositions
        {
            // Passes straight through to the main deposit control.
            get { return depositControl.TotalQuantityOfPositions; }
            set { depositControl.TotalQuantityOfPositions = value; }
        }

        /// <summary>
        /// Read-only access to designer controls for derived tickets.
        /// </summary>
        protected Label LblDeposit => lblDeposit;
        protected DepositControl DepControl => depositControl;
        protected DepositControl StockbrokingDepControl => stockbrokingDepositControl;
        protected GraphicsButton ButtonLadder => buttonLadder;
        protected PictureBox PictureDeposit => pictureDeposit;
        protected Label MarginWarning => lblMarginWarning;

        public OrderSideSelector OrderSideSelector => orderSideSelector;
        public OrderVolumeSelector OrderVolumeSelector => orderVolumeSelector;
        public OrderAccountSelector OrderAccountSelector => orderAccountSelector;
        public ImageList ImageListQuestions => imageListQuestions;

        public ExpirySelector OrderExpirySelector => expirySelector;

        #region LADDER SPECIFIC CODE

        /// <summary>
        /// Does nothing until both bid and ask have been received. The ladder starts at
        /// CurrentPrice when that is set and non-zero; otherwise it starts at the ask for a buy,
        /// the bid for a sell, or the midpoint when no side is set, for example bid 99.5 and ask
        /// 100.5 give 100.
        /// </summary>
        private void ButtonLadderClick(object sender, EventArgs e)
        {
            if (double.IsNaN(Ask) || double.IsNaN(Bid)) return;

            decimal value;
            if (!double.IsNaN(CurrentPrice) && Math.Abs(CurrentPrice - 0) > double.Epsilon)
            {
                value = CurrentPrice.ToDecimal();
            }
            else
            {
                if (L2OrderFix.Side.Direction == TradeDirection.Buy)
                {
                    value = Ask.ToDecimal();
                }
                else if (L2OrderFix.Side.Direction == TradeDirection.Sell)
                {
                    value = Bid.ToDecimal();
                }
                else
                {
                    value = (Bid + Ask).ToDecimal() / 2M;
                }
            }

            ShowLadder(buttonLadder, value, LadderItemSelected);
        }

        /// <summary>
        /// Derived tickets override this to change the flag passed to every new ladder.
        /// </summary>
        protected virtual bool DoNotScaleOTC => false;

        /// <summary>
        /// No ladder is shown without an order, for an at-quote order unless it is being amended,
        /// or while either price is NaN.
        /// </summary>
        protected void ShowLadder(Control initiator, decimal initialValue, LadderItemSelectedDelegate itemSelectedCallback)
        {
            if (L2OrderFix == null || (IsAtQuoteOrder && !L2OrderFix.IsAmend) || double.IsNaN(Bid) || double.IsNaN(Ask)) return;

            // first get rid of any existing ladder
            CleanLadder();

            // A new ladder is created on every call, after the previous one has been disposed.
            _ladder = new DMABaseLadderControl(DoNotScaleOTC);

            InitialiseLadder(initiator, initialValue, itemSelectedCallback);
        }

        /// <summary>
        /// Wires the ladder to the caller's callback and to LadderDeactivate, then loads bid, ask
        /// and the start value inside a try, so a conversion failure only logs a warning and the
        /// ladder is still shown. It appears to the right of the initiator at half its height, for
        /// example at (14, 10) on the 14x20 ladder button, converted to screen coordinates.
        /// </summary>
        private void InitialiseLadder(Control initiator, decimal initialValue, LadderItemSelectedDelegate itemSelectedCallback)
        {
            if (_ladder != null)
            {
                _ladder.InstrumentDefinition = PricingInstrument;
                _ladder.DealingMode = DMABaseLadderControl.EDealingModes.NewDeal;
                _ladder.SelectionGFX = Ladder.Ladder.GFX_MODE.VANILLA;
                _ladder.ItemSelected += itemSelectedCallback;
                _ladder.Deactivate += LadderDeactivate;
                try
                {
                    _ladder.Bid = Bid.ToDecimal();
                    _ladder.Ask = Ask.ToDecimal();
                    _ladder.Value = initialValue;
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.WARN, "Error showing ladder on deal ticket", ex);
                }
                _ladder.Direction = L2OrderFix.Side.Direction;
                _ladder.LocationOnScreenToAppearAt(Ladder.Ladder.ESideToAppearOn.RIGHT, initiator.PointToScreen(new Point(initiator.Width, (int)(initiator.Height * 0.5))));
                _ladder.Show();
            }
        }

        /// <summary>
        /// Unhooks Deactivate before disposing, so the old ladder can no longer call
        /// LadderDeactivate.
        /// </summary>
        private void CleanLadder()
        {
            if (_ladder != null)
            {
                _ladder.Deactivate -= LadderDeactivate;
                _ladder.Dispose();
            }
        }

        /// <summary>
        /// The view model exists only from here on; the L2OrderFix and DefaultAccount setters cache
        /// their values until it does.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _viewModel = new DealTicketBaseViewModel();
            _viewModel.PropertyChanged += _viewModel_PropertyChanged;
        }

        /// <summary>
        /// Only DefaultAccount is forwarded; it becomes the account selector's default account
        /// number.
        /// </summary>
        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DefaultAccount):
                    orderAccountSelector.DefaultAccountNumber = _viewModel.DefaultAccount;
                    break;
            }
        }

        /// <summary>
        /// Marshals to the UI thread with a blocking Invoke, sets CurrentPrice and closes the
        /// ladder. The base CurrentPrice setter throws, so a ticket that shows the ladder must
        /// override CurrentPrice.
        /// </summary>
        private void LadderItemSelected(decimal selectedValue)
        {
            if (L2OrderFix == null) return;

            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(new SingleParamDelegate<decimal>(LadderItemSelected), selectedValue);
                return;
            }
            CurrentPrice = (double)selectedValue;

            if (_ladder != null)
            {
                _ladder.Close();
                _ladder = null;
            }
        }

        /// <summary>
        /// Losing focus closes the ladder and drops the reference to it.
        /// </summary>
        private void LadderDeactivate(object sender, EventArgs e)
        {
            _ladder.Close();
            _ladder = null;
        }

        #endregion LADDER SPECIFIC CODE

        /// <summary>
        /// Bid and Ask stay NaN until the first price update, and a NaN value blocks the ladder.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Bid { get; protected set; } = Double.NaN;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Ask { get; protected set; } = Double.NaN;


        /// <summary>
        /// The base ticket has no price entry: it reports NaN, which keeps the consideration blank,
        /// and its setter throws, so derived tickets with a price field override both accessors.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double CurrentPrice
        {
            get { return double.NaN; }
            protected set { throw new Exception("No CurrentPrice control to set!"); }
        }

        /// <summary>
        /// Defaults to Price; derived tickets may report a different selected price.
        /// </summary>
        public virtual double CurrentPriceSelected => Price;

        /// <summary>
        /// The setter always stores the value and always calls OnConsiderationValueChanged. The
        /// event, followed by pushing the value into both deposit controls, happens only when
        /// ConsiderationRequirementChanged has subscribers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ConsiderationValue
        {
            get { return _considerationValue; }
            protected set
            {
                _considerationValue = value;
                if (ConsiderationRequirementChanged != null)
                {
                    ConsiderationRequirementChanged();
                    DepControl.ScaledConsideration = _considerationValue;
                    StockbrokingDepControl.ScaledConsideration = _considerationValue;

                }
                OnConsiderationValueChanged(_considerationValue);
            }
        }

        /// <summary>
        /// Hook for derived tickets, called on every consideration assignment, including empty
        /// ones.
        /// </summary>
        protected virtual void OnConsiderationValueChanged(string considerationValue)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsAtQuoteOrder
        {
            // True only when an order with a type is bound and that type's ID is "1".
            get { return L2OrderFix != null && L2OrderFix.Type != null && L2OrderFix.Type.ID == "1"; }
        }

        /// <summary>
        /// Ignored before the handle exists. Calls from other threads are queued with BeginInvoke,
        /// so the caller does not wait. Updates without L1 data are skipped; otherwise Ask and Bid
        /// are stored, then PriceChanged and PriceChangedWithUpdate run, and any exception is
        /// logged as a warning.
        /// </summary>
        public void HandlePriceUpdate(IPriceUpdateL1 update)
        {
            if (!IsHandleCreated) return;

            if (InvokeRequired)
            {
                BeginInvoke(new SingleParamDelegate<IPriceUpdateL1>(HandlePriceUpdate), update);
                return;
            }
            try
            {
                if (update != null && update.L1 != null)
                {
                    Ask = update.L1.BestAsk;
                    Bid = update.L1.BestBid;
                    PriceChanged();
                    PriceChangedWithUpdate(update);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.WARN, "ProcessPriceUpdate failed: " + ex);
            }
        }

        /// <summary>
        /// Hook for derived tickets that need the full update after the base has stored bid and
        /// ask.
        /// </summary>
        protected virtual void PriceChangedWithUpdate(IPriceUpdateL1 update)
        {
        }

        /// <summary>
        /// Uses the order's parent quantity when IsL2Valid accepts it, otherwise the volume
        /// selector's value; without an order it returns decimal.MinValue.
        /// </summary>
        private decimal SelectSizeValue()
        {
            if (L2OrderFix == null) return decimal.MinValue;
            return L2OrderFix.ParentQuantity.IsL2Valid() ? L2OrderFix.ParentQuantity : orderVolumeSelector.Value;
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// True only when the order's account profile is a ProfileDefinition rather than a plain
        /// account.
        /// </summary>
        protected bool IsProfileSelected
        {
            get
            {
                var isProfile = false;
                if (L2OrderFix != null)
                {
                    isProfile = L2OrderFix.AccountProfile is ProfileDefinition;
                }
                return isProfile;
            }
        }

        /// <summary>
        /// With show true, the warning label replaces the deposit caption, info icon and deposit
        /// control, using the given text and colour; with show false the deposit items return. The
        /// icon is reset to the info image either way.
        /// </summary>
        private void ShowHideDepositWarning(string warningMessage, bool show, Color labelColor)
        {
            lblMarginWarning.Text = warningMessage;
            lblMarginWarning.ForeColor = labelColor;
            lblDeposit.Visible = !show;
            lblMarginWarning.Visible = show;
            pictureDeposit.Visible = !show;
            pictureDeposit.Image = Resources.infoicon;
            if (depositControl != null)
                depositControl.Visible = !show;
        }

        /// <summary>
        /// Without an instrument the consideration keeps its old value. A NaN or zero price gives
        /// an empty one; otherwise size and price go through the strategy and are formatted. Any
        /// exception, including a missing strategy, also gives empty, and every assignment goes
        /// through the ConsiderationValue setter.
        /// </summary>
        protected virtual void UpdateConsideration()
        {
            try
            {
                if (Instrument == null) return;

                if (double.IsNaN(CurrentPrice) || Math.Abs(CurrentPrice - 0) < double.Epsilon)
                {
                    ConsiderationValue = string.Empty;
                }
                else
                {
                    var volume = SelectSizeValue();
                    var consideration = CalculateConsideration(volume);
                    ConsiderationValue = GetFormattedConsideration(consideration);
                }
            }
            catch (Exception)
            {
                ConsiderationValue = string.Empty;
            }
        }

        private static string GetFormattedConsideration(decimal consideration)
        {
            // Formats with thousands separators and two decimals, so 1234567.891 becomes
            // "1,234,567.89" and 0.5 becomes "0.50"; values that fail IsL2Valid become empty.
            return consideration.IsL2Valid() ? consideration.ToString("#,###,###,###,###,##0.00") : string.Empty;
        }

        protected decimal CalculateConsideration(decimal volume)
        {
            // Always prices at CurrentPrice, so derived tickets that override CurrentPrice change
            // this result too.
            var result = _calculateConsiderationStrategy.CalculateConsideration(volume, CurrentPrice);
            return result;
        }
        #endregion

        #region PUBLIC PROPERTIES

        // this property is used to set whether or not to default
        // deal without confirms enabled when the user clicks buy or sell
        // from the market.
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool GlobalDisableConfirms { get; set; } = false;

        // this property is used to set whether or not to default
        // convert to consideration order enabled when the user clicks buy or sell
        // from the market.
        public virtual bool GlobalConsiderationOrders { get; set; } = false;

        /// <summary>
        /// Write-only. It goes to the view model, whose change notification updates the account
        /// selector's default, or it is cached until OnLoad when the view model does not exist yet.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultAccount
        {
            set
            {
                if (_viewModel != null)
                {
                    _viewModel.DefaultAccount = value;
                }
                else
                {
                    _cachedAccount = value;
                }
            }
        }

        /// <summary>
        /// Null unless InitConfigOptions registered a quick matrix option.
        /// </summary>
        public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions => _pluginConfigOptions;

        #endregion

        #region OVERRIDE METHODS

        /// <summary>
        /// Returns before base.OnLoad in the designer, so Load is not raised there.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            base.OnLoad(e);

            DoTranslations();
            // Makes the quick matrix write into the volume selector.
            matrixSelector.VolumeSelector = orderVolumeSelector;
            // Places the matrix just above its icon: with the icon at (214, 71) and 11 high, the
            // matrix goes to (209, 58).
            matrixSelector.Location = new Point(pictureMatrix.Left - 5, pictureMatrix.Top - pictureMatrix.Height - 2);

            // These handlers are attached once here and removed in Dispose.
            orderVolumeSelector.ValueChanged += OrderVolumeSelectorValueChanged;
            orderVolumeSelector.PlusEntered += OrderVolumeSelectorPlusEntered;
            orderVolumeSelector.MinusEntered += OrderVolumeSelectorMinusEntered;

            if (Assembly.GetEntryAssembly() == null) return;

            // Replays an order or account that arrived before the view model existed.
            if (_cachedOrder != null)
            {
                L2OrderFix = _cachedOrder;
            }

            if (_cachedAccount != null)
            {
                DefaultAccount = _cachedAccount;
            }

            if (_accountErrorToolTip != null && orderAccountSelector != null)
            {
                _accountErrorToolTip.Hide(orderAccountSelector);
            }

            // Registers the quick matrix option only for tickets that name one.
            InitConfigOptions();

            SetDepositControlPopup();
            // Keeps the deposit icon set when nothing has assigned it yet.
            if (pictureDeposit != null && pictureDeposit.Image == null)
                pictureDeposit.Image = Resources.infoicon;
        }

        /// <summary>
        /// Virtual so derived tickets can attach other popups; by default the main deposit control
        /// gets the tiered margin form and the stockbroking one gets the shares charges form.
        /// </summary>
        public virtual void SetDepositControlPopup()
        {
            depositControl.SetControl(new TieredMarginForm());
            stockbrokingDepositControl.SetControl(new SharesChargesForm());
        }

        /// <summary>
        /// Typing minus in the volume field switches the ticket to sell.
        /// </summary>
        private void OrderVolumeSelectorMinusEntered(object sender, EventArgs e)
        {
            Side = TradeDirection.Sell;
        }

        /// <summary>
        /// Typing plus in the volume field switches the ticket to buy.
        /// </summary>
        private void OrderVolumeSelectorPlusEntered(object sender, EventArgs e)
        {
            Side = TradeDirection.Buy;
        }

        /// <summary>
        /// Sets the translated captions; a later unit type change replaces the volume caption with
        /// a more specific word.
        /// </summary>
        protected virtual void DoTranslations()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            labelOrderType.Text = Translator.Instance.GetWord("OrderType");
            labelVolume.Text = Translator.Instance.GetWord("Size");
            lblDeposit.Text = Translator.Instance.GetWord("Deposit") + ":";
            labelAccount.Text = Translator.Instance.GetWord("Account");
        }

        /// <summary>
        /// The base option name is empty, so the base ticket never registers. When a name exists,
        /// the current flag is registered as a string such as "False", with
        /// UpdateAlwaysShowQuickMatrix as the callback for later changes.
        /// </summary>
        protected void InitConfigOptions()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (!String.IsNullOrEmpty(AlwaysShowQuickMatrixOptionName))
            {
                _pluginConfigOptions = new PluginConfigOptions();
                _pluginConfigOptions.AddConfigOption(AlwaysShowQuickMatrixOptionName, _alwaysShowQuickMatrix.ToString(), UpdateAlwaysShowQuickMatrix);

                L2Application.RegisterPluginDirect(this);
            }
        }

        /// <summary>
        /// Central point through which price, size and type changes raise GlobalValidateOrderEvent.
        /// </summary>
        protected void GlobalValidateOrder()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (GlobalValidateOrderEvent != null)
            {
                GlobalValidateOrderEvent();
            }
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, so this hook runs for user-committed time-in-force
        /// choices, not for programmatic changes.
        /// </summary>
        protected virtual void TimeInForceSelectorSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reports the new account first. A profile selection replaces the deposit provider with a
        /// profile provider and shows a silver notice that deposit is not available. A plain
        /// account hides the warning and injects a provider. The account error tooltip is hidden in
        /// every case.
        /// </summary>
        protected virtual void OrderAccountSelectorSelectedIndexChanged(object sender, EventArgs e)
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (orderAccountSelector != null)
            {
                if (orderAccountSelector.SelectedAllocator != null)
                {
                    if (AccountChangeEvent != null)
                    {
                        AccountChangeEvent(orderAccountSelector.SelectedAllocator.Account);
                    }
                }

                if (orderAccountSelector.SelectedAllocator is ProfileDefinition)
                {
                    if (L2OrderFix != null)
                    {
                        if (IsProfileSelected)
                        {
                            DisposeHelper.Dispose(ref _depositProvider);
                            InjectDepositProvider();
                            ShowHideDepositWarning(Resources.DepositNotAvailableForProfiles, true, Color.Silver);
                        }
                    }
                }
                else
                {
                    ShowHideDepositWarning(string.Empty, false, Color.Transparent);
                    InjectDepositProvider();
                }
            }

            if (_accountErrorToolTip != null && orderAccountSelector != null)
            {
                _accountErrorToolTip.Hide(orderAccountSelector);
            }
        }

        /// <summary>
        /// Ignored in the designer, before the handle exists, or without args; the display change
        /// is queued on the UI thread. A selected profile always shows the profile notice;
        /// otherwise an error shows in red and no error restores the normal deposit display.
        /// InitialiseControlStates calls this with fresh args to reset the display.
        /// </summary>
        public virtual void DepositControlDepositMessageDisplayed(object sender, DepositMessageEventArgs args)
        {
            if (Assembly.GetEntryAssembly() == null || !IsHandleCreated || args == null)
            {
                return;
            }

            BeginInvoke((MethodInvoker)(() =>
            {
                SuspendLayout();
                if (IsProfileSelected)
                {
                    ShowHideDepositWarning(Resources.DepositNotAvailableForProfiles, true, Color.Silver);
                }
                else
                {
                    if (args.HasError)
                    {
                        ShowHideDepositWarning(args.ErrorMessage, true, Color.Red);
                    }
                    else
                    {
                        ShowHideDepositWarning(string.Empty, false, Color.Transparent);
                    }
                }
                ResumeLayout();
            }));
        }

        /// <summary>
        /// Hovering over the warning shows the tiered margin form anchored to the warning label,
        /// when that form exists.
        /// </summary>
        private void LblMarginWarningMouseEnter(object sender, EventArgs e)
        {
            if (depositControl.TieredForm != null)
            {
                depositControl.ShowPopupForm(lblMarginWarning, depositControl.TieredForm);
            }
        }

        /// <summary>
        /// Hides the tiered form again when the pointer leaves the warning.
        /// </summary>
        private void LblMarginWarningMouseLeave(object sender, EventArgs e)
        {
            if (depositControl.TieredForm != null)
            {
                depositControl.HidePopupForm(depositControl.TieredForm);
            }
        }

        /// <summary>
        /// Shows the popup only when this ticket's form is the active form.
        /// </summary>
        public virtual void PictureDepositMouseEnter(object sender, EventArgs e)
        {
            if (ParentForm == Form.ActiveForm)
            {
                pictureDeposit.Image = Resources.infoicon;
                depositControl.ShowPopupForm(lblMarginWarning, depositControl.TieredForm);
            }
        }

        public virtual void PictureDepositMouseLeave(object sender, EventArgs e)
        {
            pictureDeposit.Image = Resources.infoicon;
            depositControl.HidePopupForm(depositControl.TieredForm);
        }

        /// <summary>
        /// Only stores the text, and only when an account selector exists; the tooltip itself
        /// appears on a later mouse move.
        /// </summary>
        public void ShowAccountErrorTooltip(string text)
        {
            if (orderAccountSelector != null)
            {
                _text = text;
            }
        }

        /// <summary>
        /// Shows the tooltip only while the selected account is incompatible, and only on alternate
        /// moves because of the _isShown toggle.
        /// </summary>
        private void DealTicketBaseMouseMove(object sender, MouseEventArgs e)
        {
            if (!_isShown && OrderAccountSelector.IsAccountCompatible == false)
            {
                ShowTooltip(this);
                _isShown = true;
            }
            else
            {
                _isShown = false;
            }
        }

        /// <summary>
        /// Anchors the tooltip at the account selector's bottom-right corner in this control's
        /// coordinates, for example (298 + 83, 123 + 21) = (381, 144), and shows it for 5000 ms.
        /// </summary>
        private void ShowTooltip(Control ctrl)
        {
            if (ctrl != null && _accountErrorToolTip != null)
            {
                if (orderAccountSelector != null)
                {
                    Point point = new Point(orderAccountSelector.Location.X + orderAccountSelector.Size.Width, orderAccountSelector.Location.Y + orderAccountSelector.Size.Height);
                    _accountErrorToolTip.UseAnimation = true;
                    _accountErrorToolTip.UseFading = true;
                    _accountErrorToolTip.ToolTipIcon = ToolTipIcon.Warning;
                    _accountErrorToolTip.Show(_text, ctrl, point, 5000);
                }
            }
        }

        /// <summary>
        /// Before the handle exists this does nothing. Otherwise the button is made visible first
        /// and then hidden only when the account selector should not be visible, on the UI thread.
        /// </summary>
        protected void HideQuickProfileButton()
        {
            if (IsHandleCreated)
            {
                MethodInvoker action = () =>
                {
                    quickProfileButton.Visible = true;
                    if (orderAccountSelector != null && !orderAccountSelector.ShouldBeVisible)
                    {
                        quickProfileButton.Visible = false;
                    }
                };
                if (InvokeRequired)
                {
                    BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        /// <summary>
        /// The setter queues the change with BeginInvoke, so the getter returns the old value until
        /// the message runs, and a handle must already exist.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AlwaysShowQuickMatrix
        {
            get { return _alwaysShowQuickMatrix; }
            set
            {
                if (_alwaysShowQuickMatrix != value)
                {
                    BeginInvoke((MethodInvoker)(() =>
                    {
                        _alwaysShowQuickMatrix = value;

                        matrixSelector.AlwaysShow = _alwaysShowQuickMatrix;
                    }));
                }
            }
        }

        /// <summary>
        /// Derived tickets return a non-empty name to expose the quick matrix setting as a config
        /// option.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual string AlwaysShowQuickMatrixOptionName => string.Empty;

        /// <summary>
        /// SideChanged runs before listeners hear about the new side.
        /// </summary>
        private void OrderSideSelectorSideSelected(object sender, object e)
        {
            SideChanged();
            if (DirectionChangeEvent != null)
            {
                DirectionChangeEvent(Side);
            }
        }

        /// <summary>
        /// Suppressed while controls are being initialised; otherwise listeners get the new volume
        /// before the consideration is recalculated.
        /// </summary>
        private void OrderVolumeSelectorValueChanged(object sender, EventArgs e)
        {
            if (_initialising) return;

            if (VolumeChangeEvent != null)
            {
                VolumeChangeEvent(orderVolumeSelector.OrderAttributeVolume);
            }
            OrderSizeChanged();
        }

        /// <summary>
        /// Hovering over the icon opens the matrix unless it is already shown permanently.
        /// </summary>
        private void PictureMatrixMouseEnter(object sender, EventArgs e)
        {
            if (!AlwaysShowQuickMatrix)
            {
                matrixSelector.ShowMatrix();
            }
        }

        private void PictureMatrixMouseMove(object sender, MouseEventArgs e)
        {
            if (!AlwaysShowQuickMatrix)
            {
                matrixSelector.ShowMatrix();
            }
        }

        /// <summary>
        /// Values that Boolean.TryParse rejects are ignored; accepted values such as "True" or
        /// "false" are case-insensitive.
        /// </summary>
        public void UpdateAlwaysShowQuickMatrix(string optionName, string newValue)
        {
            bool newValueAsBool;
            if (Boolean.TryParse(newValue, out newValueAsBool))
            {
                AlwaysShowQuickMatrix = newValueAsBool;
            }
        }

        /// <summary>
        /// Ignored while controls are being initialised.
        /// </summary>
        private void OrderTypeSelectorSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initialising) return;
            OrderTypeChanged();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            // Private: the instrument only changes through InitialiseControlsWithOrder.
            // InstrumentChanged runs on every assignment, even when the same instance is set
            // again.
            private set
            {
                // Don't behave when in design mode
                if (Assembly.GetEntryAssembly() == null) return;

                InstrumentDefinitionClass oldInstrument = _instrument;
                _instrument = value;
                InstrumentChanged(_instrument, oldInstrument);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual InstrumentDefinitionClass PricingInstrument => _instrument;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasExistingOrder => L2OrderFix != null && L2OrderFix.BaseOrder != null;

        /// <summary>
        /// New and inserted orders get their account selector reset to the default, and when there
        /// is no base order that selection becomes the order's account. Quantity is zeroed, as is
        /// parent quantity unless this is a wave child, and a limit price is cleared to NaN.
        /// Controls are reinitialised, then states are set through a blocking Invoke that needs a
        /// handle.
        /// </summary>
        public virtual void ResetTicket()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (L2OrderFix == null) return;

            if (L2OrderFix.ActionMode == EActionModes.New || L2OrderFix.ActionMode == EActionModes.Insert)
            {
                orderAccountSelector.Initialise();
                orderAccountSelector.SetSelectionToDefault();
                if (L2OrderFix != null && L2OrderFix.BaseOrder == null)
                {
                    L2OrderFix.AccountProfile = orderAccountSelector.SelectedAllocator;
                }
            }

            L2OrderFix.Quantity = 0;
            if (!L2OrderFix.WaveChild)
            {
                L2OrderFix.ParentQuantity = 0;
            }
            IOrderType_LimitPrice limitTypePrice = L2OrderFix.Type as IOrderType_LimitPrice;
            if (limitTypePrice != null) limitTypePrice.LimitPrice = Double.NaN;
            InitialiseControlsWithOrder();
            Invoke((MethodInvoker)InitialiseControlStates);
        }

        /// <summary>
        /// Hook for derived tickets.
        /// </summary>
        public virtual void HandleValidationChanged(bool valid)
        {
        }

        /// <summary>
        /// Short-circuits left to right, so AreProfilesValid, and its blocking Invoke, runs only
        /// when the other selectors are valid; the result is also pushed to the deposit control.
        /// </summary>
        public virtual bool ValidateOrder()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return true;

            var result = orderVolumeSelector.IsValid &&
                         orderAccountSelector.IsValid &&
                         orderSideSelector.IsValid &&
                         expirySelector.IsValid &&
                         AreProfilesValid();

            DepControl.IsDealTicketValid = result;

            return result;
        }

        /// <summary>
        /// Write-only. Before the handle exists the value is cached; afterwards it is applied on
        /// the UI thread. Nothing happens if that account is already selected, a known account or
        /// profile is selected, and an unknown number is added as a new account.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Account
        {
            set
            {
                // Don't behave when in design mode
                if (Assembly.GetEntryAssembly() == null) return;

                if (!IsHandleCreated)
                {
                    _cachedAccount = value;
                }
                else
                    BeginInvoke((MethodInvoker)(() =>
                                                {
                                                    // check that the account to dealing with is not the same as the current account on the ticket
                                                    if (orderAccountSelector.SelectedAllocator != null && orderAccountSelector.SelectedAllocator.Account == value) return;
                                                    if (orderAccountSelector.HasAccountNumber(value) || orderAccountSelector.HasProfile(value))
                                                    {
                                                        orderAccountSelector.SetSelection(value);
                                                    }
                                                    else
                                                        orderAccountSelector.AddAccount(new AccountDefinition(value), true);
                                                }));
            }
        }

        /// <summary>
        /// Write-only integer shortcut for the volume selector's order attribute volume.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Volume
        {
            set { orderVolumeSelector.OrderAttributeVolume = value; }
        }

        /// <summary>
        /// Empty virtual hooks, through InitialiseAccountSelector, that derived tickets fill in.
        /// </summary>
        public virtual void AccountChanged()
        {
        }

        public virtual void SubAccountChanged(string subAccount)
        {
        }

        public virtual void HandleParentOrderUpdate(L2Order param)
        {
        }

        public virtual void HandleBaseOrderUpdate(L2Order param)
        {
        }

        public virtual void InitialiseAccountSelector()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            // Null until the view model exists.
            get
            {
                if (_viewModel != null)
                {
                    return _viewModel.L2OrderFix;
                }
                return null;
            }
            // Acts only at run time or inside a test app domain. With a view model, the order is
            // stored, given the current unit type unless that is InvalidValue, pushed into the
            // controls, and control states are queued with BeginInvoke. Without one, the order is
            // cached until OnLoad.
            set
            {
                // Don't behave when in design mode
                if ((Assembly.GetEntryAssembly() != null) || SUTReflector.IsTestAppDomain)
                {
                    if (_viewModel != null)
                    {
                        _viewModel.L2OrderFix = value;
                        if (SizeUnitType != SizeUnitType.InvalidValue)
                        {
                            if (L2OrderFix != null)
                            {
                                L2OrderFix.SizeUnitType = SizeUnitType;
                            }
                        }
                        InitialiseControlsWithOrder();
                        BeginInvoke((MethodInvoker)InitialiseControlStates);
                    }
                    else
                    {
                        _cachedOrder = value;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the site type to the quick profile button when it exists.
        /// </summary>
        public virtual void SetQuickProfileButtonSiteType(String siteType)
        {
            if (quickProfileButton != null)
            {
                quickProfileButton.SiteType = siteType;
            }
        }
        
        /// <summary>
        /// Virtual so derived tickets can supply another strategy; it captures the order bound at
        /// the time of the call.
        /// </summary>
        protected virtual void InitCalculateConsiderationStrategy()
        {
            _calculateConsiderationStrategy = new CalculateBaseConsiderationStrategy(L2OrderFix, InstrumentDefinitionService.Instance, ScaleFactorService.Instance);
        }

        /// <summary>
        /// Reads _viewModel directly, so it may only run after OnHandleCreated. Only the outermost
        /// call clears _initialising, so a nested call leaves the flag set for its caller. The
        /// deposit control is marked invalid until the ticket is validated again.
        /// </summary>
        protected virtual void InitialiseControlsWithOrder()
        {
            // Don't behave when in design mode
            if ((Assembly.GetEntryAssembly() != null) || SUTReflector.IsTestAppDomain)
            {
                InitCalculateConsiderationStrategy();
                SuspendLayout();

                // stops validation being fired by each control during initialisation
                // revalidate at end of initialisation
                var firstInitialisation = !_initialising;
                _initialising = true;

                DepControl.IsDealTicketValid = false;

                // All nine bound controls receive the same order instance, so they read and write
                // one shared order.
                orderSideSelector.L2OrderFix = _viewModel.L2OrderFix;
                orderAccountSelector.L2OrderFix = _viewModel.L2OrderFix;
                orderTypeSelector.L2OrderFix = _viewModel.L2OrderFix;
                timeInForceSelector.L2OrderFix = _viewModel.L2OrderFix;
                expirySelector.L2OrderFix = _viewModel.L2OrderFix;
                orderVolumeSelector.L2OrderFix = _viewModel.L2OrderFix;
                quickProfileButton.L2OrderFix = _viewModel.L2OrderFix;
                depositControl.L2OrderFix = _viewModel.L2OrderFix;
                stockbrokingDepositControl.L2OrderFix = _viewModel.L2OrderFix;

                if (_viewModel.L2OrderFix != null)
                {
                    // Setting the instrument runs InstrumentChanged, which reconfigures the volume
                    // selector and the matrix.
                    Instrument = _viewModel.L2OrderFix.Instrument;
                }

                ConfigureVolumeSelector();

                // The quick matrix icon is shown only while an order is bound.
                pictureMatrix.Visible = L2OrderFix != null;

                UpdateConsideration();

                // set any data elements from the cached order
                if (HasExistingOrder)
                {
                    if (L2OrderFix != null && L2OrderFix.Side != null)
                        orderSideSelector.Side = L2OrderFix.Side.Direction;
                }
                else if (!string.IsNullOrEmpty(_cachedAccount))
                {
                    // A cached account is applied only to orders without a base order, then
                    // cleared so it is not applied twice.
                    Account = _cachedAccount;
                    _cachedAccount = string.Empty;
                }

                ResumeLayout();

                if (firstInitialisation)
                {
                    _initialising = false;
                }

                if (_accountErrorToolTip != null && orderAccountSelector != null)
                {
                    _accountErrorToolTip.Hide(orderAccountSelector);
                }
            }
        }

        /// <summary>
        /// OTC orders being amended by a bet input user get the bet input formatter; every other
        /// case uses the instrument's own formatter, and nothing changes without an instrument.
        /// </summary>
        protected virtual void ConfigureVolumeSelector()
        {
            if (Instrument != null)
            {
                if (Instrument is InstrumentDefinitionOTC && L2OrderFix != null && L2OrderFix.IsAmend && _userManager.IsBetInputUser)
                {
                    IVolumeFormatter bioVolumeFormatter = new BetInputVolumeFormatter(Instrument);
                    orderVolumeSelector.SetVolumeFormatter(bioVolumeFormatter);
                }
                else
                {
                    IVolumeFormatter volumeFormatter = Instrument.CreateVolumeFormatter();
                    orderVolumeSelector.SetVolumeFormatter(volumeFormatter);
                }
            }
        }

        /// <summary>
        /// Deposit controls are told about the currency change on the UI thread.
        /// </summary>
        protected virtual void CurrencyChanged()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            BeginInvoke((MethodInvoker)(() =>
            {
                depositControl.CurrencyChanged();
                stockbrokingDepositControl.CurrencyChanged();
            }));
        }

        /// <summary>
        /// Returns when there is no order or a key control is missing. View, Copy and Cancel move
        /// the expiry minimum date back, Cancel also disables the volume field, and Amend disables
        /// the quick profile button.
        /// </summary>
        protected virtual void InitialiseControlStates()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (L2OrderFix == null || orderVolumeSelector == null || expirySelector == null || quickProfileButton == null) return;

            // defaults
            orderVolumeSelector.DisableControl = false;

            switch (L2OrderFix.ActionMode)
            {
                case EActionModes.View:
                    expirySelector.MinDate = new DateTime(2008, 1, 1);
                    break;

                case EActionModes.Copy:
                    expirySelector.MinDate = new DateTime(2008, 1, 1);
                    break;

                case EActionModes.Cancel:
                    orderVolumeSelector.DisableControl = true;
                    expirySelector.MinDate = new DateTime(2008, 1, 1);
                    break;

                case EActionModes.Amend:
                    quickProfileButton.Enabled = false;
                    break;
            }
            // New and Insert are the editable modes: only they enable the side selector and the
            // expiry, and only they keep the account selector editable, unless the host has an
            // exposure hedge.
            var isNewOrInsertedOrder = L2OrderFix.ActionMode == EActionModes.New || L2OrderFix.ActionMode == EActionModes.Insert;

            orderSideSelector.Enabled = isNewOrInsertedOrder;
            orderAccountSelector.AlwaysValid = !isNewOrInsertedOrder;
            orderAccountSelector.Enabled = isNewOrInsertedOrder && HostControl.ExposureHedge == null;
            // This and the time-in-force line both reduce to enabled for New, Insert, Amend and
            // View, and disabled for Copy, Cancel and any other mode.
            orderTypeSelector.Enabled = !(!isNewOrInsertedOrder && L2OrderFix.ActionMode != EActionModes.Amend) || L2OrderFix.ActionMode == EActionModes.View;
            expirySelector.DisableControl = !isNewOrInsertedOrder;
            timeInForceSelector.Enabled = !(!isNewOrInsertedOrder && L2OrderFix.ActionMode != EActionModes.View) || L2OrderFix.ActionMode == EActionModes.Amend;
            orderVolumeSelector.LimitHigh = Int32.MaxValue;

            // Resets the deposit warning display for the new state.
            DepositMessageEventArgs args = new DepositMessageEventArgs();
            DepositControlDepositMessageDisplayed(this, args);
        }

        /// <summary>
        /// Resets the volume increment to 100, the matrix multiplier to 1000 and the 3x3 matrix
        /// buttons, whose display strings match the numeric grid. It then looks up the order's
        /// instrument by display symbol and, when it is found and the download is not finished,
        /// subscribes to download completion.
        /// </summary>
        protected virtual void InstrumentChanged(InstrumentDefinitionClass newInstrument, InstrumentDefinitionClass oldInstrument)
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            ConfigureVolumeSelector();
            orderVolumeSelector.Increment = 100m;
            matrixSelector.VolumeMultiplier = 1000;
            matrixSelector.ValuesForButtons = new double[,] { { 1.0, 2.5, 5.0 }, { 10.0, 25.0, 50.0 }, { 75.0, 100.0, 250.0 } };
            matrixSelector.DisplayValuesForButtons = new string[,] { { "1", "2.5", "5" }, { "10", "25", "50" }, { "75", "100", "250" } };

            InstrumentDefinitionClass instrument;
            string downloadID = InstrumetHelperCls.GetDisplaySymbolFromInstrument(L2OrderFix.Instrument);
            bool found = InstrumentDefinitionService.Instance.GetInstrument(downloadID, out instrument);
            if (!found) return;
            if (!(InstrumentDefinitionService.Instance.DownloadComplete))
            {
                InstrumentDefinitionService.Instance.OnDownloadComplete += Instance_OnDownloadComplete;
            }
        }

        /// <summary>
        /// After the instrument download finishes, looks the order's instrument up again, this time
        /// also by identifier type.
        /// </summary>
        private void Instance_OnDownloadComplete()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            InstrumentDefinitionClass instrument;
            string downloadID = InstrumetHelperCls.GetDisplaySymbolFromInstrument(L2OrderFix.Instrument);
            InstrumentDefinitionService.Instance.GetInstrument(downloadID, L2OrderFix.Instrument.Identifier.Type, out instrument);
        }

        /// <summary>
        /// Keeps an open ladder in step with the new prices, then updates the consideration and
        /// asks the host to revalidate.
        /// </summary>
        protected virtual void PriceChanged()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (_ladder != null)
            {
                _ladder.Ask = Ask.ToDecimal();
                _ladder.Bid = Bid.ToDecimal();
            }

            UpdateConsideration();

            GlobalValidateOrder();
        }

        /// <summary>
        /// Size changes refresh the consideration and request revalidation.
        /// </summary>
        protected virtual void OrderSizeChanged()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            UpdateConsideration();
            GlobalValidateOrder();
        }

        /// <summary>
        /// PriceChanged already raises GlobalValidateOrderEvent, so an order-type change raises it
        /// twice.
        /// </summary>
        protected virtual void OrderTypeChanged()
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            PriceChanged();
            GlobalValidateOrder();
        }

        /// <summary>
        /// Side changes are ignored during initialisation; otherwise they recompute as a price
        /// change.
        /// </summary>
        protected virtual void SideChanged()
        {
            if (_initialising) return;
            PriceChanged();
        }

        /// <summary>
        /// Hides the deposit icon for profiles; for accounts it shows the icon only while no
        /// warning label is visible. The change runs on the UI thread through a blocking Invoke,
        /// and Dispose removes this handler from the order.
        /// </summary>
        protected virtual void OrderFixAccountProfileChanged(IAllocationIdentifier param)
        {
            if (IsHandleCreated)
            {
                MethodInvoker action = () =>
                {
                    if (param is ProfileDefinition)
                    {
                        pictureDeposit.Visible = false;
                    }
                    else
                    {
                        pictureDeposit.Visible = lblMarginWarning.Visible ? false : true;
                    }
                };
                if (InvokeRequired)
                {
                    Invoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        /// <summary>
        /// Painting is skipped in the designer and at zero size; otherwise a black to dark grey
        /// background is drawn before base.OnPaint, so child content and Paint handlers draw on
        /// top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Don't behave when in design mode
            if (Assembly.GetEntryAssembly() == null) return;

            if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
                return;

            _graphicsManager.RenderBackground(e.Graphics, ClientRectangle, Color.Black, Color.FromArgb(61, 61, 61), 0, true);

            base.OnPaint(e);
        }

        #endregion
        /// <summary>
        /// Profiles always get a profile deposit provider. Accounts get a DepositProvider only when
        /// the order, its instrument and a non-empty bet input sub account are all available;
        /// otherwise _depositProvider is left unchanged.
        /// </summary>
        public virtual void InjectDepositProvider()
        {
            if (IsProfileSelected)
            {
                _depositProvider = new ProfileDepositProvider();
                depositControl.InjectDepositProvider(_depositProvider);
            }
            else
            {
                var betInputSubAccount = depositControl.TryGetAccountToDealOn();
                if (L2OrderFix != null
                    && L2OrderFix.Instrument != null
                    && !String.IsNullOrEmpty(betInputSubAccount))
                {
                    _depositProvider =
                        new DepositProvider(InstrumentDepositSettings.FromOrder(L2OrderFix),
                        betInputSubAccount,
                        new Logger(this.GetType()),
                        new AccountTieredMarginsRequester());
                    depositControl.InjectDepositProvider(_depositProvider);
                }
            }
        }

        /// <summary>
        /// Any change of the deposit control's sub account or order disposes the current provider
        /// and injects a fresh one built from the new values.
        /// </summary>
        private void DepositControlOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DepositControl.BetInputSubAccount) ||
                e.PropertyName == nameof(DepositControl.L2OrderFix))
            {
                DisposeHelper.Dispose(ref _depositProvider);
                InjectDepositProvider();
            }
        }
    }
    #endregion
}
