/*
 * Adds the equities deal-ticket controls to the base action panel: a SOR checkbox, a
 * directed-order panel and a POA check panel, each set from the current order in
 * InitialiseControlStates. The proceed button can be switched off for good or for a configured
 * timeout. When the timeout fires, the button is switched back on without any check. When the
 * order raises a business event, the account changes or EnableProceedButton is called, it comes
 * back only if ValidateOrder passes and the sell-quantity, tranche-quantity and time-in-force
 * flags, which outside code sets, are all false. The order setter moves the panel's event handlers
 * from the old order to the new one, and Dispose releases the timer and the order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Translator;
using System.Threading;
using L2.CommonControls.Properties;
using Fix = L2.GeneralFunctionLibrary.Fix;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Class to prvide the action panel for equities
    /// </summary>
    public class ActionPanelEquities : ActionPanel
    {
        /// <summary>
        /// One-shot timer that re-enables the proceed button after a temporary deactivation. It is
        /// created idle and armed only by DeactivateSubmitButton, and Change(Infinite, Infinite)
        /// disarms it.
        /// </summary>
        private System.Threading.Timer _submitButtonTimeout;
        /// <summary>
        /// Set from outside through IsAccountError. While true, AccountChanged will not try to
        /// re-enable the button.
        /// </summary>
        private bool _isAccountError;
        /// <summary>
        /// These three flags are set from outside through their properties. ReActivateButton
        /// refuses to enable the button while any of them is true.
        /// </summary>
        private bool _sellQuantityError;
        private bool _trancheQuantityError;
        private bool _timeInForceError;
        /// <summary>
        /// The directed-order and POA controllers own their panels' behaviour. This class only
        /// hands them the current order and account changes.
        /// </summary>
        private DirectedOrdersController _directedOrdersController;
        private POACheckController _pOACheckController;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent"></param>
        public ActionPanelEquities(DealTicketHostControl parent)
            : base(parent)
        {
            InitializeComponent();

            // The single-argument Timer constructor creates the timer with infinite due time and
            // period, so nothing fires until Change is called.
            _submitButtonTimeout = new System.Threading.Timer(submitButtonTimeout_TimerCB);
            _directedOrdersController = new DirectedOrdersController(directedOrderPanel1, checkSOR);
            _pOACheckController = new POACheckController(poaCheckPanel1);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the body is marshalled to the UI thread with Invoke. It
        /// disarms the timer and enables the button without calling ValidateOrder.
        /// </summary>
        private void submitButtonTimeout_TimerCB(object sender)
        {
            Invoke(new MethodInvoker(() =>
            {
                _submitButtonTimeout.Change(Timeout.Infinite, Timeout.Infinite);
                proceedButton.Enabled = true;
            }));
        }

        /// <summary>
        /// Initialises the controls
        /// </summary>
        protected override void InitialiseControlStates()
        {
            // With no order there is nothing to show. The base initialisation is skipped as well.
            if (L2OrderFix == null)
                return;

            base.InitialiseControlStates();

            // The SOR box is shown only to SOR users, and only for an instrument that has a
            // non-empty SOR_Value and is not hybrid.
            var visible = UserManager.IsSORUser && L2OrderFix?.Instrument != null &&
                !string.IsNullOrEmpty(L2OrderFix.Instrument.SOR_Value) && !L2OrderFix.Instrument.Hybrid;

            checkSOR.Visible = visible;
            // For Delete, Reinstate and Inactivate the box reflects the order's stored SOR flag.
            // Every other mode starts it ticked.
            checkSOR.Checked = ((this.L2OrderFix is null) ||
                                (this.L2OrderFix.ActionMode == EActionModes.Delete || this.L2OrderFix.ActionMode == EActionModes.Reinstate || this.L2OrderFix.ActionMode == EActionModes.Inactivate))
                ? this.L2OrderFix.SOR
                : true;

            // The controllers keep their own reference to the order, so they must be given it
            // again each time the controls are initialised.
            _directedOrdersController.L2Order = L2OrderFix;
            _pOACheckController.L2Order = L2OrderFix;
        }

        private void L2OrderFix_AccountProfileChanged(IAllocationIdentifier param)
        {
            _pOACheckController.AccountChanged(param);
        }

        /// <summary>
        /// Set/get the order to display
        /// </summary>
        public override L2Order_Fix L2OrderFix
        {
            get => base.L2OrderFix;
            set
            {
                // Handlers come off the old order before the base field changes. Afterwards
                // L2OrderFix would already return the new order, and the old one would keep
                // calling into this panel.
                if (L2OrderFix != null)
                {
                    L2OrderFix.OnBusinessEvent -= L2OrderFix_OnBusinessEvent;
                    L2OrderFix.AccountProfileChanged -= L2OrderFix_AccountProfileChanged;
                }

                base.L2OrderFix = value;

                // Detaching first and then attaching means reassigning the same order does not
                // subscribe the handlers twice.
                if (L2OrderFix != null)
                {
                    L2OrderFix.OnBusinessEvent += L2OrderFix_OnBusinessEvent;
                    L2OrderFix.AccountProfileChanged += L2OrderFix_AccountProfileChanged;
                }
            }
        }

        /// <summary>
        /// Tell the panel that something has changed with the order
        /// </summary>
        /// <param name="param"></param>
        public override void HandleBaseOrderUpdate(L2Order param)
        {
            // Only in View mode does the base order's validity drive the button. Other modes use
            // the deactivate and re-activate path.
            if (L2OrderFix != null && L2OrderFix.ActionMode == EActionModes.View)
            {
                proceedButton.CanProceed(param.IsValid);
            }
        }

        /// <summary>
        /// Temporarily Deactivate the submit button
        /// </summary>
        internal void DeactivateSubmitButtonTemporary()
        {
            // Temporary: the timeout timer re-enables the button after the configured delay.
            DeactivateSubmitButton(false, true);
        }

        /// <summary>
        /// Deactivates the submit button
        /// </summary>
        internal void DeactivateSubmitButton(bool permanently, bool hideToolTip)
        {
            // Invoke needs a window handle. Before the handle exists the whole call does nothing,
            // so the button is not disabled and no timer starts.
            if (!IsHandleCreated)
                return;

            Invoke(new MethodInvoker(() =>
            {
                // Permanent deactivation sets the button's lock flag and starts no timer. Only
                // AccountChanged or EnableProceedButton clear that flag.
                if (permanently)
                {
                    proceedButton.DontEvenTHINKAboutRenablingMe = true;
                    // hideToolTip is used only here. When false, the panel's tooltip shows the
                    // deactivated message straight away.
                    if (!hideToolTip)
                    {
                        toolTip1.Active = true;
                        toolTip1.InitialDelay = 0;
                        toolTip1.SetToolTip(this, Resources.DEACTIVATED_ACTION_PANEL);
                    }
                    else
                    {
                        toolTip1.Active = false;
                    }
                }
                else
                {
                    // The timeout is read in milliseconds from the central config. For example,
                    // "45000" arms the timer to fire once after 45 seconds.
                    var configOption = CentralConfigOptionRepository.Instance.GetOption("SubmitTimeout");
                    var submitTimeout = 30 * 1000;
                    if (!String.IsNullOrEmpty(configOption))
                    {
                        // A value that does not parse, such as "abc", falls back to 30000 ms.
                        // TryParse sets its out value to 0 on failure, so the reset is needed.
                        if (!Int32.TryParse(configOption, out submitTimeout))
                        {
                            submitTimeout = 30 * 1000;
                        }
                    }
                    else
                    {
                        // A missing or empty option is written back with the 30000 ms default, so
                        // later reads find it.
                        CentralConfigOptionRepository.Instance.AddOption("SubmitTimeout", "30000");
                    }
                    // The period is infinite, so the callback runs once. Calling this again before
                    // it fires restarts the countdown.
                    _submitButtonTimeout.Change(submitTimeout, Timeout.Infinite);
                }

                proceedButton.Enabled = false;
            }));
        }

        /// <summary>
        /// Event fires when order business events fire
        /// </summary>
        /// <param name="param"></param>
        private void L2OrderFix_OnBusinessEvent(Fix.FixMessage param)
        {
            // Business events may arrive off the UI thread. The enabled check and the
            // re-activation therefore run inside Invoke.
            Invoke(new MethodInvoker(() =>
            {
                if (!proceedButton.Enabled)
                {
                    ReActivateButton();
                }
            }));
        }

        /// <summary>
        /// check to see if the button can be re-enabled
        /// </summary>
        private void ReActivateButton()
        {
            // Called from inside Invoke, and on the UI thread the nested Invoke runs straight
            // away. The button is enabled only when ValidateOrder passes and all three field-error
            // flags are false.
            if (ValidateOrder() && !_sellQuantityError && !_trancheQuantityError && !_timeInForceError)
            {
                Invoke(new MethodInvoker(() =>
                {
                    // Disarms any pending timeout, so it cannot fire later when the button is
                    // already enabled.
                    _submitButtonTimeout.Change(Timeout.Infinite, Timeout.Infinite);
                    proceedButton.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Handles the account change
        /// </summary>
        public override void AccountChanged()
        {
            if (!_isAccountError)
            {
                // Clears the permanent lock before re-validating, so a permanently deactivated
                // button can come back once the account is acceptable.
                proceedButton.DontEvenTHINKAboutRenablingMe = false;
                ReActivateButton();
            }
        }

        /// <summary>
        /// Checks whether the order is valid for ommitting
        /// </summary>
        public override bool ValidateOrder()
        {
            // Needs an order, the order's own IsValid, and the base panel's checks. It checks them
            // in that order and stops at the first failure.
            return L2OrderFix != null && L2OrderFix.IsValid && base.ValidateOrder();
        }

        /// <summary>
        /// Gets and/or sets whether to show the account validation error
        /// </summary>
        public bool IsAccountError
        {
            get { return _isAccountError; }
            set { _isAccountError = value; }
        }

        /// <summary>
        /// Gets and/or sets whether to show the account validation error
        /// </summary>
        public bool TimeInForceError
        {
            get { return _timeInForceError; }
            set { _timeInForceError = value; }
        }

        /// <summary>
        /// Gets and/or sets whether to show the sell quantity validation error
        /// </summary>
        public bool SellQuantityError
        {
            get { return _sellQuantityError; }
            set { _sellQuantityError = value; }
        }

        public bool TrancheQuantityError
        {
            get { return _trancheQuantityError; }
            set { _trancheQuantityError = value; }
        }

        /// <summary>
        /// Will perform the logic to disable the proceed button
        /// </summary>
        public void DisableProceedButton()
        {
            // Sets only Enabled. It neither arms the timeout nor sets the lock flag, so a business
            // event can re-enable the button later.
            proceedButton.Enabled = false;
        }

        /// <summary>
        /// Will perform the logic to enable the proceed button
        /// </summary>
        public void EnableProceedButton()
        {
            // Does nothing if the button is already enabled. Otherwise it clears the lock and
            // enables the button only if validation passes.
            if (!proceedButton.Enabled)
            {
                proceedButton.DontEvenTHINKAboutRenablingMe = false;
                ReActivateButton();
            }
        }

        private void ActionPanelEquitiesMouseEnter(object sender, EventArgs e)
        {
            ShowSizeErrorForPhysicalOrder(proceedButton);
        }

        bool _isShown;
        private void ActionPanelEquitiesMouseMove(object sender, MouseEventArgs e)
        {
            // Shows the size error once when the pointer is over the proceed or cancel button. The
            // else branch runs whenever the combined test fails, including when _isShown is
            // already true, so the flag is cleared on the following move.
            Control ctrl = GetChildAtPoint(e.Location);
            if (ctrl != null && _isShown == false)
            {
                if (ctrl == proceedButton || ctrl == cancelButton)
                {
                    ShowSizeErrorForPhysicalOrder(proceedButton);
                    _isShown = true;
                }
            }
            else
                _isShown = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                //--Take care to release timer
                _submitButtonTimeout.Dispose();

                //--Release handle on order and stop event handlers firing
                if (L2OrderFix != null)
                {
                    // Assigning null then goes through the overridden setter, which also detaches
                    // AccountProfileChanged.
                    L2OrderFix.OnBusinessEvent -= L2OrderFix_OnBusinessEvent;
                    L2OrderFix = null;
                }
            }

            base.Dispose(disposing);
        }

        private CheckBox checkSOR;
        private DirectedOrderPanel directedOrderPanel1;
        private POACheckPanel poaCheckPanel1;
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Lays the panel out left to right: POA panel, directed-order panel, SOR box, cancel, then
        /// proceed. Each SetChildIndex(..., 0) moves that control to the front, so poaCheckPanel1,
        /// set last, ends on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkSOR = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.directedOrderPanel1 = new L2.CommonControls.DealTicket.CommonTickets.DirectedOrderPanel();
            this.poaCheckPanel1 = new L2.CommonControls.POACheckPanel();
            this.SuspendLayout();
            // 
            // proceedButton
            // 
            this.proceedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.proceedButton.Location = new System.Drawing.Point(464, 10);
            this.proceedButton.Size = new System.Drawing.Size(66, 21);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.Location = new System.Drawing.Point(391, 9);
            this.cancelButton.Size = new System.Drawing.Size(59, 21);
            // 
            // checkSOR
            // 
            this.checkSOR.AutoSize = true;
            this.checkSOR.BackColor = System.Drawing.Color.Transparent;
            this.checkSOR.Location = new System.Drawing.Point(324, 11);
            this.checkSOR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkSOR.Name = "checkSOR";
            this.checkSOR.Size = new System.Drawing.Size(60, 20);
            this.checkSOR.TabIndex = 2;
            this.checkSOR.Text = "SOR";
            this.checkSOR.UseVisualStyleBackColor = false;
            // 
            // directedOrderPanel1
            // 
            this.directedOrderPanel1.BackColor = System.Drawing.Color.Transparent;
            this.directedOrderPanel1.Location = new System.Drawing.Point(158, 7);
            this.directedOrderPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.directedOrderPanel1.Name = "directedOrderPanel1";
            this.directedOrderPanel1.Size = new System.Drawing.Size(155, 28);
            this.directedOrderPanel1.TabIndex = 4;
            // 
            // poaCheckPanel1
            // 
            this.poaCheckPanel1.BackColor = System.Drawing.Color.Transparent;
            this.poaCheckPanel1.Location = new System.Drawing.Point(0, 7);
            this.poaCheckPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.poaCheckPanel1.Name = "poaCheckPanel1";
            this.poaCheckPanel1.Size = new System.Drawing.Size(157, 27);
            this.poaCheckPanel1.TabIndex = 5;
            // 
            // ActionPanelEquities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::L2.CommonControls.Properties.Resources.infoicon;
            this.Controls.Add(this.poaCheckPanel1);
            this.Controls.Add(this.directedOrderPanel1);
            this.Controls.Add(this.checkSOR);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "ActionPanelEquities";
            this.Size = new System.Drawing.Size(508, 41);
            this.MouseEnter += new System.EventHandler(this.ActionPanelEquitiesMouseEnter);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActionPanelEquitiesMouseMove);
            this.Controls.SetChildIndex(this.proceedButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.checkSOR, 0);
            this.Controls.SetChildIndex(this.directedOrderPanel1, 0);
            this.Controls.SetChildIndex(this.poaCheckPanel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
