/*
 * Extends the base action panel for OTC tickets with a delete button and a POA check panel. Before
 * Proceed continues, an order that is not a bet-input order is checked against the soft range
 * warning from the form's OTC price selector, and the user's answer can stop the submission. The
 * delete button is shown only in Delete mode and asks for confirmation before deleting. The
 * proceed button can be disabled, optionally with a lock, and AccountChanged clears the lock and
 * re-enables the button when the order validates, unless the account-error flag is set. The order
 * setter keeps the POA controller's account-change subscription on the current order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    public class ActionPanelOTC : ActionPanel
    {
        protected POACheckController _pOACheckController;
        /// <summary>
        /// Set from outside through IsAccountError. While true, AccountChanged leaves the button as
        /// it is.
        /// </summary>
        private bool _isAccountError;

        public ActionPanelOTC(DealTicketHostControl parent)
            : base(parent)
        {
            InitializeComponent();

            _pOACheckController = new POACheckController(poaCheckPanel1);
        }

        /// <summary>
        /// Set/get the order to display
        /// </summary>
        public override L2Order_Fix L2OrderFix
        {
            get { return base.L2OrderFix; }
            set
            {
                // Detach before the base assignment, because afterwards L2OrderFix returns the new
                // order. Detaching then attaching also avoids a double subscription when the same
                // order is set again.
                if (L2OrderFix != null)
                {
                    L2OrderFix.AccountProfileChanged -= L2OrderFix_AccountProfileChanged;
                }

                base.L2OrderFix = value;

                if (L2OrderFix != null)
                {
                    L2OrderFix.AccountProfileChanged += L2OrderFix_AccountProfileChanged;
                }
            }
        }

        private void L2OrderFix_AccountProfileChanged(IAllocationIdentifier param)
        {
            _pOACheckController.AccountChanged(param);
        }

        protected override void InitialiseControlStates()
        {
            if (L2OrderFix == null)
                return;

            base.InitialiseControlStates();

            _pOACheckController.L2Order = L2OrderFix;
        }

        /// <summary>
        /// Returns Yes when the panel has no form or the warning is empty. Otherwise it returns the
        /// user's answer to a Yes/No dialog showing that warning.
        /// </summary>
        protected virtual DialogResult CheckOTOLimits()
        {
            OTCPriceSelector priceSelector;

            var parentForm = this.FindForm();
            if (parentForm != null)
            {
                // Searches the whole form's control tree, not just this panel, for a control named
                // "otcPriceSelector", and takes the first match.
                var priceSelectorContainer = parentForm.Controls.Find("otcPriceSelector", true);

                priceSelector = (OTCPriceSelector)priceSelectorContainer[0];
                var warnMessage = priceSelector.RangeError.SoftWarnMessage;
                if (!string.IsNullOrEmpty(warnMessage))
                {
                    CenteredDialogBox msgBox = new CenteredDialogBox();
                    msgBox.SetDisplayText(warnMessage);
                    msgBox.StartPosition = FormStartPosition.CenterParent;
                    msgBox.SetMessageBoxButtonsToShow(MessageBoxButtons.YesNo);

                    var result = msgBox.ShowDialog(this); //This won't clear the otcPriceSelector.RangeError so it pops up on every proceed.
                    return result;
                }
            }

            return DialogResult.Yes;
        }

        /// <summary>
        /// Asks for confirmation only for a bet-input order with ExcludeTransactionReport set.
        /// Every other order gets Yes without a dialog.
        /// </summary>
        protected virtual DialogResult CheckExcludeTransactionReportWarning()
        {
            L2Order_BetInput order = L2OrderFix as L2Order_BetInput;

            if (order != null && order.ExcludeTransactionReport)
            {
                CenteredDialogBox msgBox = new CenteredDialogBox();
                msgBox.SetDisplayText("By excluding this transaction, you are confirming the trade is not reportable for MIFID purposes.\n\nTypically, this is selected for corporate action bookings, so for any other reason, please contact DL Transaction Reporting before selecting this field and booking the trade.");
                msgBox.StartPosition = FormStartPosition.CenterParent;
                msgBox.SetMessageBoxButtonsToShow(MessageBoxButtons.YesNo);
                msgBox.Size = new System.Drawing.Size(400, 150);

                var result = msgBox.ShowDialog(this);
                return result;
            }
            else
                return DialogResult.Yes;
        }

        /// <summary>
        /// Bet-input orders skip the range check. For other orders only an explicit No stops the
        /// base Proceed.
        /// </summary>
        protected override void Proceed()
        {
            //Check we are not over OTO limits, if we are prompt the user
            if (!(L2OrderFix is L2Order_BetInput))
                if (CheckOTOLimits() == DialogResult.No)
                    return;

            base.Proceed();
        }

        protected override void InitialiseControlsWithOrder()
        {
            base.InitialiseControlsWithOrder();

            // The delete button shows only when an order is present and its mode is Delete.
            deleteButton.Visible = L2OrderFix != null && L2OrderFix.ActionMode == EActionModes.Delete;
        }

        protected override void DoTranslations()
        {
            base.DoTranslations();
            deleteButton.LabelText = Translator.Instance.GetWord("Delete");
        }

        private void HandleDeleteButtonClick(object sender, EventArgs e)
        {
            var postfix = Translator.Instance.GetWord("ActionPanelAreYouSureDelete");
            // Builds the prompt from the translated question plus "TheseOrders" for a
            // MultipleOrder or "ThisOrder" otherwise, and appends "?".
            var message = string.Format("{0} {1}?", postfix, L2OrderFix is MultipleOrder ? Translator.Instance.GetWord("TheseOrders") : Translator.Instance.GetWord("ThisOrder"));
            if (MessageBox.Show(message, Translator.Instance.GetWord("ConfirmDelete"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Disabled before the delete call, so a second click cannot send a second delete.
                // Nothing here enables it again.
                deleteButton.Enabled = false;
                L2OrderFix.DeleteOrder();
            }
        }

        /// <summary>
        /// Deactivates the submit button
        /// </summary>
        internal void DeactivateSubmitButton(bool permanently)
        {
            // Invoke needs a window handle. Before the handle exists the call does nothing.
            if (!IsHandleCreated)
                return;

            Invoke(new MethodInvoker(() =>
            {
                if (permanently)
                {
                    // Sets the lock flag. AccountChanged clears it, and it has no timeout.
                    proceedButton.DontEvenTHINKAboutRenablingMe = true;
                }
                proceedButton.Enabled = false;
            }));
        }


        /// <summary>
        /// Handles the account change
        /// </summary>
        public override void AccountChanged()
        {
            if (!_isAccountError)
            {
                // Clears the lock before re-validating, so a locked button can come back once the
                // account is acceptable.
                proceedButton.DontEvenTHINKAboutRenablingMe = false;
                ReActivateButton();
            }
        }

        /// <summary>
        /// check to see if the button can be re-enabled
        /// </summary>
        private void ReActivateButton()
        {
            // Only ValidateOrder is checked here, with no extra error flags. Invoke marshals the
            // enable to the UI thread.
            if (ValidateOrder())
            {
                Invoke(new MethodInvoker(() => proceedButton.Enabled = true));
            }
        }

        /// <summary>
        /// Gets and/or sets whether to show the account validation error
        /// </summary>
        public bool IsAccountError
        {
            get { return _isAccountError; }
            set { _isAccountError = value; }
        }

        #region Component Designer generated code

        protected GraphicsButton deleteButton;
        protected POACheckPanel poaCheckPanel1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the delete button on the far left, hidden by default, and the POA panel to the
        /// left of cancel and proceed.
        /// </summary>
        private void InitializeComponent()
        {
            this.deleteButton = new L2.CommonControls.GraphicsButton();
            this.poaCheckPanel1 = new L2.CommonControls.POACheckPanel();
            this.SuspendLayout();
            // 
            // proceedButton
            // 
            this.proceedButton.Location = new System.Drawing.Point(449, 6);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(380, 6);
            // 
            // deleteButton
            // 
            this.deleteButton.AllowKeyboard = true;
            this.deleteButton.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonRedUp_down;
            this.deleteButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.deleteButton.Disabled = null;
            this.deleteButton.DrawDropDownArrow = false;
            this.deleteButton.DrawFocusRectangle = false;
            this.deleteButton.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonRedUp_lit;
            this.deleteButton.Icon = null;
            this.deleteButton.LabelColor = System.Drawing.Color.White;
            this.deleteButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteButton.LabelText = "Delete";
            this.deleteButton.Location = new System.Drawing.Point(13, 7);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonRedUp_Unlit;
            this.deleteButton.Size = new System.Drawing.Size(64, 24);
            this.deleteButton.TabIndex = 135;
            this.deleteButton.TabStop = false;
            this.deleteButton.Visible = false;
            this.deleteButton.Click += new System.EventHandler(this.HandleDeleteButtonClick);
            // 
            // poaCheckPanel1
            // 
            this.poaCheckPanel1.BackColor = System.Drawing.Color.Transparent;
            this.poaCheckPanel1.Location = new System.Drawing.Point(230, 6);
            this.poaCheckPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.poaCheckPanel1.Name = "poaCheckPanel1";
            this.poaCheckPanel1.Size = new System.Drawing.Size(150, 24);
            this.poaCheckPanel1.TabIndex = 136;
            // 
            // ActionPanelOTC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.poaCheckPanel1);
            this.Controls.Add(this.deleteButton);
            this.MinimumSize = new System.Drawing.Size(537, 40);
            this.Name = "ActionPanelOTC";
            this.Size = new System.Drawing.Size(537, 40);
            this.Controls.SetChildIndex(this.proceedButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.deleteButton, 0);
            this.Controls.SetChildIndex(this.poaCheckPanel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
