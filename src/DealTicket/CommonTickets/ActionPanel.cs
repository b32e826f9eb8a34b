/*
 * Holds the Proceed and Cancel buttons of a deal ticket and gates Proceed on the order's state.
 * Setting L2OrderFix hands the order to the proceed button, calls the InitialiseControlsWithOrder
 * hook and, once a handle exists, queues InitialiseControlStates, which enables Proceed from
 * ValidateOrder; before that, OnLoad does the same after translating the labels. A Proceed click
 * re-runs ValidateOrder, then the price-distance check, and then raises PlaceOrderEvent or, with
 * no listener, calls the host's ConfirmOrder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.L1;
using L2.CommonControls.DealTicket.PriceDistanceRules;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The Proceed and Cancel buttons under a deal ticket. Proceed runs the price-distance guard and
    /// asks the host for the deal confirmation; Cancel tells the host the ticket is cancelled.
    /// </summary>
    public class ActionPanel : UserControl, ICommonDealTicketControl
    {
        #region Fields

        /// <summary>
        /// Backing field of the Parent property below, which hides Control.Parent: it holds the
        /// ticket host used for confirm and cancel, not necessarily the containing control.
        /// </summary>
        private DealTicketHostControl _parent;
        private L2Order_Fix _l2OrderFix;
        /// <summary>
        /// Color.Empty means no gradient; OnPaintBackground then leaves the plain BackColor fill.
        /// </summary>
        private Color _backColor2 = Color.Empty;
        protected readonly PriceDistanceWarningHandler _priceDistanceChecker = new PriceDistanceWarningHandler();

        #endregion

        #region Construction

        public ActionPanel(DealTicketHostControl parent)
        {
            _parent = parent;
            InitializeComponent();
        }

        #endregion

        #region Events

        public event MethodInvoker GlobalValidateOrderEvent;

        /// <summary>Raised when the user cancels the ticket.</summary>
        public event MethodInvoker CancelOrderEvent;

        /// <summary>
        /// Raised, once the checks have passed, in place of the host's deal confirmation: the window
        /// that listens sends the order itself.
        /// </summary>
        public event MethodInvoker PlaceOrderEvent;

        #endregion

        #region Properties

        /// <summary>The host of the ticket.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DealTicketHostControl Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual L2Order_Fix L2OrderFix
        {
            get { return _l2OrderFix; }
            set
            {
                _l2OrderFix = value;
                proceedButton.L2OrderFix = value;
                InitialiseControlsWithOrder();
                // Before the handle exists BeginInvoke cannot be used, so OnLoad sets the button
                // state instead. Once the handle exists, the refresh is queued to run on the UI
                // thread after the current message.
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(InitialiseControlStates));
                }
            }
        }

        /// <summary>The colour the background fades to from BackColor, top to bottom (none when empty).</summary>
        public Color BackColor2
        {
            get { return _backColor2; }
            set
            {
                _backColor2 = value;
                Invalidate();
            }
        }

        /// <summary>The chosen account can't deal the instrument.</summary>
        public bool IsInstrumentAccountInCompatible { get; set; }

        /// <summary>The chosen profile doesn't allocate the order.</summary>
        public bool IsProfileInvalid { get; set; }

        /// <summary>The size can't be dealt on the chosen (physical) account.</summary>
        public bool IsVolumeInvalid { get; set; }

        public string Account
        {
            set { }
        }

        public int Volume
        {
            set { }
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no entry assembly, the translated labels and the initial Proceed state are
            // skipped, leaving the designer texts "Proceed" and "Cancel".
            if (Assembly.GetEntryAssembly() == null) return;
            DoTranslations();
            InitialiseControlStates();
        }

        protected virtual void InitialiseControlsWithOrder()
        {
        }

        protected virtual void InitialiseControlStates()
        {
            // Proceed's enabled state comes from ValidateOrder at this moment; later changes reach
            // the button through HandleValidationChanged.
            proceedButton.CanProceed(ValidateOrder());
        }

        protected virtual void DoTranslations()
        {
            proceedButton.LabelText = Translator.Instance.GetWord("ProceedButton_Proceed");
            cancelButton.LabelText = Translator.Instance.GetWord("Cancel");
        }

        /// <summary>Checks the price distance, then has the window send the order or asks the host for the deal confirmation.</summary>
        protected virtual void Proceed()
        {
            // Validation is repeated at click time because the flags and the order can change
            // after the button was enabled.
            if (L2OrderFix == null || Parent == null || !ValidateOrder()) return;
            // A true result from the distance check ends Proceed with nothing sent and nothing
            // confirmed.
            if (_priceDistanceChecker.DoDistanceRulesCheck(L2OrderFix, Parent, L2OrderFix.Instrument, ParentForm)) return;
            // A PlaceOrderEvent listener replaces the host's confirmation, so only one of the two
            // runs per click.
            if (PlaceOrderEvent != null)
            {
                PlaceOrderEvent();
                return;
            }
            Parent.ConfirmOrder();
        }

        public virtual bool ValidateOrder()
        {
            // For example, a valid order fails while IsProfileInvalid is set, and any check fails
            // while L2OrderFix is null; the three flags start out false.
            return L2OrderFix != null && L2OrderFix.IsValid && !IsInstrumentAccountInCompatible && !IsProfileInvalid && !IsVolumeInvalid;
        }

        public virtual void HandleValidationChanged(bool valid)
        {
            // Without a handle BeginInvoke cannot be used, so the call is dropped and OnLoad later
            // sets the state from ValidateOrder.
            if (!IsHandleCreated) return;
            // Calls from other threads are marshalled to the UI thread. The flag passed in is used
            // as given and is not re-checked with ValidateOrder.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => proceedButton.CanProceed(valid)));
            }
            else
            {
                proceedButton.CanProceed(valid);
            }
        }

        public virtual void AccountChanged()
        {
        }

        public void SubAccountChanged(string subAccount)
        {
        }

        public void ResetTicket()
        {
            if (GlobalValidateOrderEvent != null) GlobalValidateOrderEvent();
        }

        public void HandlePriceUpdate(IPriceUpdateL1 update)
        {
        }

        public virtual void HandleParentOrderUpdate(L2Order param)
        {
        }

        public virtual void HandleBaseOrderUpdate(L2Order param)
        {
        }

        /// <summary>Shows why the size is refused on a physical account, while it is.</summary>
        protected void ShowSizeErrorForPhysicalOrder(Control control)
        {
            if (IsVolumeInvalid)
            {
                // The tip appears at the control's right edge, level with its top, for five
                // seconds.
                toolTip1.Show(Translator.Instance.GetWord("ActionPanel_PhysicalSizeInvalid"), control, control.Width, 0, 5000);
            }
        }

        private void ProceedButtonClick(object sender, EventArgs e)
        {
            Proceed();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            // The host is told first, then any listener; either may be absent.
            if (Parent != null) Parent.CancelOrder();
            if (CancelOrderEvent != null) CancelOrderEvent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // A zero-width or zero-height area is skipped because LinearGradientBrush rejects an
            // empty rectangle. Otherwise BackColor, already painted by the base call, is covered
            // by a blend into BackColor2 from top to bottom.
            if (_backColor2.IsEmpty || ClientRectangle.Width == 0 || ClientRectangle.Height == 0) return;
            using (var brush = new LinearGradientBrush(ClientRectangle, BackColor, _backColor2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        #endregion

        #region Component Designer generated code

        protected ConfirmButton proceedButton;
        protected GraphicsButton cancelButton;
        protected ToolTip toolTip1;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns toolTip1, which was created with it, so the tooltip is disposed
                // here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.proceedButton = new L2.CommonControls.DealTicket.ConfirmButton();
            this.cancelButton = new L2.CommonControls.GraphicsButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // proceedButton
            // 
            this.proceedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.proceedButton.LabelColor = System.Drawing.Color.White;
            this.proceedButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.proceedButton.LabelText = "Proceed";
            this.proceedButton.Location = new System.Drawing.Point(315, 6);
            this.proceedButton.Name = "proceedButton";
            this.proceedButton.Size = new System.Drawing.Size(66, 24);
            this.proceedButton.TabIndex = 0;
            this.proceedButton.Click += new System.EventHandler(this.ProceedButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.LabelColor = System.Drawing.Color.White;
            this.cancelButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.cancelButton.LabelText = "Cancel";
            this.cancelButton.Location = new System.Drawing.Point(246, 6);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Normal = global::L2.CommonControls.Properties.Resources.InstGreyButton;
            this.cancelButton.Size = new System.Drawing.Size(59, 24);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // ActionPanel
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.proceedButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ActionPanel";
            this.Size = new System.Drawing.Size(403, 40);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
