/*
 * Builds the shares order ticket on top of the equities ticket and keeps the order object
 * (L2OrderFix) and the deposit/charges control (DepControl) in step with the user's choices.
 * Changes to limit price, size, order type, side and account all make DepControl recalculate
 * charges. The queue checkbox is shown only for limit orders with a Day or DayPlus time in force.
 * When the global consideration flag is on and the order type is limit or stop, the size field is
 * disabled. In that case the presenter is asked to estimate a size from the amount typed, and its
 * answers come back through the UpdateSizeForConsiderationOrder and
 * UpdateChargesForConsiderationOrder methods, queued onto the UI thread. The clearing account
 * combo and the Bed & ISA checkbox write their values into L2OrderFix, and a presenter set through
 * SetPresenter drives the combo via the IView methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Deposit;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.DealTicket.ConsiderationOrders;
using L2.CommonControls.DealTicket.QueueIfClosed;
using L2.CommonControls.DealTicket.SharesCharges;
using OrderManager = L2.Business.OrderManager;

namespace L2.CommonControls.Equities.Controls
{
    /// <summary>
    /// Implements IView, so the presenter given to SetPresenter can show, fill, enable and read the
    /// clearing account combo and push consideration estimates back into this ticket.
    /// </summary>
    public class DealTicketShares : DealTicketEquities, IView
    {
        /// <summary>
        /// Text that InitialiseChargesLabel puts on the deposit label each time DoTranslations
        /// runs.
        /// </summary>
        private const string CHARGES_TEXT = "Charges";

        /// <summary>
        /// Backing field for GlobalConsiderationOrders; only the property setter also reruns
        /// SetConsiderationVisibility.
        /// </summary>
        private bool _globalConsiderationOrders;

        /// <summary>
        /// Warning tooltip shown next to the order type selector when the pointer is over the
        /// disabled size field in consideration mode.
        /// </summary>
        private readonly ToolTip _disabledControlWarningToolTip;
        /// <summary>
        /// Set once the size-disabled warning has been shown; DealTicketEquitiesMouseMove clears it
        /// on a later move so the warning can be shown again.
        /// </summary>
        private bool _shown;
        private QueueIfClosedPopup _queueIfClosedPopup;
        /// <summary>
        /// Last time-in-force item handled, so a repeated SelectedValueChanged with the same item
        /// does not rerun InitialiseCheckBoxQueue and untick the queue box.
        /// </summary>
        private DisplayItem<string, string> _tifSelectedValue;

        /// <summary>
        /// Null until SetPresenter is called; UpdatePriceVolume uses ?. so no estimate is requested
        /// before then.
        /// </summary>
        private IPresenter _presenter;

        /// <summary>
        /// Amount-entry control that replaces the size field for limit and stop orders when
        /// consideration orders are on; SetConsiderationVisibility decides when it is visible.
        /// </summary>
        protected L2.CommonControls.DealTicket.ConsiderationOrderControl considerationCtl;
        protected CheckBox checkBoxBedAndIsa;
        protected CheckBox checkBoxQueue;
        protected PictureBox pictureBoxQueue;
        protected Label labelClearingAccounts;
        /// <summary>
        /// In the combo, index 0 stands for no specific clearing account: selecting it sets the
        /// order's ClearingAccount to null.
        /// </summary>
        protected ClearingAccountSelector comboClearingAccounts;

        /// <summary>
        /// Raised near the end of InitialiseControlStates, after the account selector and Bed &amp;
        /// ISA box have been set up for the new order.
        /// </summary>
        public event MethodInvoker InstrumentUpdated;

        /// <summary>
        ///    Creates the shares deal ticket
        /// </summary>
        /// <param name="hostControl"></param>
        public DealTicketShares(DealTicketHostControl hostControl) : base(hostControl)
        {
            // Must run first, because it creates the checkbox, picture box and combo that the
            // handlers below are attached to.
            InitializeComponent();

            // Charges are recalculated whenever the limit price or the order type changes, and when
            // the user leaves the size.
            orderLimitSelector.ValueChanged += InitialiseCharges;
            orderVolumeSelector.LostFocus += InitialiseCharges;
            orderVolumeSelector.MouseLeave += InitialiseCharges;
            orderTypeSelector.SelectedIndexChanged += InitialiseCharges;
            // Both time in force and order type decide whether the queue checkbox applies, so a
            // change to either one re-evaluates it.
            orderTypeSelector.SelectedValueChanged += OrderTypeSelectorOnSelectedValueChanged;
            timeInForceSelector.SelectedValueChanged += TimeInForceSelectorOnSelectedValueChanged;

            // Fills the account selector with physical accounts; InitialiseAccountSelector repeats
            // this and also picks a default account.
            orderAccountSelector.InitialisePhysical();

            // The new handler is not stored in a field of this class.
            new OrderSizeAndChargesHandler(this);

            _disabledControlWarningToolTip = new ToolTip();

            checkBoxQueue.CheckedChanged += checkBoxQueue_CheckedChanged;

            pictureBoxQueue.Image = CommonControls.Properties.Resources.infoicon;
            _queueIfClosedPopup = new QueueIfClosedPopup();
            pictureBoxQueue.MouseLeave += PictureBoxQueueOnMouseLeave;
            pictureBoxQueue.MouseEnter += PictureBoxQueueOnMouseEnter;

            // Share tickets set the deposit control's UsingFlexibleMarginService flag to false.
            DepControl.UsingFlexibleMarginService = false;

            comboClearingAccounts.SelectedIndexChanged += ComboClearingAccounts_SelectedIndexChanged;
            // The clearing combo starts disabled and hidden; the presenter reveals it with
            // ShowAccountClearingCombo and EnableClearingAccounts.
            comboClearingAccounts.Enabled = false;
            HideAccountClearingCombo();
        }

        /// <summary>
        /// Updates the clearing account selected for the order
        /// </summary>
        private void ComboClearingAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedClearingAccount = null;

            // Index 0 leaves selectedClearingAccount null, so picking the first entry clears any
            // clearing account already on the order.
            if (comboClearingAccounts.SelectedIndex != 0)
            {
                selectedClearingAccount = comboClearingAccounts.GetSelectedClearingAccount();
            }

            // With no order yet, the selection is not stored anywhere; it is read again later only
            // through GetAccountClearingValue.
            if (L2OrderFix != null)
            {
                L2OrderFix.ClearingAccount = selectedClearingAccount;
            }
        }

        private void PictureBoxQueueOnMouseLeave(object sender, EventArgs eventArgs)
        {
            pictureBoxQueue.Image = CommonControls.Properties.Resources.infoicon;
            _queueIfClosedPopup.Hide();
        }

        private void PictureBoxQueueOnMouseEnter(object sender, EventArgs eventArgs)
        {
            pictureBoxQueue.Image = CommonControls.Properties.Resources.infoicon;
            // Converts the checkbox's top-left corner to screen coordinates and places the popup
            // there, so it opens over the Queue checkbox.
            Point screenLocation = checkBoxQueue.PointToScreen(Point.Empty);
            _queueIfClosedPopup.Location = new Point(screenLocation.X, screenLocation.Y);
            _queueIfClosedPopup.Show();
        }

        /// <summary>
        /// Clear up resources associated with the shares deal ticket
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers attached in the constructor are removed only on an explicit dispose, before
            // the base class tears down the shared selectors.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                orderVolumeSelector.LostFocus -= InitialiseCharges;
                orderVolumeSelector.MouseLeave -= InitialiseCharges;
                orderLimitSelector.LostFocus -= InitialiseCharges;
                orderLimitSelector.MouseLeave -= InitialiseCharges;
                orderTypeSelector.SelectedIndexChanged -= InitialiseCharges;
                orderTypeSelector.SelectedValueChanged -= OrderTypeSelectorOnSelectedValueChanged;
                timeInForceSelector.SelectedValueChanged -= TimeInForceSelectorOnSelectedValueChanged;

                checkBoxQueue.CheckedChanged -= checkBoxQueue_CheckedChanged;
                pictureBoxQueue.MouseLeave -= PictureBoxQueueOnMouseLeave;
                pictureBoxQueue.MouseEnter -= PictureBoxQueueOnMouseEnter;

                comboClearingAccounts.SelectedIndexChanged -= ComboClearingAccounts_SelectedIndexChanged;
                comboClearingAccounts.Dispose();
            }

            base.Dispose(disposing);
        }

        private void TimeInForceSelectorOnSelectedValueChanged(object sender, EventArgs eventArgs)
        {
            // Values that are not a DisplayItem<string, string> are ignored and leave
            // _tifSelectedValue unchanged.
            if (timeInForceSelector.SelectedValue is DisplayItem<string, string> selectedDisplayItem)
            {
                // On the first real selection _tifSelectedValue is null, so the item counts as
                // changed and the queue box is evaluated.
                if (!Equals(selectedDisplayItem, _tifSelectedValue))
                {
                    _tifSelectedValue = selectedDisplayItem;
                    InitialiseCheckBoxQueue();
                }
            }
        }

        private void OrderTypeSelectorOnSelectedValueChanged(object sender, EventArgs eventArgs)
        {
            InitialiseCheckBoxQueue();
        }

        private void InitialiseCheckBoxQueue()
        {
            // Stays false unless all three checks pass. For example, Day with Limit shows the box,
            // Day with Market hides it, and any other time in force with Limit hides it.
            bool queueApplicable = false;
            if (timeInForceSelector.SelectedValue is DisplayItem<string, string> selectedTifDisplayItem)
            {
                if (selectedTifDisplayItem.Data == OrderManager.TimeInForceTypeDay.TifId || selectedTifDisplayItem.Data == OrderManager.TimeInForceTypeDayPlus.TifId)
                {
                    if (orderTypeSelector.SelectedValue is DisplayItem<string, string> selectedDisplayItem)
                    {
                        queueApplicable = selectedDisplayItem.Data == OrderManager.OrderType_Limit.Type;
                    }
                }
            }

            pictureBoxQueue.Visible = queueApplicable;
            checkBoxQueue.Visible = queueApplicable;

            // Every re-evaluation unticks the box, so any change of time in force or order type
            // drops an earlier queue choice. If the box was ticked, CheckedChanged then writes
            // false to the order.
            checkBoxQueue.Checked = false;
        }

        /// <summary>
        /// Event handler that sets the order's queue if closed flag when the queue if closed checkbox is clicked
        /// </summary>
        private void checkBoxQueue_CheckedChanged(object sender, EventArgs e)
        {
            if (L2OrderFix != null)
            {
                // Copies the tick straight onto the order, so the order's QueueIfClosed always
                // matches the box while an order exists.
                L2OrderFix.QueueIfClosed = checkBoxQueue.Checked;
            }
        }

        private void ConsiderationOrderControlConsiderationChanged()
        {
            // Passes null event args because InitialiseCharges does not read them.
            ConsiderationOrderControlValueChanged(this, null);
        }

        private void ConsiderationOrderControlValueChanged(object sender, EventArgs e)
        {
            // Changes to the amount affect charges only while the consideration control is shown.
            if (considerationCtl.Visible)
            {
                InitialiseCharges(sender, e);
            }
        }

        /// <summary>
        ///    Initialises all information in the deposit panel/calls charges
        /// </summary>
        private void InitialiseCharges(object sender, EventArgs e)
        {
            // DepControl is checked for null before use in this method, SideChanged,
            // AccountChanged and OrderFixAccountProfileChanged.
            if (DepControl != null)
            {
                DepControl.InitialiseCharges();
            }

        }

        public void HandleOrderQtyChanged()
        {
            // Public way to run the same charge recalculation that leaving the size field
            // triggers.
            InitialiseCharges(this, new EventArgs());
        }

        private void UpdateConsiderationValue(MethodInvoker method)
        {
            // Presenter results that arrive while consideration mode is off are dropped.
            // BeginInvoke runs the update later on the control's UI thread.
            if (considerationCtl.Visible)
            {
                BeginInvoke(method);
            }
        }

        /// <summary>
        /// Asks the presenter to estimate a size for the entered amount; the answer comes back
        /// through UpdateSizeForConsiderationOrder and the UpdateChargesForConsiderationOrder
        /// overloads. Several checks must pass first: the amount parses, it is positive, and
        /// CurrentPrice is positive. For example, "1500.5" passes, while "0", "-3" and "abc" send
        /// no request.
        /// </summary>
        private void UpdatePriceVolume()
        {
            try
            {
                double consideration;

                if (considerationCtl.Consideration != null)
                {
                    // Text that does not parse, and zero or negative amounts, request no estimate.
                    // The text is invariant, and so is its parsing.
                    if (double.TryParse(considerationCtl.Consideration, NumberStyles.Float, CultureInfo.InvariantCulture, out consideration) && consideration > 0)
                    {
                        InstrumentDefinitionService.Instance.GetInstrument(_instrument.SOR_Value, out InstrumentDefinitionClass referenceCountryInstrument);
                        // The estimate is requested for the symbol of the looked-up instrument's
                        // AltInstrument, not for the ticket's own instrument.
                        InstrumentDefinitionClass instrument = referenceCountryInstrument.AltInstrument;

                        if (CurrentPrice > 0)
                        {
                            if (orderVolumeSelector != null)
                            {
                                // The side is sent upper-cased and the price is formatted with the
                                // invariant culture. The instrument currency is passed in both
                                // currency arguments.
                                _presenter?.GetConsiderationOrderEstimateSize(L2OrderFix.AccountProfile.Account,
                                                                              instrument.Symbol,
                                                                              L2OrderFix.Side.Direction.ToString().ToUpper(),
                                                                              considerationCtl.Consideration,
                                                                              Instrument.Currency,
                                                                              Instrument.Currency,
                                                                              Price.ToString(CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
            }
            catch (ArithmeticException e)
            {
                // Any failure is only logged at DEBUG level; no estimate is requested, so the size
                // field keeps its previous value.
                Logger.Log(LogLevel.DEBUG, "Arithmetic error in setting size or price for a change in consideration: " + e);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.DEBUG, "Arithmetic error in setting size or price for a change in consideration: " + e);
            }
        }

        protected override void InitialiseControlStates()
        {
            // With no order there is nothing to set up, and the base initialisation is skipped
            // too.
            if (L2OrderFix == null)
            {
                return;
            }

            base.InitialiseControlStates();

            // Bed & ISA ticks are written to the order from here on.
            checkBoxBedAndIsa.CheckedChanged += CheckBoxBedAndIsaOnCheckedChanged;

            InitialiseAccountSelector();

            InitialiseBedAndIsa();

            DisableTargetSizeSelector();

            InstrumentUpdated?.Invoke();

            // Rerun after InstrumentUpdated subscribers have had their turn, so consideration mode
            // reflects the current order type.
            SetConsiderationVisibility();

            // Charges shown for the previous order are cleared once the controls have been reset.
            DepControl.ClearSharesCharges();
        }

        private void CheckBoxBedAndIsaOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            if (L2OrderFix != null) L2OrderFix.IsBedAndIsa = checkBoxBedAndIsa.Checked;
        }

        protected override void InitialiseBedAndIsa()
        {
            base.InitialiseBedAndIsa();
            checkBoxBedAndIsa.Checked = false;
            // The box is unticked each time. It is shown only for a new order (not an amend), for
            // an IG user, and only when the BedAndISAEnabled feature is present.
            checkBoxBedAndIsa.Visible = L2OrderFix != null && !L2OrderFix.IsAmend &&
                                       _userManager.IGUser && _userManager.HasFeature("BedAndISAEnabled");
        }

        protected override void InitialiseForceOpen()
        {
            // Force open is never offered on share tickets: both branches hide and untick the box,
            // and with an order present ForceOpen is also cleared to null.
            if (L2OrderFix == null)
            {
                checkBoxForceOpen.Visible = false;
                checkBoxForceOpen.Checked = false;
            }
            else
            {
                checkBoxForceOpen.Visible = false;
                checkBoxForceOpen.Checked = false;
                L2OrderFix.ForceOpen = null;
            }
        }

        /// <summary>
        /// Determines whether to show/hide the consideration controls based
        /// on the situation.
        /// </summary>
        protected void SetConsiderationVisibility()
        {
            // Resets to plain size entry first, then switches to consideration mode only when the
            // flag is on and the order type is limit or stop. For example, flag on with Limit
            // disables size, flag on with Market keeps size, and flag off always keeps size.
            considerationCtl.ResetControl();
            considerationCtl.Visible = false;
            orderVolumeSelector.DisableControl = false;
            labelVolume.Enabled = true;

            if (orderTypeSelector != null)
            {
                OrderManager.OrderType type = orderTypeSelector.GetCurrentSelection();

                if (GlobalConsiderationOrders && type != null)
                {
                    if (type.ID == OrderManager.OrderType_Limit.Type || type.ID == OrderManager.OrderType_Stop.Type)
                    {
                        considerationCtl.Visible = true;
                        orderVolumeSelector.DisableControl = true;
                        labelVolume.Enabled = false;
                    }
                }
            }
        }

        protected override void InstrumentChanged(InstrumentDefinitionClass newInstrument, InstrumentDefinitionClass oldInstrument)
        {
            base.InstrumentChanged(newInstrument, oldInstrument);
            // The consideration currency is derived from the instrument currency; with no
            // instrument the control gets an empty string.
            considerationCtl.Currency = Instrument != null ? L2.Business.Currency.ConsiderationCurrency(Instrument.Currency) : string.Empty;
        }

        protected override void OrderSizeChanged()
        {
            if (L2OrderFix != null)
            {
                // A size change resets ParentQuantity to 0 before the base class handles the
                // change.
                L2OrderFix.ParentQuantity = 0;
            }

            base.OrderSizeChanged();
        }

        protected override void OrderTypeChanged()
        {
            // Visibility is settled before the base handles the new type, so later steps see the
            // right mode.
            SetConsiderationVisibility();
            if (L2OrderFix != null)
            {
                L2OrderFix.ParentQuantity = 0;
            }

            base.OrderTypeChanged();
        }

        private void InitialiseChargesLabel()
        {
            LblDeposit.Text = CHARGES_TEXT;
        }

        protected override void TargetSizeChange(decimal maxValue)
        {
            // The base class receives the size selector's LimitHigh as the upper bound for the
            // target size.
            base.TargetSizeChange(orderVolumeSelector.LimitHigh);
        }

        protected override void SideChanged()
        {
            // Charges depend on side, so they are recalculated before the base reacts.
            if (DepControl != null)
            {
                DepControl.InitialiseCharges();
            }

            base.SideChanged();
        }


        protected override void InitialiseShortSell()
        {
            // Short selling is never offered here; hiding is queued through BeginInvoke rather
            // than done inline.
            BeginInvoke(new MethodInvoker(() =>
            {
                orderSideSelector.ShortCheckControl.Visible = false;
                LabelShort.Visible = false;
            }));
        }

        protected override void OrderFixAccountProfileChanged(L2.Business.AccountManagement.IAllocationIdentifier param)
        {
            if (DepControl != null)
            {
                // A new account profile changes charges, so they are recalculated first.
                DepControl.InitialiseCharges();
            }

            base.OrderFixAccountProfileChanged(param);
        }

        protected override void InitialiseControlsWithOrder()
        {
            // Set before the base fills in the order's values, so a zero limit price counts as an
            // error; InitialiseLimitSelector sets this back to false.
            orderLimitSelector.ZeroIsError = true;
            base.InitialiseControlsWithOrder();
        }

        /// <summary>
        /// Logic firing when account drop down is changed
        /// </summary>
        public override void AccountChanged()
        {
            // Charges are refreshed first, then the base changes the account, then clearing
            // accounts are requested.
            if (DepControl != null)
            {
                DepControl.InitialiseCharges();
            }

            base.AccountChanged();

            // Request clearing account available if we have already set an instrument
            if (L2OrderFix != null && L2OrderFix.Instrument != null && orderAccountSelector.SelectedAllocator != null)
            {
                // This uses SelectedAllocator.Account, while the IView RequestClearingAccounts
                // uses SelectedAccount.Account.
                comboClearingAccounts.RequestClearingAccounts(
                    L2OrderFix.Instrument.Symbol, L2OrderFix.Instrument.SecurityExchange, orderAccountSelector.SelectedAllocator.Account);
            }
        }

        public override void DepositControlDepositMessageDisplayed(object sender, DepositMessageEventArgs args)
        {
            // Skips the update when there is no entry assembly, when no window handle exists yet
            // (BeginInvoke needs one), or when args is null.
            if (Assembly.GetEntryAssembly() == null || !IsHandleCreated || args == null) return;

            BeginInvoke(new MethodInvoker(() =>
            {
                SuspendLayout();
                // A deposit error hides the label, the charges control and the icon together; a
                // message without an error shows all three.
                lblDeposit.Visible = !args.HasError;
                DepControl.Visible = !args.HasError;
                PictureDeposit.Visible = !args.HasError;
                PictureDeposit.Image = CommonControls.Properties.Resources.infoicon;
                ResumeLayout();
            }));
        }

        private void DealTicketEquitiesMouseMove(object sender, MouseEventArgs e)
        {
            // Only in consideration mode, where the size field is disabled, does hovering over it
            // explain why.
            if (considerationCtl.Visible)
            {
                Control ctrl = GetChildAtPoint(e.Location);
                // Shows the warning when the pointer is over the size field and it has not been
                // shown yet. Other moves clear _shown and hide the tooltip if the pointer has left
                // that field.
                if (ctrl != null && !_shown)
                {
                    // mouse is over the disabled control
                    if (ctrl == orderVolumeSelector)
                    {
                        ShowAccountErrorTooltip(orderTypeSelector, Properties.Resources.SizeDisabledWarning);
                        _shown = true;
                    }
                }
                else
                {
                    // mouse is no longer over the disabled control
                    if (!(ctrl == orderVolumeSelector))
                    {
                        if (_disabledControlWarningToolTip != null && orderVolumeSelector != null && orderTypeSelector != null)
                        {
                            _disabledControlWarningToolTip.Hide(orderTypeSelector);
                        }
                    }

                    _shown = false;
                }
            }
        }

        private void ShowAccountErrorTooltip(Control ctrl, string message)
        {
            if (ctrl != null && _disabledControlWarningToolTip != null)
            {
                // AutoPopDelay is in milliseconds, so the warning closes after 5 seconds. Show
                // places it next to the given control, which here is the order type selector.
                _disabledControlWarningToolTip.ShowAlways = true;
                _disabledControlWarningToolTip.UseAnimation = true;
                _disabledControlWarningToolTip.UseFading = true;
                _disabledControlWarningToolTip.AutoPopDelay = 5000;
                _disabledControlWarningToolTip.ToolTipIcon = ToolTipIcon.Info;

                _disabledControlWarningToolTip.Show(message, ctrl);
            }
        }

        #region Implementation of IView

        /// <summary>
        /// Show the combo that holds the Clearing Accounts
        /// </summary>
        public void ShowAccountClearingCombo()
        {
            // Only IG users ever see the clearing combo; for others this call leaves it hidden.
            if (_userManager.IGUser)
            {
                comboClearingAccounts.Initialise();
                comboClearingAccounts.Visible = true;
                labelClearingAccounts.Visible = true;
            }
        }

        /// <summary>
        /// Hide the combo that holds the Clearing Accounts
        /// </summary>
        public void HideAccountClearingCombo()
        {
            comboClearingAccounts.Visible = false;
            labelClearingAccounts.Visible = false;
        }

        public void RequestClearingAccounts(string instrument,
                                            string exchange)
        {
            // Uses the currently selected account.
            comboClearingAccounts.RequestClearingAccounts(instrument, exchange, orderAccountSelector.SelectedAccount.Account);
        }

        /// <summary>
        /// Disable the combo that holds the Clearing Accounts
        /// and set the Clearing Account selected to 'default'
        /// </summary>
        public void DisableClearingAccounts()
        {
            // Setting index 0 raises SelectedIndexChanged, which clears the order's
            // ClearingAccount. An empty combo is just disabled.
            if (comboClearingAccounts.Items.Count > 0)
            {
                comboClearingAccounts.SelectedIndex = 0;
            }
            comboClearingAccounts.Enabled = false;
        }

        /// <summary>
        /// Enables the combo that holds the Clearing Accounts
        /// </summary>
        public void EnableClearingAccounts()
        {
            // Amend orders keep the combo disabled, so the clearing account cannot change on an
            // amend.
            if (L2OrderFix != null && !L2OrderFix.IsAmend)
            {
                comboClearingAccounts.Enabled = true;
            }
        }

        public string GetAccountClearingValue()
        {
            // Unlike the change handler, this does not treat index 0 as a special case.
            return comboClearingAccounts.GetSelectedClearingAccount();
        }

        /// <summary>
        /// Initiates the account selector for the shares dealt instrument currency
        /// </summary>
        public override void InitialiseAccountSelector()
        {
            // Runs when there is no order, or when the order is not in Close mode; in both cases
            // the selector must exist. Close-mode orders keep their current account.
            if (L2OrderFix == null && orderAccountSelector != null ||
                L2OrderFix != null && orderAccountSelector != null && L2OrderFix.ActionMode != EActionModes.Close)
            {
                orderAccountSelector.InitialisePhysical();

                // When nothing is selected on a physical site, the first physical account that is
                // not the default account number is picked. For example, with items default 100,
                // physical 200 and physical 300, account 200 is chosen.
                if (orderAccountSelector.SelectedAccount == null && orderAccountSelector.AccountComboSiteType == L2.Business.AccountManagement.AccountSiteType.SiteTypePhysical)
                {
                    foreach (IComboBoxItem comboItem in orderAccountSelector.Items)
                    {
                        if (comboItem.objectItem is AccountDefinition accItem && accItem.IsPhysicalAccount && accItem.AccountID != orderAccountSelector.DefaultAccountNumber)
                        {
                            orderAccountSelector.SelectedItem = comboItem;
                            break;
                        }
                    }
                }

            }

            // The quick profile button is hidden on every call, whichever branch ran.
            HideQuickProfileButton();
        }

        /// <summary>
        /// Uses specific cost popup for shares order type
        /// </summary>
        public override void PictureDepositMouseEnter(object sender, EventArgs e)
        {
            // Only show the deposit control is the form is active
            // otherwise the popup will appear in the top left hand side of the screen rather than
            // near the control
            if (ParentForm == Form.ActiveForm)
            {
                PictureDeposit.Image = CommonControls.Properties.Resources.infoicon;
                // The shares charges popup opens only when there is a charges form and an account
                // is selected.
                if (DepControl != null && DepControl.ChargesForm != null && orderAccountSelector.SelectedAccount != null)
                {
                    DepControl.ShowPopupForm<SharesChargesForm>(DepControl, DepControl.ChargesForm);
                }
            }
        }

        /// <summary>
        /// Hides the popup from the deposit control
        /// </summary>
        public override void PictureDepositMouseLeave(object sender, EventArgs e)
        {
            PictureDeposit.Image = CommonControls.Properties.Resources.infoicon;
            DepControl.HidePopupForm<SharesChargesForm>(DepControl.ChargesForm);
        }

        /// <summary>
        /// Sets the popup control of the deposit control specifically for shares charges
        /// </summary>
        public override void SetDepositControlPopup()
        {
            // Each call installs a new SharesChargesForm as the deposit control's popup.
            DepControl.SetControl(new SharesChargesForm());
        }

        /// <summary>
        /// Initialises the limit selector zero/error rule
        /// </summary>
        public void InitialiseLimitSelector()
        {
            // Allows a zero limit price, undoing the ZeroIsError = true set in
            // InitialiseControlsWithOrder.
            orderLimitSelector.ZeroIsError = false;
        }

        public override bool ValidateOrder()
        {
            if (considerationCtl.Visible)
            {
                // The consideration check runs first; && means the base validation is skipped when
                // the amount is invalid.
                return considerationCtl.IsValid && base.ValidateOrder();
            }
            return base.ValidateOrder();
        }

        protected override void OrderLimitSelectorValueChanged(object sender, EventArgs e)
        {
            if (considerationCtl.Visible)
            {
                // The estimate request sends the current price, so a limit price change requests a
                // new estimate.
                UpdatePriceVolume();
            }

            base.OrderLimitSelectorValueChanged(sender, e);
        }

        #endregion

        #region Consideration orders

        public override bool GlobalConsiderationOrders
        {
            get => _globalConsiderationOrders;
            set
            {
                _globalConsiderationOrders = value;
                // Toggling the flag immediately switches between size entry and amount entry for
                // the current order type.
                SetConsiderationVisibility();
            }
        }

        #endregion

        #region Consideration order updates

        private void ConsiderationCtlConsiderationChanged()
        {
            // The order is revalidated before a new size estimate is requested for the changed
            // amount.
            GlobalValidateOrder();
            UpdatePriceVolume();
        }

        public void UpdateSizeForConsiderationOrder(int considerationSize)
        {
            // The estimated share count is cast to decimal for the size selector; the update is
            // dropped if consideration mode is off by the time it arrives.
            UpdateConsiderationValue(() => { orderVolumeSelector.Value = (decimal)considerationSize; });

        }

        public void UpdateChargesForConsiderationOrder(List<Charge> charges)
        {
            // All three overloads queue the charges update through UpdateConsiderationValue, so
            // they apply only in consideration mode.
            UpdateConsiderationValue(() => { DepControl.UpdateSharesChargesModel(charges); });
        }

        public void UpdateChargesForConsiderationOrder(Charge commission)
        {
            UpdateConsiderationValue(() => { DepControl.UpdateSharesChargesModel(commission); });
        }

        public void UpdateChargesForConsiderationOrder(MonetaryAmount total)
        {
            UpdateConsiderationValue(() => { DepControl.UpdateSharesChargesModel(total); });
        }

        public void SetPresenter(IPresenter presenter)
        {
            _presenter = presenter;
        }


        #endregion

        protected override void DoTranslations()
        {
            // Returns early when there is no entry assembly, so no translation is done in that
            // case.
            if (Assembly.GetEntryAssembly() == null) return;

            base.DoTranslations();
            InitialiseChargesLabel();
        }

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Designer support - do not modify
        /// </summary>
        private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            this.checkBoxBedAndIsa = new System.Windows.Forms.CheckBox();
            this.considerationCtl = new L2.CommonControls.DealTicket.ConsiderationOrderControl(new SelectorIncrement());
            this.checkBoxQueue = new System.Windows.Forms.CheckBox();
            this.pictureBoxQueue = new System.Windows.Forms.PictureBox();
            this.labelClearingAccounts = new System.Windows.Forms.Label();
            this.comboClearingAccounts = new L2.CommonControls.ClearingAccountSelector();
            ((System.ComponentModel.ISupportInitialize)(this.orderPegSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderTargetSizeSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderLimitSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderStopSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureUnborrowable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderVolumeSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMatrix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQueue)).BeginInit();
            this.SuspendLayout();
            // 
            // orderAccountSelector
            // 
            this.orderAccountSelector.Location = new System.Drawing.Point(298, 146);
            // 
            // quickProfileButton
            // 
            this.quickProfileButton.Location = new System.Drawing.Point(382, 148);
            // 
            // labelAccount
            // 
            this.labelAccount.Location = new System.Drawing.Point(249, 149);
            // 
            // considerationCtl
            // 
            this.considerationCtl.Consideration = null;
            this.considerationCtl.Currency = null;
            this.considerationCtl.Enabled = true;
            this.considerationCtl.Location = new System.Drawing.Point(127, 115);
            this.considerationCtl.Name = "considerationCtl";
            this.considerationCtl.Size = new System.Drawing.Size(80, 20);
            this.considerationCtl.TabIndex = 2;
            this.considerationCtl.ConsiderationChanged += new System.Windows.Forms.MethodInvoker(this.ConsiderationCtlConsiderationChanged);
            // 
            // checkBoxBedAndIsa
            // 
            this.checkBoxBedAndIsa.AutoSize = true;
            this.checkBoxBedAndIsa.Location = new System.Drawing.Point(302, 115);
            this.checkBoxBedAndIsa.Name = "checkBoxBedAndIsa";
            this.checkBoxBedAndIsa.Size = new System.Drawing.Size(75, 18);
            this.checkBoxBedAndIsa.TabIndex = 46;
            this.checkBoxBedAndIsa.Text = "Bed && ISA";
            this.checkBoxBedAndIsa.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxBedAndIsa.Visible = false;
            // 
            // checkBoxQueue
            // 
            this.checkBoxQueue.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxQueue.Location = new System.Drawing.Point(80, 151);
            this.checkBoxQueue.Name = "checkBoxQueue";
            this.checkBoxQueue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxQueue.Size = new System.Drawing.Size(60, 24);
            this.checkBoxQueue.TabIndex = 0;
            this.checkBoxQueue.Text = "Queue";
            this.checkBoxQueue.UseVisualStyleBackColor = false;
            this.checkBoxQueue.Visible = false;
            // 
            // pictureBoxQueue
            // 
            this.pictureBoxQueue.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxQueue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxQueue.Location = new System.Drawing.Point(67, 156);
            this.pictureBoxQueue.Name = "pictureBoxQueue";
            this.pictureBoxQueue.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxQueue.TabIndex = 47;
            this.pictureBoxQueue.TabStop = false;
            this.pictureBoxQueue.Visible = false;
            // 
            // labelClearingAccounts
            // 
            this.labelClearingAccounts.AutoSize = true;
            this.labelClearingAccounts.BackColor = System.Drawing.Color.Transparent;
            this.labelClearingAccounts.Location = new System.Drawing.Point(253, 43);
            this.labelClearingAccounts.Name = "labelClearingAccounts";
            this.labelClearingAccounts.Size = new System.Drawing.Size(83, 14);
            this.labelClearingAccounts.TabIndex = 33;
            this.labelClearingAccounts.Text = "Clearing";
            // 
            // comboClearingAccounts
            // 
            this.comboClearingAccounts.Location = new System.Drawing.Point(298, 40);
            this.comboClearingAccounts.Size = new System.Drawing.Size(83, 25);
            // 
            // DealTicketShares
            // 
            this.Controls.Add(this.pictureBoxQueue);
            this.Controls.Add(this.checkBoxQueue);
            this.Controls.Add(this.checkBoxBedAndIsa);
            this.Controls.Add(this.labelClearingAccounts);
            this.Controls.Add(this.comboClearingAccounts);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DealTicketEquitiesMouseMove);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.Name = "DealTicketShares";
            this.Size = new System.Drawing.Size(403, 175);
            this.Controls.Add(this.considerationCtl);
            this.Controls.SetChildIndex(this.pictureUnborrowable, 0);
            this.Controls.SetChildIndex(this.lblDeposit, 0);
            this.Controls.SetChildIndex(this.lblPegged, 0);
            this.Controls.SetChildIndex(this.lblStopPrice, 0);
            this.Controls.SetChildIndex(this.orderStopSelector, 0);
            this.Controls.SetChildIndex(this.lblPriceLabel, 0);
            this.Controls.SetChildIndex(this.lblTargetSize, 0);
            this.Controls.SetChildIndex(this.orderTargetSizeSelector, 0);
            this.Controls.SetChildIndex(this.checkTargetSize, 0);
            this.Controls.SetChildIndex(this.orderLimitSelector, 0);
            this.Controls.SetChildIndex(this.stopLadderButton, 0);
            this.Controls.SetChildIndex(this.buttonLadder, 0);
            this.Controls.SetChildIndex(this.labelAccount, 0);
            this.Controls.SetChildIndex(this.labelOrderType, 0);
            this.Controls.SetChildIndex(this.labelVolume, 0);
            this.Controls.SetChildIndex(this.pictureMatrix, 0);
            this.Controls.SetChildIndex(this.orderPegSelector, 0);
            this.Controls.SetChildIndex(this.quickProfileButton, 0);
            this.Controls.SetChildIndex(this.orderAccountSelector, 0);
            this.Controls.SetChildIndex(this.orderSideSelector, 0);
            this.Controls.SetChildIndex(this.orderTypeSelector, 0);
            this.Controls.SetChildIndex(this.timeInForceSelector, 0);
            this.Controls.SetChildIndex(this.expirySelector, 0);
            this.Controls.SetChildIndex(this.orderVolumeSelector, 0);
            this.Controls.SetChildIndex(this.matrixSelector, 0);
            this.Controls.SetChildIndex(this.considerationCtl, 0);
            this.Controls.SetChildIndex(this.checkBoxBedAndIsa, 0);
            this.Controls.SetChildIndex(this.checkBoxQueue, 0);
            this.Controls.SetChildIndex(this.pictureBoxQueue, 0);
            this.Controls.SetChildIndex(this.labelClearingAccounts, 0);
            this.Controls.SetChildIndex(this.comboClearingAccounts, 0);
            ((System.ComponentModel.ISupportInitialize)(this.orderPegSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderTargetSizeSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderLimitSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderStopSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureUnborrowable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderVolumeSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMatrix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQueue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}		
	}
}
