/*
 * Extends the OTC stops-and-limits panel for bet-input orders. It adds an absolute-levels
 * checkbox, a premium factor selector and a stop-distance rules form that appears while the info
 * button is hovered. When an order is assigned or changes, the panel refreshes the
 * absolute/distance display, the premium factor and the instrument rules. Edits to the stop or
 * limit value revalidate the order and recompute each selector's allowed range, which in absolute
 * mode is bounded by the order's quoted price. Work on controls is marshalled to the UI thread
 * with Invoke or BeginInvoke; premium factor updates requested before the handle exists are queued
 * and replayed in OnHandleCreated.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.OrderManager;
using L2.Business.TradeBook.DataModel;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.EnumTypes;
using L2.GeneralFunctionLibrary.Translator;
#endregion

namespace L2.CommonControls.DealTicket.CommonTickets
{
    public class StopsAndLimitsPanelBetInput : StopsAndLimitsPanelOTC
    {
        /// <summary>
        /// Holds the label's designer fore color so SetAbsStopLimitState can restore it after the
        /// label has been greyed out for trailing stops.
        /// </summary>
        private readonly Color _labelAbsStopLimitColor;

        /// <summary>
        /// Shared singleton. Its AccountIdentifierChanged event is subscribed in OnHandleCreated
        /// and unsubscribed in OnHandleDestroyed, so a panel without a window handle receives no
        /// account events.
        /// </summary>
        private readonly BetInputIdentityCoordinator _identityCoordinator =
            BetInputIdentityCoordinator.Instance;

        /// <summary>
        /// Premium factor updates requested before the handle exists. Guarded by locking the queue
        /// itself, and drained in arrival order in OnHandleCreated.
        /// </summary>
        private readonly System.Collections.Generic.Queue<MethodInvoker> _pendingUIUpdates = new System.Collections.Generic.Queue<MethodInvoker>();
        /// <summary>
        /// Set to 1 by Dispose through Interlocked and 0 until then. UpdateLimitedRiskPremiumFactor
        /// reads it to decide whether a failed cross-thread Invoke should be swallowed.
        /// </summary>
        private int _disposed;

        private bool _trailingStopsVisibility;

        protected CheckBoxAbsLevels cbAbs;
        protected System.Windows.Forms.ToolTip toolTipStopLimits;
        protected System.Windows.Forms.Label lblAbsStopLimit;
        private GraphicsButton gfxBtnDistances;
        protected System.Windows.Forms.Label limitedRiskFactorUnitLabel;
        protected PriceSelector limitedPremiumFactorSelector;

        private System.ComponentModel.IContainer components = null;

        public StopsAndLimitsPanelBetInput()
        {
            InitializeComponent();
            // Read after InitializeComponent, so this is the designer color rather than a later
            // grey.
            _labelAbsStopLimitColor = lblAbsStopLimit.ForeColor;
            // The designer leaves LimitHigh at 0; raising it here with Minimum 0 makes any
            // non-negative factor fall in range.
            limitedPremiumFactorSelector.LimitHigh = double.MaxValue;
            limitedPremiumFactorSelector.Minimum = 0;
            limitedPremiumFactorSelector.TextChanged += LimitedPremiumFactorSelectorOnTextChanged;
            limitedPremiumFactorSelector.ValueChanged += limitedPremiumFactorSelector_ValueChanged;
        }

        /// <summary>
        /// Maps empty selector text to a null premium factor on the order, which is distinct from a
        /// factor of zero. Does nothing when no order is attached.
        /// </summary>
        private void
            LimitedPremiumFactorSelectorOnTextChanged(object sender,
                                                      EventArgs eventArgs)
        {
            if (limitedPremiumFactorSelector.Text == ""
                && L2OrderFix!=null)
            {
                L2OrderFix.LimitedRiskPremiumFactor = null;
            }
        }

        /// <summary>
        /// Copies each new selector value onto the order's premium factor. The copy is skipped
        /// while no order is attached.
        /// </summary>
        private void
            limitedPremiumFactorSelector_ValueChanged(object sender,
                                                      EventArgs e)
        {
            if (L2OrderFix != null)
                L2OrderFix.LimitedRiskPremiumFactor =
                    limitedPremiumFactorSelector.Value;
        }


        private bool TrailingStopsVisibility
        {
            get { return _trailingStopsVisibility; }

            set { _trailingStopsVisibility = value; }
        }

        /// <summary>
        /// The setter moves the premium-factor-changed subscription from the previous bet-input
        /// order to the new one. Only the current order then drives the selector; a null value or a
        /// non-bet-input order leaves no subscription.
        /// </summary>
        public override L2.Business.L2Order_Fix L2OrderFix
        {
            get { return base.L2OrderFix; }

            set
            {
                // The handler is removed before the base setter replaces the order; otherwise the
                // old order would keep calling into this panel.
                if (base.L2OrderFix is L2.Business.L2Order_BetInput l2orderBetInput)
                {
                    l2orderBetInput.LimitedRiskPremiumFactorChanged -=
                        L2OrderBetInputOnLimitedRiskPremiumFactorChanged;
                }

                base.L2OrderFix = value;
                l2orderBetInput = base.L2OrderFix as L2.Business.L2Order_BetInput;

                if (l2orderBetInput != null)
                {
                    l2orderBetInput.LimitedRiskPremiumFactorChanged +=
                        L2OrderBetInputOnLimitedRiskPremiumFactorChanged;
                }
            }
        }

        /// <summary>
        /// A null identifier passes a fresh AccountDetails to AccountFound. A non-null identifier
        /// that is not yet loaded is ignored here.
        /// </summary>
        private void IdentityCoordinatorOnAccountIdentifierChanged(object sender, AccountIdentifierChangedEventArgs e)
        {
            if (e.Identifier is null)
            {
                AccountFound(new AccountDetails());
            }
            
            else if (e.Identifier.IsLoaded)
            {
                AccountFound(e.Identifier.Details);
            }
        }

        /// <summary>
        /// Refreshes display mode first, then the premium factor for the given order, then the
        /// instrument rules and the premium selector's instrument.
        /// </summary>
        protected override void OrderChanged(L2.Business.L2Order order)
        {
            ConfigureStopLimitDisplay();
            UpdateLimitedRiskPremiumFactor(order);
            UpdateInstrumentRules();
        }

        /// <summary>
        /// A side change swaps which side of the price the stop and the limit must lie on, so the
        /// ranges are recomputed.
        /// </summary>
        protected override void OrderSideChanged(object sender, SideChangedEventArgs e)
        {
            SetStopsLimitRanges();
        }

        private void CbAbsCheckedChanged(object sender, EventArgs e)
        {
            ShowAbsoluteStates();
        }

        private void LimitSelectorGotFocus(object sender, EventArgs e)
        {
            CheckLimitStatus();
        }

        /// <summary>
        /// Validates the order first, then recomputes ranges. That recomputation also writes the
        /// limit value back to the order and refreshes the tooltips.
        /// </summary>
        private void LimitSelectorValueChanged(object sender, EventArgs e)
        {
            GlobalValidateOrder();
            SetStopsLimitRanges();
        }

        private void StopSelectorGotFocus(object sender, EventArgs e)
        {
            CheckStopStatus();
        }

        private void StopSelectorValueChanged(object sender, EventArgs e)
        {
            GlobalValidateOrder();
            SetStopsLimitRanges();
        }

        /// <summary>
        /// Trailing stops clear and grey out absolute levels, zero the stop, limit and step, and
        /// make zero an error for stop and step so a value must be entered. Guaranteed stops make a
        /// zero stop an error and enable the premium factor; non-guaranteed stops disable the
        /// premium factor. Any other type only gets the ZeroIsError reset.
        /// </summary>
        protected override void StopTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset first, so only the trailing and guaranteed branches below make a zero stop
            // invalid.
            stopSelector.ZeroIsError = false;

            if (stopType.TrailingStop)
            {
                cbAbs.Checked = false;
                SetAbsStopLimitState(false, Color.Gray);
                limitSelector.Value = 0;
                stopSelector.Value = 0;
                trailingStep.Value = 0;
                stopSelector.ZeroIsError = true;
                trailingStep.ZeroIsError = true;
                limitedPremiumFactorSelector.Enabled = false;
            }
            else if (stopType.Guaranteed)
            {
                stopSelector.ZeroIsError = true;
                SetAbsStopLimitState(true, _labelAbsStopLimitColor);
                limitedPremiumFactorSelector.Enabled = true;
            }
            else if (stopType.NonGuaranteed)
            {
                SetAbsStopLimitState(true, _labelAbsStopLimitColor);
                limitedPremiumFactorSelector.Enabled = false;
            }

            // Revalidates the stop under its new ZeroIsError rule before the base handler runs and
            // the rules form is told the new stop type.
            stopSelector.Validate();
            base.StopTypeSelectedIndexChanged(sender, e);
            _stopDistanceRulesForm.StopTypeChanged(stopType.TrailingStop,
                                                   stopType.Guaranteed);
        }

       

        /// <summary>
        /// Subscribes to account changes, then replays queued premium factor updates now that
        /// Invoke and control updates are possible.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _identityCoordinator.AccountIdentifierChanged += IdentityCoordinatorOnAccountIdentifierChanged;

            // Holding the same lock as the enqueue path makes any update queued concurrently wait
            // until the drain finishes.
            lock (_pendingUIUpdates)
            {
                while (_pendingUIUpdates.Count > 0)
                {
                    MethodInvoker m = _pendingUIUpdates.Dequeue();
                    m.Invoke();
                }
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            _identityCoordinator.AccountIdentifierChanged -= IdentityCoordinatorOnAccountIdentifierChanged;
        }

        /// <summary>
        /// Value and focus handlers are attached at load time rather than in the constructor, so
        /// selector changes made before loading do not revalidate the order.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            limitSelector.ValueChanged += LimitSelectorValueChanged;
            stopSelector.ValueChanged += StopSelectorValueChanged;
            stopSelector.GotFocus += StopSelectorGotFocus;
            limitSelector.GotFocus += LimitSelectorGotFocus;
            // Zero delays make the absolute-level error tooltips appear immediately on focus.
            toolTipStopLimits.AutomaticDelay = 0;
            toolTipStopLimits.InitialDelay = 0;
            stopType.InitialiseItems();
        }

        /// <summary>
        /// After the base setup, absolute levels and the premium factor are cleared and then
        /// refilled from the current order; account and knockout settings are applied last.
        /// </summary>
        protected override void InitialiseControlsWithOrder()
        {
            base.InitialiseControlsWithOrder();
            UncheckUseAbsoluteLevels();
            UncheckControlledRiskSpread();
            UpdateLimitedRiskPremiumFactor(L2OrderFix);
            UpdateInstrumentRules();
            AccountChanged();
            KnockoutSettings();
        }

        /// <summary>
        /// Knockout instruments, in either variant, lock the stop type selector; any other order,
        /// including none, re-enables it.
        /// </summary>
        private void KnockoutSettings()
        {
            if (L2.Business.L2Order_Fix.IsKnockoutInstrument(L2OrderFix)
                || L2.Business.L2Order_Fix.IsKnockoutV2Instrument(L2OrderFix))
                stopType.Enabled = false;

            else
                stopType.Enabled = true;
        }

        /// <summary>
        /// Needs both an order and an instrument; otherwise the rules form and the premium selector
        /// keep their previous instrument.
        /// </summary>
        private void UpdateInstrumentRules()
        {
            if (L2OrderFix != null && L2OrderFix.Instrument != null)
            {
                InstrumentDefinitionClass definition = L2OrderFix.Instrument;
                _stopDistanceRulesForm.UpdateRules(L2OrderFix);
                limitedPremiumFactorSelector.Instrument = definition;
            }
        }

        /// <summary>
        /// Any unit other than the two handled cases yields an empty string, so the caller's label
        /// reads "CRP " followed by a tab.
        /// </summary>
        private static string GetLimitedRiskPremiumFactorUnitName(
            LimitedRiskPremiumFactorUnit unit)
        {
            string unitName = string.Empty;

            switch (unit)
            {
                case LimitedRiskPremiumFactorUnit.PriceUnits:
                    unitName = "pts";
                    break;
                case LimitedRiskPremiumFactorUnit.Percent:
                    unitName = "%";
                    break;
            }

            return unitName;
        }

        /// <summary>
        /// Builds the update as a closure over the given order. It runs directly on the UI thread,
        /// goes through Invoke from other threads, and is queued until OnHandleCreated when no
        /// handle exists yet.
        /// </summary>
        private void UpdateLimitedRiskPremiumFactor(L2.Business.L2Order order)
        {
            MethodInvoker m = () =>
            {
                // Orders that are not bet-input orders leave the selector and label untouched.
                if (!(order is L2.Business.L2Order_BetInput l2Order)) return;

                if (l2Order.Instrument != null
                    && l2Order.Instrument.LRPremiumFactor != null)
                {
                    // The nullable factor is known to be non-null here; the assignment is skipped
                    // when the selector already holds it.
                    if (l2Order.Instrument.LRPremiumFactor !=
                        limitedPremiumFactorSelector.Value)
                    {
                        limitedPremiumFactorSelector.Value =
                            l2Order.Instrument.LRPremiumFactor.Value;
                    }

                    limitedRiskFactorUnitLabel.Text = string.Format("CRP {0}\t",
                        GetLimitedRiskPremiumFactorUnitName(
                            l2Order.Instrument.LRPremiumFactorUnit));
                }
                else
                {
                    // Emptying the text raises the text-changed handler, which sets the order's
                    // premium factor to null when an order is attached.
                    limitedPremiumFactorSelector.Text = string.Empty;
                    limitedRiskFactorUnitLabel.Text = "CRP\t";
                }
            };

            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    try
                    {
                        Invoke(m);
                    }

                    catch (System.InvalidOperationException)
                    {
                        // CompareExchange with 1 as both value and comparand changes nothing and
                        // atomically returns the current flag. If the panel was disposed, the
                        // InvalidOperationException is dropped; otherwise it is rethrown.
                        if (Interlocked.CompareExchange(ref _disposed, 1, 1) == 1)
                        {
                            return; // Disposed
                        }
                        throw;
                    }
                }
                else
                {
                    m.Invoke();
                }
            }
            else
            {
                // Uses the same lock as the drain in OnHandleCreated.
                lock (_pendingUIUpdates)
                {
                    _pendingUIUpdates.Enqueue(m);
                }
            }
        }

        private void
            L2OrderBetInputOnLimitedRiskPremiumFactorChanged(
                object sender,
                EventArgs e)
        {
            UpdateLimitedRiskPremiumFactor(L2OrderFix);
        }

        /// <summary>
        /// Shows a buy- or sell-specific error tooltip only when the order uses absolute levels and
        /// the limit is invalid. In every other case RemoveAll clears the tooltips on every
        /// control, the stop selector included.
        /// </summary>
        private void CheckLimitStatus()
        {
            if (L2OrderFix is L2.Business.L2Order_OTC l2OrderOTC && l2OrderOTC.AbsoluteStopLimit && !limitSelector.IsValid)
            {
                if (L2OrderFix.Side.Direction == TradeDirection.Buy)
                {
                    toolTipStopLimits.SetToolTip(limitSelector,
                                                 Translator.Instance.GetWord(
                                                     "AbsLevelsLimitErrorBuy"));
                }

                else
                {
                    toolTipStopLimits.SetToolTip(limitSelector,
                                                 Translator.Instance.GetWord(
                                                     "AbsLevelsLimitErrorSell"));
                }
            }

            else
            {
                toolTipStopLimits.RemoveAll();
            }
        }

        /// <summary>
        /// Mirror of CheckLimitStatus for the stop selector, with the stop error texts; its
        /// RemoveAll also clears any limit tooltip.
        /// </summary>
        private void CheckStopStatus()
        {
            if (L2OrderFix is L2.Business.L2Order_OTC l2OrderOTC && l2OrderOTC.AbsoluteStopLimit && !stopSelector.IsValid)
            {
                if (L2OrderFix.Side.Direction == TradeDirection.Buy)
                {
                    toolTipStopLimits.SetToolTip(stopSelector,
                                                 Translator.Instance.GetWord(
                                                     "AbsLevelsStopErrorBuy"));
                }

                else
                {
                    toolTipStopLimits.SetToolTip(stopSelector,
                                                 Translator.Instance.GetWord(
                                                     "AbsLevelsStopErrorSell"));
                }
            }

            else
            {
                toolTipStopLimits.RemoveAll();
            }
        }

        /// <summary>
        /// Returns without doing anything until the handle exists, because BeginInvoke needs one;
        /// the work then runs later on the UI thread without blocking the caller.
        /// </summary>
        public void ConfigureStopLimitDisplay()
        {
            if (!IsHandleCreated) return;

            this.BeginInvoke(new MethodInvoker(() =>
             {
                 if (L2OrderFix != null)
                 {
                     // Only at-quote orders offer absolute levels. Other order types are forced
                     // back to distances before the checkbox is hidden, and unchecking raises
                     // CbAbsCheckedChanged as well.
                     if (L2OrderFix.Type is OrderType_AtQuote)
                     {
                         cbAbs.Visible = true;
                         lblAbsStopLimit.Visible = true;
                     }

                     else
                     {
                         UncheckUseAbsoluteLevels();
                         cbAbs.Visible = false;
                         lblAbsStopLimit.Visible = false;
                     }

                     ShowAbsoluteStates();
                 }
             }));
        }

        /// <summary>
        /// Does nothing while the panel is disabled. Checked switches both selectors to absolute
        /// levels and writes their values to the order's absolute fields; unchecked switches to
        /// distance thresholds and writes the distance fields. Ranges are recomputed afterwards in
        /// both cases.
        /// </summary>
        private void ShowAbsoluteStates()
        {
            if (!Enabled) return;

            Invoke(new MethodInvoker(() =>
            {
                if (L2OrderFix is L2.Business.L2Order_OTC l2OrderOTC)
                {
                    if (cbAbs.Checked)
                    {
                        LimitDisplayLabel(Translator.Instance.GetWord("Limitlevel"));
                        StopDisplayLabel(Translator.Instance.GetWord("Stoplevel"));
                        l2OrderOTC.AbsoluteStopLimit = true;
                        stopSelector.DistanceMode = false;
                        stopSelector.ThresholdsType = PriceThresholds.Absolute;
                        limitSelector.DistanceMode = false;
                        limitSelector.ThresholdsType = PriceThresholds.AbsoluteTight;
                        // Message details are refreshed for the new threshold types before the
                        // values are copied to the order.
                        limitSelector.GetMessageDetails(limitSelector.Value, limitSelector.ThresholdsType);
                        stopSelector.GetMessageDetails(stopSelector.Value, stopSelector.ThresholdsType);
                        l2OrderOTC.AbsLimitDistance = limitSelector.Value;
                        l2OrderOTC.AbsStopDistance = stopSelector.Value;
                    }
                    else
                    {
                        LimitDisplayLabel(Translator.Instance.GetWord("LimitDistanceAbbreviated"));
                        StopDisplayLabel(Translator.Instance.GetWord("StopDistanceAbbreviated"));
                        l2OrderOTC.AbsoluteStopLimit = false;
                        stopSelector.DistanceMode = true;
                        stopSelector.ThresholdsType = PriceThresholds.SmartDistance;
                        limitSelector.DistanceMode = true;
                        limitSelector.ThresholdsType = PriceThresholds.Distance;
                        limitSelector.GetMessageDetails(limitSelector.Value, limitSelector.ThresholdsType);
                        stopSelector.GetMessageDetails(stopSelector.Value, stopSelector.ThresholdsType);
                        l2OrderOTC.LimitDistance = limitSelector.Value;
                        l2OrderOTC.StopDistance = stopSelector.Value;
                    }
                }
                SetStopsLimitRanges();
            }));
        }

        /// <summary>
        /// Off the UI thread it re-invokes itself synchronously. In absolute mode with an at-quote
        /// order, the scaled quote price splits the ranges; in distance mode both selectors get 0
        /// to int.MaxValue and their values are copied to the distance fields. Absolute mode with
        /// any other order type changes no ranges.
        /// </summary>
        private void SetStopsLimitRanges()
        {
            if (!Enabled) return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(SetStopsLimitRanges));
            }

            else
            {
                if (L2OrderFix is L2.Business.L2Order_OTC l2OrderOTC)
                {
                    if (cbAbs.Checked)
                    {
                        if (L2OrderFix.Type is OrderType_AtQuote type)
                        {
                            double l2OrderPrice = type.OptionalPrice;

                            // With no quoted price yet, it returns before any range is set, and
                            // the tooltip checks at the end are also skipped.
                            if (double.IsNaN(l2OrderPrice))
                            {
                                return;
                            }

                            l2OrderPrice = L2.Business.L2Order_OTC.ScaleOTCPrice(
                                L2OrderFix.Instrument as L2.Business.InstrumentDefinitionOTC, L2OrderFix as L2.Business.L2Order_OTC, l2OrderPrice);

                            // Example: a buy at scaled price 100 allows a stop from 0 to 100 and a
                            // limit from 100 to 2147483647; a sell reverses them. Any other
                            // direction opens both ranges and writes nothing to the order.
                            switch (L2OrderFix.Side.Direction)
                            {
                                case TradeDirection.Buy:
                                    stopSelector.LimitLow = 0;
                                    stopSelector.LimitHigh = l2OrderPrice;
                                    limitSelector.LimitLow = l2OrderPrice;
                                    limitSelector.LimitHigh = int.MaxValue;
                                    l2OrderOTC.AbsLimitDistance = limitSelector.Value;
                                    l2OrderOTC.AbsStopDistance = stopSelector.Value;
                                    break;
                                case TradeDirection.Sell:
                                    stopSelector.LimitLow = l2OrderPrice;
                                    stopSelector.LimitHigh = int.MaxValue;
                                    limitSelector.LimitLow = 0;
                                    limitSelector.LimitHigh = l2OrderPrice;
                                    l2OrderOTC.AbsLimitDistance = limitSelector.Value;
                                    l2OrderOTC.AbsStopDistance = stopSelector.Value;
                                    break;
                                default:
                                    stopSelector.LimitLow = 0;
                                    stopSelector.LimitHigh = int.MaxValue;
                                    limitSelector.LimitLow = 0;
                                    limitSelector.LimitHigh = int.MaxValue;
                                    break;
                            }
                            LimitDisplayValue = limitSelector.Value;
                            StopDisplayValue = stopSelector.Value;
                        }
                    }
                    else
                    {
                        stopSelector.LimitLow = 0;
                        stopSelector.LimitHigh = int.MaxValue;
                        limitSelector.LimitLow = 0;
                        limitSelector.LimitHigh = int.MaxValue;
                        l2OrderOTC.LimitDistance = limitSelector.Value;
                        l2OrderOTC.StopDistance = stopSelector.Value;
                    }
                }

                // Tooltips are rechecked after the ranges change, since validity depends on them.
                CheckStopStatus();
                CheckLimitStatus();
            }
        }

        /// <summary>
        /// A price move shifts the absolute bounds, so ranges are recomputed before the rules are
        /// refreshed.
        /// </summary>
        public void CurrentPriceChanged()
        {
            SetStopsLimitRanges();
            UpdateInstrumentRules();
        }

        public void InstrumentRulesChanged()
        {
            UpdateInstrumentRules();
        }

        private void SetAbsStopLimitState(bool enabled, Color foreColor)
        {
            cbAbs.Enabled = enabled;
            lblAbsStopLimit.ForeColor = foreColor;
        }

        /// <summary>
        /// Returns while disabled. Off the UI thread it re-invokes itself with the same account. A
        /// null account is ignored; an empty account reinitialises the stop type from the order,
        /// and any other account reloads the stop type items.
        /// </summary>
        private void AccountFound(IAccountDetails account)
        {
            if (!Enabled) return;

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker( () =>{AccountFound(account);}));
            }
            else
            {
                if (account == null) return;

                if (account.IsEmptyAccount)
                {
                    stopType.InitialiseControlsWithOrder();
                }
                else
                {
                    stopType.InitialiseItems();
                }
            }
        }

        /// <summary>
        /// Nothing is shown when the order's profile is a ProfileDefinition, when the form is
        /// already visible, or when the sender is not a Control. The form is centred horizontally
        /// on the parent form and placed 10 pixels above the sender. Example: a parent 600 wide and
        /// a form 200 wide give a client x of 200; a sender top of 11 and a form height of 150 give
        /// y = 11 - 150 - 10 = -149 in the sender's parent coordinates.
        /// </summary>
        public void ShowStopDistancesForm(object sender)
        {
            if (L2OrderFix?.AccountProfile is ProfileDefinition)
            {
            }

            else if (!_stopDistanceRulesForm.Visible)
            {
                if (sender is Control)
                {
                    Point controlPoint = ((Control)sender).Parent.PointToScreen(
                        new Point(((Control)sender).Left,
                                  ((Control)sender).Top -
                                  _stopDistanceRulesForm.Height - 10));
                    Point controlPointForParentForm = ParentForm.PointToScreen(
                        new Point((ParentForm.Width
                                   - _stopDistanceRulesForm.Width) / 2,
                                  ParentForm.Top));
                    _stopDistanceRulesForm.Location =
                        new Point(controlPointForParentForm.X, controlPoint.Y);
                    _stopDistanceRulesForm.Show(this);
                }
            }
        }

        public void HideStopDistancesForm()
        {
            if (_stopDistanceRulesForm.Visible)
            {
                _stopDistanceRulesForm.Hide();
            }
        }

        /// <summary>
        /// Hovering the info button shows the rules form, and leaving it hides it.
        /// </summary>
        private void GfxBtnDistancesMouseHover(object sender, EventArgs e)
        {
            ShowStopDistancesForm(gfxBtnDistances);
        }

        private void GfxBtnDistancesMouseLeave(object sender, EventArgs e)
        {
            HideStopDistancesForm();
        }

        /// <summary>
        /// Clearing the text raises the text-changed handler, which nulls the order's factor when
        /// an order is attached; the label loses its unit.
        /// </summary>
        public void UncheckControlledRiskSpread()
        {
            limitedPremiumFactorSelector.Text = string.Empty;
            limitedRiskFactorUnitLabel.Text = "CRP\t";
        }

        public void EnableLimitedRiskFactorSelector()
        {
            limitedPremiumFactorSelector.Enabled = true;
        }

        public void DisableLimitedRiskFactorSelector()
        {
            limitedPremiumFactorSelector.Enabled = false;
        }

        /// <summary>
        /// Reads the selector's current value, not the factor stored on the order.
        /// </summary>
        public double LimitedRiskFactor
        {
            get { return limitedPremiumFactorSelector.Value; }
        }

        private void SetLimitedRiskFactorUnit(string unit)
        {
            limitedRiskFactorUnitLabel.Text = "CRP " + unit;
        }

        protected void UncheckUseAbsoluteLevels()
        {
            cbAbs.Checked = false;
        }

        /// <summary>
        /// Local state is cleared before the base reset runs.
        /// </summary>
        public override void ResetTicket()
        {
            UncheckUseAbsoluteLevels();
            UncheckControlledRiskSpread();
            base.ResetTicket();
        }

        /// <summary>
        /// Assigning null through the property also removes the premium-factor subscription from
        /// the old order; both selectors are detached from it as well.
        /// </summary>
        internal void RemoveOrder()
        {
            L2OrderFix = null;
            stopSelector.L2OrderFix = null;
            limitSelector.L2OrderFix = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is set before components and the base are torn down, so an Invoke that
            // fails during or after teardown is treated as disposed.
            Interlocked.Exchange(ref _disposed, 1);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            NoRangeError noRangeError1 = new NoRangeError();
            this.cbAbs = new L2.CommonControls.DealTicket.CommonTickets.CheckBoxAbsLevels();
            this.toolTipStopLimits = new System.Windows.Forms.ToolTip(this.components);
            this.lblAbsStopLimit = new System.Windows.Forms.Label();
            this.gfxBtnDistances = new GraphicsButton();
            this.limitedRiskFactorUnitLabel = new System.Windows.Forms.Label();
            this.limitedPremiumFactorSelector = new PriceSelector(false);
            ((System.ComponentModel.ISupportInitialize)(this.stopSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trailingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitedPremiumFactorSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // stopSelector
            // 
            this.stopSelector.BackColor = System.Drawing.Color.White;
            this.stopSelector.ThresholdsType = L2.Business.TradeBook.DataModel.PriceThresholds.SmartDistance;
            // 
            // limitSelector
            // 
            this.limitSelector.BackColor = System.Drawing.Color.White;
            // 
            // trailingStep
            // 
            this.trailingStep.AlwaysValid = false;
            this.trailingStep.BackColor = System.Drawing.Color.White;
            this.trailingStep.ValidOverride = false;
            // 
            // cbAbs
            // 
            this.cbAbs.AutoSize = true;
            this.cbAbs.BackColor = System.Drawing.Color.Transparent;
            this.cbAbs.FlatAppearance.BorderSize = 0;
            this.cbAbs.Location = new System.Drawing.Point(72, 68);
            this.cbAbs.Name = "cbAbs";
            this.cbAbs.Size = new System.Drawing.Size(15, 14);
            this.cbAbs.TabIndex = 12;
            this.cbAbs.UseVisualStyleBackColor = false;
            this.cbAbs.Visible = false;
            this.cbAbs.CheckedChanged += new System.EventHandler(this.CbAbsCheckedChanged);
            // 
            // lblAbsStopLimit
            // 
            this.lblAbsStopLimit.AutoSize = true;
            this.lblAbsStopLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblAbsStopLimit.Location = new System.Drawing.Point(93, 68);
            this.lblAbsStopLimit.Name = "lblAbsStopLimit";
            this.lblAbsStopLimit.Size = new System.Drawing.Size(106, 14);
            this.lblAbsStopLimit.TabIndex = 13;
            this.lblAbsStopLimit.Text = "Use Absolute Levels";
            this.lblAbsStopLimit.Visible = false;
            // 
            // gfxBtnDistances
            // 
            this.gfxBtnDistances.AllowKeyboard = true;
            this.gfxBtnDistances.BackColor = System.Drawing.Color.Transparent;
            this.gfxBtnDistances.Depressed = global::L2.CommonControls.Properties.Resources.Info_Button_lit;
            this.gfxBtnDistances.DialogResult = System.Windows.Forms.DialogResult.None;
            this.gfxBtnDistances.Disabled = null;
            this.gfxBtnDistances.DrawDropDownArrow = false;
            this.gfxBtnDistances.DrawFocusRectangle = false;
            this.gfxBtnDistances.Highlit = global::L2.CommonControls.Properties.Resources.Info_Button_lit;
            this.gfxBtnDistances.Icon = null;
            this.gfxBtnDistances.LabelColor = System.Drawing.Color.Black;
            this.gfxBtnDistances.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gfxBtnDistances.LabelText = "";
            this.gfxBtnDistances.Location = new System.Drawing.Point(212, 11);
            this.gfxBtnDistances.Name = "gfxBtnDistances";
            this.gfxBtnDistances.Normal = global::L2.CommonControls.Properties.Resources.Info_Button;
            this.gfxBtnDistances.Size = new System.Drawing.Size(17, 18);
            this.gfxBtnDistances.TabIndex = 14;
            this.gfxBtnDistances.MouseLeave += new System.EventHandler(this.GfxBtnDistancesMouseLeave);
            this.gfxBtnDistances.MouseHover += new System.EventHandler(this.GfxBtnDistancesMouseHover);
            // 
            // limitedRiskFactorUnitLabel
            // 
            this.limitedRiskFactorUnitLabel.AutoSize = true;
            this.limitedRiskFactorUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.limitedRiskFactorUnitLabel.Location = new System.Drawing.Point(254, 63);
            this.limitedRiskFactorUnitLabel.Name = "limitedRiskFactorUnitLabel";
            this.limitedRiskFactorUnitLabel.Size = new System.Drawing.Size(27, 14);
            this.limitedRiskFactorUnitLabel.TabIndex = 16;
            this.limitedRiskFactorUnitLabel.Text = "CRP";
            // 
            // limitedPremiumFactorSelector
            // 
            this.limitedPremiumFactorSelector.AlignSpinStep = false;
            this.limitedPremiumFactorSelector.AllowBackgroundSetting = false;
            this.limitedPremiumFactorSelector.AlwaysValid = false;
            this.limitedPremiumFactorSelector.BackColor = System.Drawing.Color.White;
            this.limitedPremiumFactorSelector.BackColorWhenValid = System.Drawing.Color.White;
            this.limitedPremiumFactorSelector.DefaultValue = 0D;
            this.limitedPremiumFactorSelector.DoNotScaleOTC = false;
            this.limitedPremiumFactorSelector.EmptyIsError = false;
            this.limitedPremiumFactorSelector.Enabled = false;
            this.limitedPremiumFactorSelector.IfDisabledDisplayDefaultValue = false;
            this.limitedPremiumFactorSelector.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.limitedPremiumFactorSelector.IsLimitHighInvalid = false;
            this.limitedPremiumFactorSelector.LimitHigh = 0;
            this.limitedPremiumFactorSelector.LimitLow = 0;
            this.limitedPremiumFactorSelector.Location = new System.Drawing.Point(297, 61);
            this.limitedPremiumFactorSelector.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.limitedPremiumFactorSelector.Name = "limitedPremiumFactorSelector";
            this.limitedPremiumFactorSelector.QuantumSize = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.limitedPremiumFactorSelector.RangeError = noRangeError1;
            this.limitedPremiumFactorSelector.SelectContentOnFocus = false;
            this.limitedPremiumFactorSelector.Size = new System.Drawing.Size(95, 20);
            this.limitedPremiumFactorSelector.TabIndex = 17;
            this.limitedPremiumFactorSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.limitedPremiumFactorSelector.TickSizeCheck = false;
            this.limitedPremiumFactorSelector.ValidOverride = false;
            this.limitedPremiumFactorSelector.Value = 0D;
            this.limitedPremiumFactorSelector.ZeroIsError = false;
            // 
            // StopsAndLimitsPanelBetInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.limitedPremiumFactorSelector);
            this.Controls.Add(this.limitedRiskFactorUnitLabel);
            this.Controls.Add(this.gfxBtnDistances);
            this.Controls.Add(this.lblAbsStopLimit);
            this.Controls.Add(this.cbAbs);
            this.Name = "StopsAndLimitsPanelBetInput";
            this.Size = new System.Drawing.Size(403, 96);
            this.Controls.SetChildIndex(this.trailingStep, 0);
            this.Controls.SetChildIndex(this.stopSelector, 0);
            this.Controls.SetChildIndex(this.limitSelector, 0);
            this.Controls.SetChildIndex(this.labelStopType, 0);
            this.Controls.SetChildIndex(this.stopType, 0);
            this.Controls.SetChildIndex(this._messagePanel, 0);
            this.Controls.SetChildIndex(this.cbAbs, 0);
            this.Controls.SetChildIndex(this.lblAbsStopLimit, 0);
            this.Controls.SetChildIndex(this.gfxBtnDistances, 0);
            this.Controls.SetChildIndex(this.limitedRiskFactorUnitLabel, 0);
            this.Controls.SetChildIndex(this.limitedPremiumFactorSelector, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stopSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trailingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitedPremiumFactorSelector)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
