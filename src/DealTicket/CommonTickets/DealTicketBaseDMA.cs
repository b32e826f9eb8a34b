/*
 * Adds direct-market order fields to the DealTicketBase ticket: limit price, stop price, pegged
 * difference and an optional target (wave) size. When an order is attached,
 * InitialiseControlsWithOrder passes L2OrderFix to each selector. InitialiseControlStates then
 * sets limits and enablement for the order's action mode. EnableWaveControls works out which wave
 * controls are enabled and calls TargetSizeChange, which limits the volume selector to the target
 * size less the sizes already used by child orders. PriceChanged sets the default limit and stop
 * values from the bid or ask, depending on side. Selector events and updates to the parent or base
 * order then revalidate the ticket, or set it up again, through GlobalValidateOrder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Core.GeneralFunctionLibrary;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.OrderManager.OrderTypes;
using L2.Business.Pricing.L1.Tier;
using L2.Business.TradeBook.DataModel;
using L2.CommonControls.Ladder;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Extension;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Ticket control with DMA price, stop, peg and target-size selectors. The members at the end
    /// give tests access to the stop and order type selectors through IDealTicketBaseDMATestAccess
    /// without making them public.
    /// </summary>
    public class DealTicketBaseDMA : DealTicketBase, IDealTicketBaseDMATestAccess
    {
        #region Controls

        /// <summary>
        /// Shown only for pegged order types, in the same position as the stop selector. The
        /// constructor makes the limit selector its partner control.
        /// </summary>
        protected PegSelector orderPegSelector;
        protected TargetSizeSelector orderTargetSizeSelector;
        protected Label lblTargetSize;
        /// <summary>
        /// Marks the order as a wave/parent order. Its state decides target-size enablement, limit
        /// validity and the volume error rules, and every toggle raises
        /// ParentOrderSelectionChanged.
        /// </summary>
        protected CheckBox checkTargetSize;
        protected PriceSelector_WithLimit orderLimitSelector;
        protected PriceSelector_WithStop orderStopSelector;
        protected Label lblStopPrice;
        protected GraphicsButton stopLadderButton;
        protected Label lblPriceLabel;
        protected Label lblPegged;
        /// <summary>
        /// Hidden and disabled in the constructor; nothing in this class shows it again.
        /// </summary>
        protected PictureBox pictureUnborrowable;
        /// <summary>
        /// Raised with the new checked state of checkTargetSize each time the box is toggled.
        /// </summary>
        public event BoolDelegate ParentOrderSelectionChanged;
        protected ToolTip toolTipUnborrowable;

        #endregion

        #region Constructors



        /// <summary>
        /// Uses the singleton user manager and a price-in-size service built from the instrument
        /// definition service.
        /// </summary>
        public DealTicketBaseDMA(DealTicketHostControl hostControl) : this(hostControl, UserManager.Instance, L2.Business.Pricing.L1.Tier.PriceInSizeService.Instance(InstrumentDefinitionService.Instance))
        {
        }
        /// <summary>
        /// InitializeComponent must run first because it creates the selectors configured below.
        /// The designer sets the target-size range to 1..0, which is replaced here.
        /// </summary>
        public DealTicketBaseDMA(DealTicketHostControl hostControl, IUserManager userManager, IPriceInSizeService priceInSizeService) : base(hostControl, userManager, priceInSizeService)
        {

            InitializeComponent();

            // A target size of 0 is allowed, so an order with no target stays valid.
            orderTargetSizeSelector.LimitLow = 0;
            orderTargetSizeSelector.LimitHigh = int.MaxValue;
            orderPegSelector.PartnerControl = orderLimitSelector;

            orderLimitSelector.LimitHigh = int.MaxValue;
            orderLimitSelector.LimitLow = 0;
            pictureUnborrowable.Enabled = pictureUnborrowable.Visible = false;

            // Switches the deposit control to the flexible margin service.
            DepControl.UsingFlexibleMarginService = true;
        }

        /// <summary>
        /// Also refreshes the limit selector, which the base refresh does not handle.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            orderLimitSelector.Refresh();
        }

        protected override void DoTranslations()
        {
            // Assembly.GetEntryAssembly returns null when there is no managed entry point. In that
            // case neither the base translations nor the stop label translation run.
            if (Assembly.GetEntryAssembly() != null)
            {
                base.DoTranslations();
                lblStopPrice.Text = Translator.Instance.GetWord("StopPrice");
            }
        }

        #endregion

        #region Variables

        private IContainer components = null;

        #endregion

        #region Properties

        /// <summary>
        /// Reads the limit selector. The setter can be called from any thread: off the UI thread it
        /// queues the update with BeginInvoke and returns at once, so the new value only appears
        /// once the UI thread has run it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override double CurrentPrice
        {
            get => orderLimitSelector.Value;
            protected set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        orderLimitSelector.Value = value;
                        UpdateConsideration();
                    }));
                    return;
                }
                orderLimitSelector.Value = value;
                UpdateConsideration();
            }
        }

        /// <summary>
        /// The getter reads OrderAttributePrice, but the setter writes Value; these are two
        /// different properties of the limit selector.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override double Price
        {
            get => orderLimitSelector.OrderAttributePrice;
            set => orderLimitSelector.Value = value;
        }

        /// <summary>
        /// Read-only access to the DMA selectors for derived tickets and hosts.
        /// </summary>
        public PriceSelector_WithLimit OrderLimitSelector => orderLimitSelector;
        public PriceSelector_WithStop OrderStopSelector => orderStopSelector;
        public PegSelector OrderPegSelector => orderPegSelector;
        public TargetSizeSelector OrderTargetSizeSelector => orderTargetSizeSelector;

        #endregion

        #region Functions


        /// <summary>
        /// Layout is suspended while the base and this class push the order into the controls.
        /// ResumeLayout at the end applies all changes in one pass.
        /// </summary>
        protected override void InitialiseControlsWithOrder()
        {
            SuspendLayout();
            base.InitialiseControlsWithOrder();

            if (L2OrderFix != null)
            {
                // Ticks the box for the four wave action modes only; it unticks for any other
                // mode.
                checkTargetSize.Checked = L2OrderFix.ActionMode == EActionModes.AmendWave || L2OrderFix.ActionMode == EActionModes.AmendChild || L2OrderFix.ActionMode == EActionModes.NewChildWave || L2OrderFix.ActionMode == EActionModes.NewWave;
            }

            // All four selectors share the same order object; this runs even when L2OrderFix is
            // null.
            orderLimitSelector.L2OrderFix = L2OrderFix;
            orderStopSelector.L2OrderFix = L2OrderFix;
            orderTargetSizeSelector.L2OrderFix = L2OrderFix;
            orderPegSelector.L2OrderFix = L2OrderFix;

            // Runs after the selectors have the order, because it reads the order type and action
            // mode.
            EnableWaveControls();

            // The designer sets ClearValueWhenDisabled to true; it is switched off only while the
            // stop selector is enabled at this point.
            if (orderStopSelector.Enabled)
            {
                orderStopSelector.ClearValueWhenDisabled = false;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Nothing is changed unless both quotes are numbers. Sell uses the bid and buy uses the
        /// ask, and an at-quote order also moves the limit price itself. Example: bid 10.00 and ask
        /// 10.02 on a buy set both defaults and CurrentPrice to 10.02.
        /// </summary>
        protected override void PriceChanged()
        {
            if (!double.IsNaN(Ask) && !double.IsNaN(Bid))
            {
                if (orderSideSelector.Side == TradeDirection.Sell)
                {
                    if (IsAtQuoteOrder && !double.IsNaN(Bid))
                        CurrentPrice = Bid;
                    orderLimitSelector.DefaultValue = Bid;
                    orderStopSelector.DefaultValue = Bid;
                }
                else if (orderSideSelector.Side == TradeDirection.Buy)
                {
                    if (IsAtQuoteOrder && !double.IsNaN(Ask))
                        CurrentPrice = Ask;
                    orderLimitSelector.DefaultValue = Ask;
                    orderStopSelector.DefaultValue = Ask;
                }
                else
                {
                    // With no side chosen, the ask is used as the default.
                    if (!double.IsNaN(Ask))
                    {
                        orderLimitSelector.DefaultValue = Ask;
                        orderStopSelector.DefaultValue = Ask;
                    }
                }
            }

            // Runs after the defaults are set, so the base handling sees the updated selectors.
            base.PriceChanged();
        }

        /// <summary>
        /// The price label gets the instrument currency appended. For example, currency "GBP" gives
        /// the translated word followed by "(GBP)", and with no instrument or currency only the
        /// word is shown.
        /// </summary>
        protected override void InstrumentChanged(InstrumentDefinitionClass newInstrument, InstrumentDefinitionClass oldInstrument)
        {
            base.InstrumentChanged(newInstrument, oldInstrument);

            var translateText = Translator.Instance.GetWord("Price");
            lblPriceLabel.Text = newInstrument?.Currency != null
                ? lblPriceLabel.Text = string.Format(translateText + "({0})", newInstrument.Currency)
                : lblPriceLabel.Text = translateText;
        }

        /// <summary>
        /// Does nothing, not even the base step, until an order is attached. The switch below
        /// decides, per action mode, whether target size is enabled and whether it can be edited.
        /// </summary>
        protected override void InitialiseControlStates()
        {
            if (L2OrderFix == null) return;

            base.InitialiseControlStates();

            // Resets the lower bound here because the AmendWave case below raises it.
            orderTargetSizeSelector.LimitLow = 0;

            var enableTargetSize = false;

            switch (L2OrderFix.ActionMode)
            {
                case EActionModes.AmendChild:
                    // Amending a child enables target size only when the parent has a nonzero
                    // quantity; the target value is always read-only in this mode.
                    if (L2OrderFix.ParentQuantity.NotZero())
                    {
                        enableTargetSize = true;
                    }
                    orderTargetSizeSelector.DisableControl = true;
                    break;
                case EActionModes.NewWave:
                    enableTargetSize = true;
                    orderTargetSizeSelector.DisableControl = false;
                    break;
                // The target cannot drop below the size already given to children. Example:
                // children total 300 gives a minimum of 300; with no children the minimum is 1.
                case EActionModes.AmendWave:
                    {
                        var cumulativeChildSize = Utils.GetCumulativeChildOrderSize(L2OrderFix.BaseOrder.DealID);
                        orderTargetSizeSelector.LimitLow = cumulativeChildSize > 0 ? cumulativeChildSize : 1;
                        Logger.LogInfo("*** Enter InitialiseControlStates AmendParent orderTargetSizeSelector.LimitLow: " + orderTargetSizeSelector.LimitLow.ToString() + " childLimit " + cumulativeChildSize.ToString());
                        orderTargetSizeSelector.DisableControl = false;
                        enableTargetSize = true;
                    }
                    break;
                case EActionModes.NewChildWave:
                    orderTargetSizeSelector.DisableControl = true;
                    enableTargetSize = true;
                    break;
                // Amending a parent locks order type and time in force and leaves target size off.
                case EActionModes.AmendParent:
                    orderTypeSelector.Enabled = false;
                    timeInForceSelector.Enabled = false;
                    break;
            }

            // Only new orders and new waves let the user switch the target size on or off.
            var checkTargetSizeEnable = L2OrderFix.ActionMode == EActionModes.NewOrder || L2OrderFix.ActionMode == EActionModes.NewWave;

            checkTargetSize.Enabled = checkTargetSizeEnable;
            checkTargetSize.Checked = enableTargetSize;

            // A zero volume is accepted at this stage; OrderLimitSelectorValueChanged later
            // changes this flag.
            orderVolumeSelector.ZeroIsError = false;

            // Handle peg state according to order type
            ConfigurePeggedState();
            // Runs after ConfigurePeggedState; it sets DisableOverride, while the pegged step sets
            // visibility and AlwaysValid.
            ConfigureStopPriceState();
        }

        /// <summary>
        /// Sets the stop selector's DisableOverride to true unless the order type list offers Stop
        /// or Stop_limit.
        /// </summary>
        private void ConfigureStopPriceState()
        {
            orderStopSelector.DisableOverride = true;
            foreach (DisplayItem<string, string> type in orderTypeSelector.Items)
            {
                if (type.Data == OrderType.Stop ||
                    type.Data == OrderType.Stop_limit)
                {
                    orderStopSelector.DisableOverride = false;
                }
            }
        }

        /// <summary>
        /// Handle events needed when Target Size changes
        /// </summary>
        protected virtual void TargetSizeChange(decimal maxValue)
        {
            // When the target selector is disabled, the passed maximum is used; callers in this
            // class pass int.MaxValue, which in effect means no upper bound.
            var targetSize = orderTargetSizeSelector.Enabled ? orderTargetSizeSelector.Value : maxValue;

            // Lowest allowed volume unless an action mode below changes it.
            var limitLow = (decimal)1;

            if (L2OrderFix != null)
                switch (L2OrderFix.ActionMode)
                {
                    // The upper bound is the target less the other children, adding this child's
                    // own size back. Example: target 1000 and children total 700, of which this
                    // child is 200, gives 1000 - (700 - 200) = 500. The lower bound is the filled
                    // size, or 1 if nothing is filled.
                    case EActionModes.AmendChild:
                        {
                            var totalSize = Utils.GetCumulativeChildOrderSize(L2OrderFix.ParentOrder.ClientOrderId);
                            var baseOrder = L2OrderFix.BaseOrder as BaseOrder;
                            targetSize = orderTargetSizeSelector.Value - (totalSize - baseOrder.SizeTotal);
                            limitLow = baseOrder.SizeFilled <= 0 ? 1 : baseOrder.SizeFilled;
                            Logger.LogInfo("*** Enter TargetSizeChange AmendWave totalSize " + totalSize.ToString() + " limitHigh " + targetSize.ToString() + " limitLow " + limitLow.ToString() + " orderTargetSizeSelector.Value " + orderTargetSizeSelector.Value.ToString() + " baseorder.SizeTotal " + baseOrder.SizeTotal.ToString());
                            break;
                        }
                    case EActionModes.NewChildWave:
                        {
                            // Without a parent order the target size from above is kept.
                            if (L2OrderFix.ParentOrder != null)
                            {
                                var totalSize = Utils.GetCumulativeChildOrderSize(L2OrderFix.ParentOrder.ClientOrderId);
                                // Room left for a new child. Example: target 1000 and children 700
                                // gives 300.
                                targetSize = orderTargetSizeSelector.Value - totalSize;
                                Logger.LogInfo("*** Enter TargetSizeChange NewWave limitHigh " + targetSize.ToString());
                            }
                            break;
                        }
                    case EActionModes.AmendParent:
                        {
                            // An amended parent cannot go below its filled size, or 1 if nothing
                            // is filled.
                            limitLow = ((BaseOrder)L2OrderFix.BaseOrder).SizeFilled <= 0 ? 1 : ((BaseOrder)L2OrderFix.BaseOrder).SizeFilled;
                            break;
                        }
                    case EActionModes.NewOrder:
                    case EActionModes.NewWave:
                        // With a positive target set, the lower bound becomes -1, so a zero volume
                        // is within range.
                        if (orderTargetSizeSelector.Enabled && orderTargetSizeSelector.Value > 0)
                            limitLow = -1;
                        break;
                }

            // Applies the bounds worked out above to the volume selector.
            orderVolumeSelector.LimitHigh = targetSize;
            orderVolumeSelector.LimitLow = limitLow;

            // An unticked box always clears the target volume on the order.
            if (!checkTargetSize.Checked)
            {
                orderTargetSizeSelector.OrderAttributeVolume = 0;
            }

            // Revalidates before recalculating consideration so both see the new bounds.
            GlobalValidateOrder();
            UpdateConsideration();
        }

        /// <summary>
        /// The checks short-circuit: base.ValidateOrder runs only if all three selectors are valid.
        /// </summary>
        public override bool ValidateOrder()
        {
            return orderLimitSelector.IsValid &&
                   orderStopSelector.IsValid &&
                   orderTargetSizeSelector.IsValid &&
                   base.ValidateOrder();
        }

        /// <summary>
        /// A size change can change limit validity (zero volume with a target) and the volume
        /// bounds, so the wave controls are worked out again.
        /// </summary>
        protected override void OrderSizeChanged()
        {
            base.OrderSizeChanged();

            EnableWaveControls();
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Updates enablement first, then notifies listeners of the new checked state.
        /// </summary>
        private void CheckTargetSizeCheckedChanged(object sender, EventArgs e)
        {
            EnableWaveControls();
            ParentOrderSelectionChanged?.Invoke(checkTargetSize.Checked);
        }

        /// <summary>
        /// Recalculates the volume bounds with no explicit maximum.
        /// </summary>
        private void OrderTargetSizeSelectorValueChanged(object sender, EventArgs e)
        {
            TargetSizeChange(int.MaxValue);
        }

        /// <summary>
        /// Only equities hosts react, by reactivating the action panel; the base handler is not
        /// called.
        /// </summary>
        protected override void TimeInForceSelectorSelectedIndexChanged(object sender, EventArgs e)
        {
            if (HostControl != null)
            {
                var host = HostControl as DealTicketHostEquities;
                host?.ReactivateActionPanel();
            }
        }

        /// <summary>
        /// Time in force is locked for amends. The limit price counts as always valid for a
        /// target-only wave (checked box, zero volume) or a pegged order.
        /// </summary>
        protected void EnableWaveControls()
        {
            if (L2OrderFix != null)
                timeInForceSelector.Enabled = !L2OrderFix.IsAmend;

            orderLimitSelector.AlwaysValid = (checkTargetSize.Checked && orderVolumeSelector.OrderAttributeVolume == 0) || (L2OrderFix != null && L2OrderFix.Type is OrderType_Pegged);

            // Target size can be edited only in the four new/wave modes, and only when the box is
            // ticked.
            var enableTargetSize = (OrderMode == EActionModes.NewOrder || OrderMode == EActionModes.NewWave ||
                                   OrderMode == EActionModes.AmendWave || OrderMode == EActionModes.NewChildWave) &&
                                  checkTargetSize.Checked;

            orderTargetSizeSelector.DisableControl = !enableTargetSize;
            lblTargetSize.Enabled = enableTargetSize;
            timeInForceSelector.EnableWaveOrder = checkTargetSize.Checked;

            if (L2OrderFix != null)
            {
                // With an order attached, this also covers NewChildWave and replaces the value set
                // above.
                orderLimitSelector.AlwaysValid = (checkTargetSize.Checked && orderVolumeSelector.OrderAttributeVolume == 0) || L2OrderFix.Type is OrderType_Pegged || OrderMode == EActionModes.NewChildWave;

                timeInForceSelector.L2OrderFix = L2OrderFix;

                // Make sure the selected index is enabled
                if (L2OrderFix != null && L2OrderFix.Type != null && timeInForceSelector != null && timeInForceSelector.Items.Count > 0)
                {
                    // Selects the order's time in force again. If the selector ends up on a
                    // different type, for example because that option is not available, it falls
                    // back to Day.
                    var oldTimeInForce = L2OrderFix.Type.TimeInForce;

                    timeInForceSelector.SetSelection(L2OrderFix.Type.TimeInForce);

                    var cTIF = timeInForceSelector.GetCurrentSelection();

                    // If new tif is not the same as previous tif then show Day
                    if (cTIF.Type != oldTimeInForce.Type)
                    {
                        ((DisplayListSelector)timeInForceSelector).SetSelection(TimeInForce<TimeInForceTypeDay>.StaticType);
                    }
                }
            }



            // Finally recalculates the volume bounds and runs the base order type handling.
            TargetSizeChange(int.MaxValue);
            base.OrderTypeChanged();
        }

        /// <summary>
        /// Turns target size fully off: unticks and disables the box, zeroes the selector, detaches
        /// the order from it and sets the order's parent quantity to 0. Each control is
        /// null-checked first.
        /// </summary>
        protected void DisableTargetSizeSelector()
        {
            if (checkTargetSize != null)
            {
                checkTargetSize.Enabled = false;
                checkTargetSize.Checked = false;
            }

            if (orderTargetSizeSelector != null)
            {
                orderTargetSizeSelector.DisableControl = true;
                orderTargetSizeSelector.OrderAttributeVolume = 0;
                orderTargetSizeSelector.Value = 0;
                orderTargetSizeSelector.L2OrderFix = null;
            }

            if (L2OrderFix != null) L2OrderFix.ParentQuantity = 0;
        }

        /// <summary>
        /// For a new wave, a valid parent update changes the action mode and then, on the UI
        /// thread, reruns control setup before state setup. In other modes the update only
        /// revalidates.
        /// </summary>
        public override void HandleParentOrderUpdate(L2Order param)
        {
            if (L2OrderFix == null) 
                return;

            if (L2OrderFix.ActionMode == EActionModes.NewWave)
            {
                if (param.IsValid)
                {
                    L2OrderFix.SetActionMode(true);
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        InitialiseControlsWithOrder();
                        InitialiseControlStates();
                    }));
                }
            }
            else
            {
                GlobalValidateOrder();
            }
        }

        public override void HandleBaseOrderUpdate(L2Order param)
        {
            // Ignored when there is no order or the control is already disposed.
            if (L2OrderFix == null || IsDisposed) 
                return;

            if (L2OrderFix.ActionMode == EActionModes.AmendChild || L2OrderFix.ActionMode == EActionModes.AmendParent)
            {
                if (param != null)
                {
                    var bo = param.BaseOrder as BaseOrder;
                    // In an amend mode, a base order with status code "8" makes the ticket restore
                    // the update and set up its order again.
                    if (bo != null && bo.StatusCode == "8")
                    {
                        param.Restore();
                        L2OrderFix.InitialiseOrder();
                    }
                }
            }
            else
            {
                // Other modes recalculate the child size bounds.
                UpdateWaveSize();
            }
        }

        /// <summary>
        /// For a new child of a known parent, the volume is capped at the parent quantity less the
        /// existing children. Example: parent 1000 and children 600 gives a cap of 400. Then it
        /// revalidates.
        /// </summary>
        private void UpdateWaveSize()
        {
            if (L2OrderFix.ActionMode == EActionModes.NewChildWave && L2OrderFix.ParentOrder != null)
            {
                var childSize = Utils.GetCumulativeChildOrderSize(L2OrderFix.ParentOrder.ClientOrderId);
                orderVolumeSelector.LimitHigh = L2OrderFix.ParentQuantity - childSize;
                Logger.LogInfo("*** Enter UpdateWaveSize orderVolumeSelector.LimitHigh " + orderVolumeSelector.LimitHigh.ToString() + " L2OrderFix.ParentQuantity " + L2OrderFix.ParentQuantity.ToString() + " childSize " + childSize.ToString());
            }

            GlobalValidateOrder();
        }

        /// <summary>
        /// Recalculates price defaults, then decides whether zero volume is an error. It is always
        /// an error without a target, and with a target only when a nonzero limit price is entered.
        /// Example: box ticked and price 0 allows zero volume.
        /// </summary>
        protected virtual void OrderLimitSelectorValueChanged(object sender, EventArgs e)
        {
            PriceChanged();
            orderVolumeSelector.ZeroIsError = !(checkTargetSize.Checked) || !double.IsNaN(orderLimitSelector.OrderAttributePrice) && Math.Abs(orderLimitSelector.OrderAttributePrice - 0) > double.Epsilon;
        }

        /// <summary>
        /// Base handling runs first, then peg and stop visibility, then the wave controls.
        /// </summary>
        protected override void OrderTypeChanged()
        {
            base.OrderTypeChanged();
            ConfigurePeggedState();
            EnableWaveControls();
        }

        /// <summary>
        /// Pegged orders show the peg selector in place of the stop fields, which share a position.
        /// The stop selector is always valid unless the order's type is Stop or Stop_limit.
        /// </summary>
        private void ConfigurePeggedState()
        {
            var isPegged = L2OrderFix?.Type is OrderType_Pegged;
            orderPegSelector.Visible = isPegged;
            lblPegged.Visible = isPegged;
            lblStopPrice.Visible = !isPegged;
            orderStopSelector.Visible = !isPegged;
            stopLadderButton.Visible = !isPegged;
            orderStopSelector.AlwaysValid = isPegged ||
                                            L2OrderFix == null || L2OrderFix.Type == null ||
                                            (L2OrderFix.Type.ID != OrderType.Stop && L2OrderFix.Type.ID != OrderType.Stop_limit);
        }

        /// <summary>
        /// Entering a stop price may switch the order type before revalidation.
        /// </summary>
        private void StopValueChanged(object sender, EventArgs e)
        {
            ChangeOrderType();
            GlobalValidateOrder();
        }

        /// <summary>
        /// A positive stop price on an order type that is not a stop type switches the order to
        /// Stop, or to Stop_limit if only that is offered. It updates the combo box and returns
        /// focus to the stop field. If neither type is offered, nothing changes.
        /// </summary>
        private void ChangeOrderType()
        {
            if (orderStopSelector.Value > 0 && L2OrderFix != null && L2OrderFix.Type != null && !(L2OrderFix.Type is IOrderType_StopPrice))
            {
                var orderTypeName = SelectStopLimitMarket();
                if (!string.IsNullOrEmpty(orderTypeName))
                {
                    L2OrderFix.Type = ClassFactory.CreateInstance(orderTypeName, L2OrderFix.Instrument) as OrderType;
                    ((DisplayListComboBox)orderTypeSelector).SetSelection(orderTypeName);
                    orderStopSelector.Focus();
                }
            }
        }

        /// <summary>
        /// Prefers Stop over Stop_limit; returns an empty string when the type list has neither.
        /// </summary>
        private string SelectStopLimitMarket()
        {
            var hasStop = false;
            var hasStopLimit = false;
            var orderTypeName = string.Empty;

            foreach (DisplayItem<string, string> item in orderTypeSelector.Items)
            {
                if (item.Data == OrderType_Stop.Type)
                {
                    hasStop = true;
                }
                if (item.Data == OrderType_StopLimit.Type)
                {
                    hasStopLimit = true;
                }
            }

            if (hasStop)
            {
                orderTypeName = OrderType_Stop.Type;
            }
            else if (hasStopLimit)
            {
                orderTypeName = OrderType_StopLimit.Type;
            }

            return orderTypeName;
        }

        private void ControlValidationChanged(IValidatable control, bool isValid)
        {
            GlobalValidateOrder();
        }

        private void StopLadderButtonClick(object sender, EventArgs e)
        {
            // Needs an enabled stop selector and both quotes.
            if (!orderStopSelector.Enabled || double.IsNaN(Ask) || double.IsNaN(Bid)) return;
            decimal value;
            // Centres the ladder on the current stop price if one is set. Otherwise it uses the
            // ask for a buy, the bid for a sell, and the mid price otherwise; example: bid 10.00
            // and ask 10.02 with no side gives 10.01.
            if (!double.IsNaN(orderStopSelector.Value) && Math.Abs(orderStopSelector.Value - 0) > double.Epsilon)
            {
                value = orderStopSelector.OrderAttributePrice.ToDecimal();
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
                    value = (Bid + Ask).ToDecimal() / 2;
                }
            }
            ShowLadder(stopLadderButton, value, LadderStopItemSelected);
        }

        /// <summary>
        /// The ladder may call back off the UI thread, so the call is sent to the UI thread with
        /// Invoke, synchronously, once the handle exists. Setting the value fires StopValueChanged
        /// before the ladder is closed.
        /// </summary>
        private void LadderStopItemSelected(decimal selectedValue)
        {
            if (L2OrderFix == null) return;
            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(new SingleParamDelegate<decimal>(LadderStopItemSelected), new object[] { selectedValue });
                return;
            }
            orderStopSelector.Value = (double)selectedValue;
            if (_ladder != null)
            {
                _ladder.Close();
                _ladder = null;
            }
        }

        /// <summary>
        /// The components container owns the tooltip created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: adjusts tab order and sizes of inherited controls, creates this
        /// ticket's controls and wires the handlers. The peg selector gets no handlers here, and
        /// SetChildIndex(…, 0) sets the z-order, with the last call ending on top.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            orderTargetSizeSelector = new TargetSizeSelector();
            lblTargetSize = new Label();
            checkTargetSize = new CheckBox();
            orderLimitSelector = new PriceSelector_WithLimit();
            orderStopSelector = new PriceSelector_WithStop();
            lblStopPrice = new Label();
            stopLadderButton = new GraphicsButton();
            lblPriceLabel = new Label();
            orderPegSelector = new PegSelector();
            lblPegged = new Label();
            pictureUnborrowable = new PictureBox();
            toolTipUnborrowable = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(orderVolumeSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(orderTargetSizeSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(orderLimitSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(orderStopSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(orderPegSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureUnborrowable)).BeginInit();
            SuspendLayout();
            // 
            // orderVolumeSelector
            // 
            orderVolumeSelector.TabIndex = 9;
            // 
            // matrixSelector
            // 
            matrixSelector.Location = new System.Drawing.Point(209, 34);
            // 
            // expirySelector
            // 
            expirySelector.TabIndex = 5;
            // 
            // timeInForceSelector
            // 
            timeInForceSelector.Size = new System.Drawing.Size(84, 22);
            timeInForceSelector.TabIndex = 4;
            // 
            // orderTypeSelector
            // 
            orderTypeSelector.Size = new System.Drawing.Size(80, 22);
            orderTypeSelector.TabIndex = 3;
            // 
            // orderSideSelector
            // 
            orderSideSelector.TabIndex = 1;
            // 
            // orderAccountSelector
            // 
            orderAccountSelector.Size = new System.Drawing.Size(83, 22);
            orderAccountSelector.TabIndex = 19;
            // 
            // quickProfileButton
            // 
            quickProfileButton.TabIndex = 22;
            // 
            // labelOrderType
            // 
            labelOrderType.TabIndex = 2;
            // 
            // labelVolume
            // 
            labelVolume.TabIndex = 9;
            // 
            // labelAccount
            // 
            labelAccount.TabIndex = 18;
            // 
            // buttonLadder
            // 
            buttonLadder.TabIndex = 12;
            // 
            // orderTargetSizeSelector
            // 
            orderTargetSizeSelector.AlignSpinStep = false;
            orderTargetSizeSelector.AlwaysValid = false;
            orderTargetSizeSelector.BackColorWhenValid = System.Drawing.Color.White;
            orderTargetSizeSelector.DefaultValue = 0;
            orderTargetSizeSelector.DisableControl = false;
            orderTargetSizeSelector.DisableOverride = false;
            orderTargetSizeSelector.IfDisabledDisplayDefaultValue = false;
            orderTargetSizeSelector.Increment = 100;
            orderTargetSizeSelector.LimitHigh = 0;
            orderTargetSizeSelector.LimitLow = 1;
            orderTargetSizeSelector.Location = new System.Drawing.Point(127, 40);
            orderTargetSizeSelector.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            orderTargetSizeSelector.Name = "orderTargetSizeSelector";
            orderTargetSizeSelector.OrderAttributeVolume = 0;
            orderTargetSizeSelector.SelectContentOnFocus = false;
            orderTargetSizeSelector.Size = new System.Drawing.Size(80, 20);
            orderTargetSizeSelector.TabIndex = 7;
            orderTargetSizeSelector.TextAlign = HorizontalAlignment.Right;
            orderTargetSizeSelector.ThousandsSeparator = true;
            orderTargetSizeSelector.ValidOverride = false;
            orderTargetSizeSelector.ZeroIsError = false;
            orderTargetSizeSelector.ValueChanged += OrderTargetSizeSelectorValueChanged;
            // 
            // lblTargetSize
            // 
            lblTargetSize.AutoSize = true;
            lblTargetSize.BackColor = System.Drawing.Color.Transparent;
            lblTargetSize.Location = new System.Drawing.Point(64, 43);
            lblTargetSize.Name = "lblTargetSize";
            lblTargetSize.Size = new System.Drawing.Size(61, 14);
            lblTargetSize.TabIndex = 6;
            lblTargetSize.Text = "Target Size";
            // 
            // checkTargetSize
            // 
            checkTargetSize.AutoSize = true;
            checkTargetSize.Location = new System.Drawing.Point(214, 43);
            checkTargetSize.Name = "checkTargetSize";
            checkTargetSize.Size = new System.Drawing.Size(15, 14);
            checkTargetSize.TabIndex = 8;
            checkTargetSize.UseVisualStyleBackColor = true;
            checkTargetSize.CheckedChanged += CheckTargetSizeCheckedChanged;
            // 
            // orderLimitSelector
            // 
            orderLimitSelector.AlignSpinStep = false;
            orderLimitSelector.AlwaysValid = false;
            orderLimitSelector.BackColorWhenValid = System.Drawing.Color.White;
            orderLimitSelector.ClearValueWhenDisabled = true;
            orderLimitSelector.DefaultValue = 0.0D;
            orderLimitSelector.DisableControl = false;
            orderLimitSelector.DisableOverride = false;
            orderLimitSelector.DoNotScaleOTC = false;
            orderLimitSelector.IfDisabledDisplayDefaultValue = true;
            orderLimitSelector.Increment = 1;
            orderLimitSelector.LimitHigh = 0;
            orderLimitSelector.LimitLow = 0;
            orderLimitSelector.Location = new System.Drawing.Point(126, 90);
            orderLimitSelector.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            orderLimitSelector.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
            orderLimitSelector.Name = "orderLimitSelector";
            orderLimitSelector.OrderAttributePrice = 0;
            orderLimitSelector.SelectContentOnFocus = false;
            orderLimitSelector.Size = new System.Drawing.Size(81, 20);
            orderLimitSelector.TabIndex = 11;
            orderLimitSelector.TextAlign = HorizontalAlignment.Right;
            orderLimitSelector.TickSizeCheck = false;
            orderLimitSelector.ValidOverride = false;
            orderLimitSelector.Value = 0D;
            orderLimitSelector.ZeroIsError = true;
            orderLimitSelector.ValueChanged += OrderLimitSelectorValueChanged;
            // 
            // orderStopSelector
            // 
            orderStopSelector.AlignSpinStep = false;
            orderStopSelector.AlwaysValid = false;
            orderStopSelector.BackColorWhenValid = System.Drawing.Color.White;
            orderStopSelector.ClearValueWhenDisabled = true;
            orderStopSelector.DefaultValue = 0.0D;
            orderStopSelector.DisableControl = false;
            orderStopSelector.DisableOverride = false;
            orderStopSelector.DoNotScaleOTC = false;
            orderStopSelector.IfDisabledDisplayDefaultValue = false;
            orderStopSelector.Increment = 1;
            orderStopSelector.LimitHigh = int.MaxValue;
            orderStopSelector.LimitLow = -int.MaxValue;
            orderStopSelector.Location = new System.Drawing.Point(298, 90);
            orderStopSelector.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            orderStopSelector.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
            orderStopSelector.Name = "orderStopSelector";
            orderStopSelector.OrderAttributePrice = 0;
            orderStopSelector.SelectContentOnFocus = false;
            orderStopSelector.Size = new System.Drawing.Size(83, 20);
            orderStopSelector.TabIndex = 14;
            orderStopSelector.TextAlign = HorizontalAlignment.Right;
            orderStopSelector.TickSizeCheck = false;
            orderStopSelector.ValidOverride = false;
            orderStopSelector.Value = 0D;
            orderStopSelector.ZeroIsError = true;
            orderStopSelector.EmptyIsError = true;
            orderStopSelector.ValidationChanged += ControlValidationChanged;
            orderStopSelector.ValueChanged += StopValueChanged;
            // 
            // lblStopPrice
            // 
            lblStopPrice.AutoSize = true;
            lblStopPrice.BackColor = System.Drawing.Color.Transparent;
            lblStopPrice.Location = new System.Drawing.Point(242, 93);
            lblStopPrice.Name = "lblStopPrice";
            lblStopPrice.Size = new System.Drawing.Size(56, 14);
            lblStopPrice.TabIndex = 13;
            lblStopPrice.Text = "Stop Price";
            // 
            // stopLadderButton
            // 
            stopLadderButton.AllowKeyboard = true;
            stopLadderButton.BackColor = System.Drawing.Color.Transparent;
            stopLadderButton.Depressed = Resources.Ladder_Launch_Icon;
            stopLadderButton.DialogResult = DialogResult.None;
            stopLadderButton.Disabled = Resources.Ladder_Launch_Sell___Grey;
            stopLadderButton.DrawDropDownArrow = false;
            stopLadderButton.DrawFocusRectangle = false;
            stopLadderButton.Highlit = Resources.Ladder_Launch_Icon___Lit;
            stopLadderButton.Icon = null;
            stopLadderButton.LabelColor = System.Drawing.Color.Black;
            stopLadderButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            stopLadderButton.LabelText = "";
            stopLadderButton.Location = new System.Drawing.Point(383, 90);
            stopLadderButton.Name = "stopLadderButton";
            stopLadderButton.Normal = Resources.Ladder_Launch_Icon;
            stopLadderButton.Size = new System.Drawing.Size(14, 20);
            stopLadderButton.TabIndex = 15;
            stopLadderButton.Click += StopLadderButtonClick;
            // 
            // lblPriceLabel
            // 
            lblPriceLabel.AutoEllipsis = true;
            lblPriceLabel.BackColor = System.Drawing.Color.Transparent;
            lblPriceLabel.Location = new System.Drawing.Point(48, 94);
            lblPriceLabel.Margin = new Padding(3, 0, 0, 0);
            lblPriceLabel.Name = "lblPriceLabel";
            lblPriceLabel.RightToLeft = RightToLeft.No;
            lblPriceLabel.Size = new System.Drawing.Size(74, 13);
            lblPriceLabel.TabIndex = 10;
            lblPriceLabel.Text = "Price";
            lblPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // orderPegSelector
            // 
            orderPegSelector.AlignSpinStep = false;
            orderPegSelector.AlwaysValid = false;
            orderPegSelector.BackColorWhenValid = System.Drawing.Color.White;
            orderPegSelector.ClearValueWhenDisabled = true;
            orderPegSelector.DefaultValue = 0.0D;
            orderPegSelector.DisableControl = false;
            orderPegSelector.DisableOverride = false;
            orderPegSelector.DoNotScaleOTC = false;
            orderPegSelector.IfDisabledDisplayDefaultValue = false;
            orderPegSelector.Increment = 1;
            orderPegSelector.LimitHigh = int.MaxValue;
            orderPegSelector.LimitLow = -int.MaxValue;
            orderPegSelector.Location = new System.Drawing.Point(298, 90);
            orderPegSelector.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            orderPegSelector.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
            orderPegSelector.Name = "orderPegSelector";
            orderPegSelector.OrderAttributePrice = 0;
            orderPegSelector.PartnerControl = null;
            orderPegSelector.SelectContentOnFocus = false;
            orderPegSelector.Size = new System.Drawing.Size(83, 20);
            orderPegSelector.TabIndex = 17;
            orderPegSelector.TextAlign = HorizontalAlignment.Right;
            orderPegSelector.TickSizeCheck = false;
            orderPegSelector.ValidOverride = false;
            orderPegSelector.Value = 0D;
            orderPegSelector.ZeroIsError = false;
            // 
            // lblPegged
            // 
            lblPegged.AutoSize = true;
            lblPegged.BackColor = System.Drawing.Color.Transparent;
            lblPegged.Location = new System.Drawing.Point(233, 93);
            lblPegged.Name = "lblPegged";
            lblPegged.Size = new System.Drawing.Size(63, 14);
            lblPegged.TabIndex = 16;
            lblPegged.Text = "Pegged Diff";
            // 
            // pictureUnborrowable
            // 
            pictureUnborrowable.BackColor = System.Drawing.Color.Transparent;
            pictureUnborrowable.BackgroundImageLayout = ImageLayout.Center;
            pictureUnborrowable.Image = Resources.Exclamation12x12;
            pictureUnborrowable.InitialImage = null;
            pictureUnborrowable.Location = new System.Drawing.Point(59, 115);
            pictureUnborrowable.Margin = new Padding(0);
            pictureUnborrowable.Name = "pictureUnborrowable";
            pictureUnborrowable.Size = new System.Drawing.Size(20, 20);
            pictureUnborrowable.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureUnborrowable.TabIndex = 44;
            pictureUnborrowable.TabStop = false;
            pictureUnborrowable.WaitOnLoad = true;
            // 
            // DealTicketBaseDMA
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            Controls.Add(stopLadderButton);
            Controls.Add(orderLimitSelector);
            Controls.Add(checkTargetSize);
            Controls.Add(orderTargetSizeSelector);
            Controls.Add(lblTargetSize);
            Controls.Add(lblPriceLabel);
            Controls.Add(orderStopSelector);
            Controls.Add(lblStopPrice);
            Controls.Add(lblPegged);
            Controls.Add(orderPegSelector);
            Controls.Add(pictureUnborrowable);
            Name = "DealTicketBaseDMA";
            Controls.SetChildIndex(pictureUnborrowable, 0);
            Controls.SetChildIndex(lblDeposit, 0);
            Controls.SetChildIndex(buttonLadder, 0);
            Controls.SetChildIndex(labelAccount, 0);
            Controls.SetChildIndex(labelOrderType, 0);
            Controls.SetChildIndex(labelVolume, 0);
            Controls.SetChildIndex(pictureMatrix, 0);
            Controls.SetChildIndex(orderPegSelector, 0);
            Controls.SetChildIndex(lblPegged, 0);
            Controls.SetChildIndex(quickProfileButton, 0);
            Controls.SetChildIndex(lblStopPrice, 0);
            Controls.SetChildIndex(orderStopSelector, 0);
            Controls.SetChildIndex(lblPriceLabel, 0);
            Controls.SetChildIndex(lblTargetSize, 0);
            Controls.SetChildIndex(orderTargetSizeSelector, 0);
            Controls.SetChildIndex(checkTargetSize, 0);
            Controls.SetChildIndex(orderLimitSelector, 0);
            Controls.SetChildIndex(stopLadderButton, 0);
            Controls.SetChildIndex(orderAccountSelector, 0);
            Controls.SetChildIndex(orderSideSelector, 0);
            Controls.SetChildIndex(orderTypeSelector, 0);
            Controls.SetChildIndex(timeInForceSelector, 0);
            Controls.SetChildIndex(expirySelector, 0);
            Controls.SetChildIndex(orderVolumeSelector, 0);
            Controls.SetChildIndex(matrixSelector, 0);
            ((System.ComponentModel.ISupportInitialize)(orderVolumeSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(orderTargetSizeSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(orderLimitSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(orderStopSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(orderPegSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureUnborrowable)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// Explicit implementations, reachable only through the test access interface.
        /// </summary>
        PriceSelector_WithStop IDealTicketBaseDMATestAccess.OrderStopSelector => orderStopSelector;
        OrderTypeSelector IDealTicketBaseDMATestAccess.OrderTypeSelector => orderTypeSelector;
    }
}
