/*
 * Extends the base action panel for futures with a client-trade checkbox and a POA check panel.
 * ConfigureClientTrade decides from the action mode, the account type and the user whether the box
 * is enabled and what it holds, and writes that value to a futures order at once. The checkbox is
 * updated later on the UI thread, with a guard flag so the program's own update is not written
 * back. It runs on initialisation and on every account change. User clicks on the box go straight
 * to the order. The order setter keeps the POA controller's account-change subscription on the
 * current order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.AccountManagement;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// Class to prvide the action panel for futures
    /// </summary>
    public class ActionPanelFutures : ActionPanel
    {
        private POACheckController _pOACheckController;
        private readonly IUserManager _userManager;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent"></param>
        public ActionPanelFutures(DealTicketHostControl parent)
            : this(parent, UserManager.Instance)
        {
        }

        /// <summary>
        /// Takes the user manager as a parameter, so IsClientTrade can be run with a supplied
        /// instance. The parameterless route passes UserManager.Instance.
        /// </summary>
        public ActionPanelFutures(DealTicketHostControl parent, IUserManager userManager)
            : base(parent)
        {
            _userManager = userManager;
            InitializeComponent();
            PerformTranslations();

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

        /// <summary>
        /// Initialises the panel
        /// </summary>
        protected override void InitialiseControlStates()
        {
            if (L2OrderFix == null)
                return;

            base.InitialiseControlStates();
            // Runs before the POA controller gets the order, so the client-trade flag is already
            // written to the order by then.
            ConfigureClientTrade();
            _pOACheckController.L2Order = L2OrderFix;
        }

        private bool _internalSet = false;
        private void checkClientTrade_CheckedChanged(object sender, EventArgs e)
        {
            // True only while ConfigureClientTrade sets the box itself. User clicks pass through
            // and update the order.
            if (_internalSet)
                return;
            SetOrderClientTrade(checkClientTrade.Checked);
        }

        /// <summary>
        /// Will set the order client trade flag correctly 
        /// </summary>
        /// <param name="clientTrade"></param>
        private void SetOrderClientTrade(bool clientTrade)
        {
            if (L2OrderFix != null)
            {
                // Orders that are not L2Order_Future have no client-trade flag, so the call does
                // nothing for them.
                L2Order_Future futureOrder = L2OrderFix as L2Order_Future;
                if (futureOrder != null)
                {
                    futureOrder.ClientTrade = clientTrade;
                }
            }
        }

        /// <summary>
        /// Handle the account change
        /// </summary>
        public override void AccountChanged()
        {
            // The base handling runs first. The client-trade box is then recomputed, because a
            // master account both disables it and turns its default off.
            base.AccountChanged();

            if (L2OrderFix == null)
                return;

            ConfigureClientTrade();
        }

        /// <summary>
        /// Configures the client trade checkbox
        /// </summary>
        public void ConfigureClientTrade()
        {
            if (L2OrderFix == null)
                return;

            // The box can be changed only for New and Amend orders, and never on a master account.
            bool enabled = (L2OrderFix.ActionMode == EActionModes.New || L2OrderFix.ActionMode == EActionModes.Amend) &&
              !(L2OrderFix.AccountProfile is MasterAccountDefinition);
            bool clientTrade = IsClientTrade;
            // The order is updated at once. The checkbox follows later through BeginInvoke, which
            // needs the window handle to exist.
            SetOrderClientTrade(clientTrade);

            BeginInvoke(new MethodInvoker(() =>
            {
                //--Update client trade
                checkClientTrade.Enabled = enabled;
                // Guards the programmatic Checked change, so the CheckedChanged handler does not
                // write the same value back to the order.
                _internalSet = true;
                checkClientTrade.Checked = clientTrade;
                _internalSet = false;
            }));
        }

        private bool IsClientTrade
        {
            get
            {
                L2Order_Future future = L2OrderFix as L2Order_Future;
                // For New and Amend the value is derived. For example, a user who is not an IGUser
                // on an ordinary account gets true, and a master account gets false. In other
                // modes it is the order's stored flag, or false if the order is not a future.
                return (L2OrderFix.ActionMode == EActionModes.New || L2OrderFix.ActionMode == EActionModes.Amend)
                    ? !_userManager.IGUser && !(L2OrderFix.AccountProfile is MasterAccountDefinition)
                    : future != null && future.ClientTrade;
            }
        }

        private void PerformTranslations()
        {
            Translator translator = Translator.Instance;
            lblClientTrade.Text = translator.GetWord("Futures_ClientTrade");
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private CheckBox checkClientTrade;
        private Label lblClientTrade;
        private POACheckPanel poaCheckPanel1;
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
        /// Places the client-trade box and its label after the POA panel, at x 185 and 202, ahead
        /// of cancel and proceed.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkClientTrade = new System.Windows.Forms.CheckBox();
            this.lblClientTrade = new System.Windows.Forms.Label();
            this.poaCheckPanel1 = new L2.CommonControls.POACheckPanel();
            this.SuspendLayout();
            // 
            // proceedButton
            // 
            this.proceedButton.Location = new System.Drawing.Point(330, 10);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(280, 10);
            // 
            // checkClientTrade
            // 
            this.checkClientTrade.AutoSize = true;
            this.checkClientTrade.Location = new System.Drawing.Point(185, 10);
            this.checkClientTrade.Name = "checkClientTrade";
            this.checkClientTrade.Size = new System.Drawing.Size(15, 14);
            this.checkClientTrade.TabIndex = 2;
            this.checkClientTrade.UseVisualStyleBackColor = true;
            this.checkClientTrade.CheckedChanged += new System.EventHandler(this.checkClientTrade_CheckedChanged);
            // 
            // lblClientTrade
            // 
            this.lblClientTrade.AutoSize = true;
            this.lblClientTrade.BackColor = System.Drawing.Color.Transparent;
            this.lblClientTrade.Location = new System.Drawing.Point(202, 10);
            this.lblClientTrade.Name = "lblClientTrade";
            this.lblClientTrade.Size = new System.Drawing.Size(64, 14);
            this.lblClientTrade.TabIndex = 3;
            this.lblClientTrade.Text = "Client Trade";
            // 
            // poaCheckPanel1
            // 
            this.poaCheckPanel1.BackColor = System.Drawing.Color.Transparent;
            this.poaCheckPanel1.Location = new System.Drawing.Point(150, 8);
            this.poaCheckPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.poaCheckPanel1.Name = "poaCheckPanel1";
            this.poaCheckPanel1.Size = new System.Drawing.Size(120, 24);
            this.poaCheckPanel1.TabIndex = 4;
            // 
            // ActionPanelFutures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.Controls.Add(this.checkClientTrade);
            this.Controls.Add(this.lblClientTrade);
            this.Controls.Add(this.poaCheckPanel1);
            this.Name = "ActionPanelFutures";
            this.Controls.SetChildIndex(this.proceedButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.poaCheckPanel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
