using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using LORROTEC.L2.FrontEnd.DealingRest.Exceptions;
using LORROTEC.L2.FrontEnd.DealingRest.Factory;
using LORROTEC.L2.FrontEnd.DealingRest.Requests;
using LORROTEC.L2.FrontEnd.DealingRest.Responses;
using LORROTEC.L2.FrontEnd.DealingRest.Services;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;
using L2.Business.InstrumentDefinition;
using L2.Business.OrderManager;
using L2.CommonControls.DealTicket;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Summary description for ActionPanelBetInput.
    /// </summary>
    public partial class ActionPanelBetInput : ActionPanelOTC
    {
        private readonly ToolTip _accountErrorToolTip;
        private string _accountInvalidText;
        private bool _isShown;
        private bool _disposed;
        private ILogger _logger;

        private readonly BetInputIdentityCoordinator _betInputIdentityCoordinator;

        public ActionPanelBetInput(DealTicketHostControl parent) : base(parent)
        {
            InitializeComponent();
            _accountErrorToolTip = new ToolTip();
            _logger = new Logger(GetType());
            _betInputIdentityCoordinator = BetInputIdentityCoordinator.Instance;
            // The coordinator is a shared singleton, so Dispose must remove this handler or the
            // singleton keeps this control reachable.
            _betInputIdentityCoordinator.AccountIdentifierChanged +=
                BetInputIdentityCoordinatorOnAccountIdentifierChanged;

            _pOACheckController.Disable();
        }

        void BetInputIdentityCoordinatorOnAccountIdentifierChanged(object sender, AccountIdentifierChangedEventArgs args)
        {
            // The coordinator can raise the event off the UI thread, and control properties may
            // only be set on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                                             {
                                                 UpdateStackButtonVisibility(args.Identifier);
                                             }));
            }
            else
            {
                UpdateStackButtonVisibility(args.Identifier);
            }
        }

        /// <summary>
        /// Updates the visibility of the "stack" button based on whether the account selected in the identity coordinator
        /// is a US account or physical
        /// </summary>
        /// <param name="identifier"></param>
        private void UpdateStackButtonVisibility(IAbstractIdentifier<IAccountDetails> identifier)
        {
            // A null or not-yet-loaded identifier leaves the current visibility unchanged.
            if (identifier == null) return;
            if (!identifier.IsLoaded) return;
            _btnStack.Visible = !identifier.Details.IsPhysicalAccount && !identifier.Details.IsIGUSAccount;
        }

        protected override void Dispose(bool disposing)
        {
            // Guards against running the unsubscribe and base disposal twice.
            if (_disposed) return;
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (L2OrderFix != null)
                {
                    L2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent;
                }

                if (_betInputIdentityCoordinator != null)
                {
                    _betInputIdentityCoordinator.AccountIdentifierChanged -=
                        BetInputIdentityCoordinatorOnAccountIdentifierChanged;
                }

                if (_accountErrorToolTip != null)
                {
                    _accountErrorToolTip.Dispose();
                }
            }
            _disposed = true;

            base.Dispose(disposing);
        }

        protected override void InitialiseControlsWithOrder()
        {
            base.InitialiseControlsWithOrder();

            var account = _betInputIdentityCoordinator.AccountIdentifier;

            if (account == null || !account.IsLoaded)
            {
                _btnStack.Visible = L2OrderFix != null && L2OrderFix.ActionMode == EActionModes.Order;
            }
            else
            {
                _btnStack.Visible = !account.Details.IsPhysicalAccount && !account.Details.IsIGUSAccount &&
                                    L2OrderFix != null && L2OrderFix.ActionMode == EActionModes.Order;
            }

            // Removed again in Dispose; taken off first, so another init doesn't add it twice.
            if (L2OrderFix != null) { L2OrderFix.OrderChangedEvent -= L2OrderFixOrderChangedEvent; L2OrderFix.OrderChangedEvent += L2OrderFixOrderChangedEvent; }
        }

        private void L2OrderFixOrderChangedEvent(L2Order param)
        {
            if (IsHandleCreated)
            {
                // Invoke is synchronous, so the thread raising OrderChangedEvent waits for the UI
                // update. Events raised before the handle exists are dropped.
                Invoke(new MethodInvoker(L2OrderFixOrderChangedEventCore));
            }
        }

        private void L2OrderFixOrderChangedEventCore()
        {
            var account = _betInputIdentityCoordinator.AccountIdentifier;

            if (account == null || !account.IsLoaded)
            {
                // With no loaded account, only the order type decides visibility.
                _btnStack.Visible = L2OrderFix.Type is OrderType_AtQuote;
            }
            else
            {
                _btnStack.Visible = !account.Details.IsPhysicalAccount &&
                                    !account.Details.IsIGUSAccount &&
                                    L2OrderFix.Type is OrderType_AtQuote;
            }

            // Knockout instruments (either version) never get the Stack button, whatever the
            // account.
            if (_btnStack.Visible) _btnStack.Visible = !L2Order_Fix.IsKnockoutInstrument(L2OrderFix) && !L2Order_Fix.IsKnockoutV2Instrument(L2OrderFix);

            _accountErrorToolTip.ShowAlways = false;
            // Removes any account-error tooltip that was left showing for the previous order.
            _accountErrorToolTip.RemoveAll();
        }

        protected override void DoTranslations()
        {
            base.DoTranslations();

            checkResetOnSuccess.Text = Translator.Instance.GetWord("ResetOnSuccess");
        }

        public bool ResetOnSuccess
        {
            get { return checkResetOnSuccess.Checked; }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws a gray separator line along the panel's top edge.
            e.Graphics.DrawLine(Pens.Gray, new Point(0, 0), new Point(Width, 0));
        }


        public override void HandleValidationChanged(bool valid)
        {
            base.HandleValidationChanged(valid);
            // Skipped before the handle exists. The Stack button then keeps its designer state,
            // which is disabled.
            if (IsHandleCreated)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        _btnStack.Enabled = valid;
                    }));
            }
        }

        private void BtnStackClick(object sender, EventArgs e)
        {
            // A true result means the distance rules blocked the order, so nothing is stacked.
            if (_priceDistanceChecker.DoDistanceRulesCheck(L2OrderFix, Parent, L2OrderFix.Instrument, ParentForm)) return;

            var dealTicketFormHeight = new int?();
            var dealTicketFormRightMostEdge = new Point?();

            if (ParentForm != null)
            {
                dealTicketFormHeight = ParentForm.Height;
                // The stacker is placed at the ticket's top-right corner. For example, a form at
                // (100, 50) with width 400 gives (500, 50). Both values stay null when there is no
                // parent form.
                dealTicketFormRightMostEdge = Point.Add(ParentForm.Location, new Size(ParentForm.Width, 0));
            }

            var stacker = L2.CommonControls.BetInput.Stacker.Stacker.Factory.GetStacker(dealTicketFormRightMostEdge, dealTicketFormHeight);

            stacker.BringToFront();
            stacker.Show();
            stacker.AddOrder(L2OrderFix as L2Order_BetInput);
        }

        public void DisableProceedButton(string accountInvalidText)
        {
            // Kept for the account-error tooltip shown on mouse-over.
            _accountInvalidText = accountInvalidText;

            proceedButton.Enabled = false;
        }


        private void ActionPanelBetInputMouseEnter(object sender, EventArgs e)
        {
            ShowAccountErrorTooltip(this);
            ShowSizeErrorForPhysicalOrder(proceedButton);
        }

        private void CancelButtonMouseEnter(object sender, EventArgs e)
        {
            ShowAccountErrorTooltip(cancelButton);
            ShowSizeErrorForPhysicalOrder(proceedButton);
        }

        private void ShowAccountErrorTooltip(Control ctrl)
        {
            // The tooltip appears only while the instrument and account are incompatible. It then
            // uses the text set by DisableProceedButton.
            if (IsInstrumentAccountInCompatible)
            {
                if (ctrl != null && _accountErrorToolTip != null)
                {
                    _accountErrorToolTip.ShowAlways = true;
                    _accountErrorToolTip.UseAnimation = true;
                    _accountErrorToolTip.UseFading = true;
                    // The tooltip stays up for 5000 ms.
                    _accountErrorToolTip.AutoPopDelay = 5000;
                    _accountErrorToolTip.ToolTipIcon = ToolTipIcon.Warning;
                    _accountErrorToolTip.Show(_accountInvalidText, ctrl);
                }
            }
        }

        private void ActionPanelBetInputMouseMove(object sender, MouseEventArgs e)
        {
            Control childAtPoint = GetChildAtPoint(e.Location);
            // _isShown stops the tooltip being re-shown on every mouse move over the same button.
            if (childAtPoint != null && !_isShown)
            {
                if ((childAtPoint == proceedButton || childAtPoint == cancelButton))
                {
                    ShowAccountErrorTooltip(childAtPoint);
                    ShowSizeErrorForPhysicalOrder(proceedButton);

                    _isShown = true;
                }
            }
            else
            {
                _isShown = false;
            }
        }

        protected override void Proceed()
        {
            // NOTE: Offload to a new thread if there is a chance that we do not have everything needed to proceed.

            var l2OrderBetInput = L2OrderFix as L2Order_BetInput;
            // Orders that are not bet-input orders are never submitted from this panel.
            if (l2OrderBetInput == null) return;

            // Before we proceed, determine if the flow of logic required from here on in is
            // an IRD "reverse trade" (as opposed to an actual IRD "trade") and needs additional
            // checking performed.
            l2OrderBetInput.IsLinkedOrderIdValid = false;

            // ProceedCore runs on a thread-pool thread, so every dialog, order-state change and
            // the final submit inside it goes through Invoke. Invoke blocks until the UI thread
            // has run each step, so the checks stay in sequence.
            ThreadPool.QueueUserWorkItem(a => ProceedCore(l2OrderBetInput));
        }

        private void ProceedCore(L2Order_BetInput l2OrderBetInput)
        {
            try
            {
                if (l2OrderBetInput.IsPhysicalTrade)
                {
                    string displayText;
                    bool softWarning;
                    // NOTE: Warning messages concerning order IDs must be produced.
                    // This results in an extrinsic call (depending upon the result of the
                    // check.)
                    if (ValidatePhysicalOrder(l2OrderBetInput, out softWarning, out displayText))
                    {
                        // NOTE: Validation on the linked order ID succeeded - no additional check should be performed
                        Invoke(new MethodInvoker(() => l2OrderBetInput.IsLinkedOrderIdValid = true));

                        // Full validation passed, submit the trade as planned.
                        Invoke(new MethodInvoker(ProceedInternal));
                        return;
                    }

                    // NOTE: Order ID validation failed, may just be a soft warning i.e. restful service is down - we want to
                    // inform the user that the order wasn't found, but also to let them proceed anyway if can't be bothered
                    // to re-enter the order ID or if they want to capture the trade for further review later.
                    DialogResult diagResult = DialogResult.None;
                    // Soft warnings offer Yes/No, and Yes carries on. A failed lookup offers only
                    // OK, and OK always stops the submit below.
                    Invoke(new MethodInvoker(() => diagResult = ShowWarningDialog(softWarning ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, displayText)));

                    // NOTE: Validation on the linked order ID failed - no additional check should be performed
                    Invoke(new MethodInvoker(() => l2OrderBetInput.IsLinkedOrderIdValid = true));

                    // NOTE: Only soft warnings can green-light this flow (true warning need to be acted upon)
                    if ((softWarning && diagResult == DialogResult.No) || diagResult == DialogResult.OK)
                        return;

                    // Reached only when the soft-warning dialog returned Yes.
                    Invoke(new MethodInvoker(ProceedInternal));
                    return;
                }

                // NOTE: If the passed in order is not a "reverse trade" proceed as normal, leaving previous functionality un-touched (short of an additional check)
                DialogResult result = DialogResult.None;
                Invoke(new MethodInvoker(() => result = CheckOTOLimits()));

                // NOTE: OTO or OCO limit checking succeeded - no additional check should be performed
                Invoke(new MethodInvoker(() => l2OrderBetInput.IsLinkedOrderIdValid = true));

                if (result == DialogResult.No) return;

                Invoke(new MethodInvoker(() => result = CheckExcludeTransactionReportWarning()));
                if (result == DialogResult.No) return;

                if (L2OrderFix != null && L2OrderFix is L2Order_OTC && L2OrderFix.Instrument is InstrumentDefinitionOTC)
                {
                    var i = L2OrderFix.Instrument as InstrumentDefinitionOTC;

                    if (i.ExpireDate.HasValue)
                    {
                        // An instrument counts as expired only once today's local date is past its
                        // expiry date. An instrument expiring today is not yet expired.
                        bool isExpired = DateTime.Compare(DateTime.Now.Date, i.ExpireDate.Value.Date) > 0;

                        if (isExpired == true)
                        {
                            var displayText = string.Format("{0}{1}{2}", Resources.ActionPanelBetInput_Expired_Prompt_Message, Environment.NewLine, Resources.ActionPanelBetInput_Do_you_want_to_proceed);

                            Invoke(new MethodInvoker(() => result = ShowWarningDialog(MessageBoxButtons.YesNo, displayText)));
                            if (result == DialogResult.No)
                                return;
                        }
                    }
                    else
                    {
                        // A missing expiry date is logged and does not stop the submit.
                        _logger.Warn("Expiry date missing from instrument {0}", i);
                    }
                }

                Invoke(new MethodInvoker(ProceedInternal));
            }
            catch (Exception e)
            {
                // Exceptions are caught here because an unhandled exception on a thread-pool
                // thread ends the process.
                _logger.Error(e);
            }
        }

        private void ProceedInternal()
        {
            try
            {
                // Submit errors are logged and not passed back to the Invoke caller.
                base.Proceed();
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Attempts to validate the physical order via the reverse trade validation service
        /// </summary>
        /// <param name="l2OrderBetInput">the order to validate</param>
        /// <param name="softWarning">whether a soft non-blocking warning should be shown to the user to allow for them to bypass the check</param>
        /// <param name="errorMessage">the warning message should the check fail</param>
        /// <returns>A boolean switch to indicate whether validation succeeded</returns>
        private static bool ValidatePhysicalOrder(L2Order_BetInput l2OrderBetInput, out bool softWarning, out string errorMessage)
        {
            //// Ensures resiliency against server errors
            try
            {
                // Only transaction type "O" is checked remotely. Every other type passes with an
                // empty message and a cleared settlement date.
                if (l2OrderBetInput.TransactionType == "O")
                {
                    var service = RestfulFactory.GetInstance.CreateService<ReverseTradeValidationService, LORROTEC.L2.FrontEnd.DealingRest.Environments.StraightThroughProcessingEnvironment>();
                    // TradeDate must be in yyyy-MM-dd form. Any other form makes ParseExact throw,
                    // which the generic catch turns into the soft warning.
                    var tradeDate = DateTime.ParseExact(l2OrderBetInput.TradeDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // The service request carries the trade date reformatted as dd/MM/yyyy.
                    var requestData = new ReverseTradeValidationRequest(l2OrderBetInput.AccountProfile.Account, tradeDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), l2OrderBetInput.LinkedOrderId);
                    
                    // NOTE: We don't want to hang indefinitely if the server doesn't respond - 1000ms limit
                    var response = service.BeginReverseTradeValidation(requestData, null, null);

                    // WaitOne returns false after 1000 ms without a reply. That case falls through
                    // to the soft "continue anyway" warning rather than blocking the user.
                    if (response.AsyncWaitHandle.WaitOne(1000))
                    {
                        var result = service.EndReverseTradeValidation(response);
                        if (result.Success)
                        {
                            //// Settlement date comes from the validation result
                            var settlementDate = DateTime.ParseExact(result.Payload.SettlementDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            l2OrderBetInput.SettlementDate = settlementDate.ToString("yyyy-MM-dd");

                            softWarning = true;
                            errorMessage = string.Empty;
                        }
                        else
                        {
                            l2OrderBetInput.SettlementDate = string.Empty;
                            softWarning = false;
                            // A definite "not found" from the service is a hard failure.
                            // softWarning is false, so the user can only acknowledge it.
                            errorMessage = string.Format("Order {0} on trade date {1} does not exist.", l2OrderBetInput.LinkedOrderId, tradeDate.ToShortDateString());
                        }
                        return result.Success;
                    }

                    l2OrderBetInput.SettlementDate = string.Empty;
                    softWarning = true;
                    errorMessage = "Order validation can not be performed at present. Would you like to continue anyway?";
                    return false;
                }

                l2OrderBetInput.SettlementDate = string.Empty;
                softWarning = true;
                errorMessage = string.Empty;
                return true;
            }
            catch (RestfulException<GlobalErrorsResponse> e)
            {
                Logger.LogError(string.Format("Restful Exception: Failed to validate physical order. Global Error: {0}", GetRestfulGlobalError(e)), e);
            }
            catch (RestfulException e)
            {
                Logger.LogError("Restful Exception: Failed to validate physical order.", e);
            }
            catch (Exception e)
            {
                Logger.LogError("Failed to validate physical order.", e);
            }

            //// NOTE: Only softWarnings get a catch-all exception handler, all other scenarios should be treated as failures until explicitly labelled
            l2OrderBetInput.SettlementDate = string.Empty;
            // Any exception from the lookup or the date parsing ends here. The user may still
            // choose to continue.
            softWarning = true;
            errorMessage = "Order validation can not be performed at present. Would you like to continue anyway?";
            return false;
        }

        private static string GetRestfulGlobalError(RestfulException<GlobalErrorsResponse> restfulException)
        {
            // Returns "Empty" when the error response has no global errors.
            return restfulException.ErrorResponse.GlobalErrors.Count > 0 ? restfulException.ErrorResponse.GlobalErrors[0] : "Empty";
        }

        /// <summary>
        /// Presents a dialog box without disabling the main dealing ticket window
        /// </summary>
        /// <param name="messageBoxButtons">The buttons that are interactible by the user, as well as which to show</param>
        /// <param name="displayText">The warning information to display to the user</param>
        private DialogResult ShowWarningDialog(MessageBoxButtons messageBoxButtons, string displayText)
        {
            using (CenteredDialogBox validationWarningDiag = new CenteredDialogBox())
            {
                validationWarningDiag.SetMessageBoxButtonsToShow(messageBoxButtons);
                validationWarningDiag.SetDisplayText(displayText);
                validationWarningDiag.StartPosition = FormStartPosition.CenterParent;
                // The dialog is owned by this control, so it must be shown on the UI thread. Every
                // caller here reaches it through Invoke.
                return validationWarningDiag.ShowDialog(this);
            }
        }
    }
}
