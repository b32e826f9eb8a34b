/*
 * A themed user control that displays account details and implements IAccountDetailsView for an
 * AccountDetailsController it creates for itself. Its public members only forward to the
 * controller. The controller calls back through the two explicit interface methods, which move to
 * the UI thread with BeginInvoke when needed, then copy formatted values from the controller into
 * the designer's labels. A paint handler on the name label underlines the name in the account
 * type's colour, and PositionsMode decides both the name font and whether the label text appears.
 */
using System;
using System.Windows.Forms;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Clients;
using L2.Business.AccountManagement.Coordination;
using L2.CommonControls.Themes;
using L2.GeneralFunctionLibrary;
using System.Drawing;

namespace L2.CommonControls.BetInput.AccountManagement.Controls.AccountDetailsControl
{
    public partial class AccountDetailsView : ThemedUserControl, IAccountDetailsView
    {
        private readonly AccountDetailsController _controller;
        public AccountDetailsView()
        {
            InitializeComponent();

            // Hooked after InitializeComponent, because the label only exists from then on.
            labelAccountName.Paint += LabelAccountNameOnPaint;
            // The controller keeps this view and calls back into it whenever its model changes.
            _controller = new AccountDetailsController(this);
        }

        protected override void ApplyTheme()
        {
            // Reapplying the theme picks the nickname font again from the shared GraphicsManager
            // fonts.
            UpdateNickNameFont();
        }

        public bool PositionsMode
        {
            get
            {
                return _controller.PositionsMode;
            }
            set
            {
                _controller.PositionsMode = value;
            }
        }

        public void UpdateAccountDetails(IAbstractIdentifier<IClientDetails> clientIdentifier)
        {
            _controller.UpdateAccountDetails(clientIdentifier);
        }

        public void UpdateAccountDetails(IAbstractIdentifier<IAccountDetails> accountIdentifier)
        {
            _controller.UpdateAccountDetails(accountIdentifier);
        }
        
        public void ClearAccountDetails()
        {
            _controller.ClearAccountDetails();
        }

        void IAccountDetailsView.ShowAccountDetails()
        {
            ShowAccountDetailsInternal();
        }

        private void ShowAccountDetailsInternal()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the refresh and returns at once, so a caller on another
                // thread does not wait for the labels to change.
                BeginInvoke((MethodInvoker)ShowAccountDetailsInternal);
                return;
            }

            labelAccountType.Text = _controller.GetAccountType();
            labelAccountType.ForeColor = _controller.GetAccountTypeForeColor();
            
            string accountName = _controller.GetAccountName();
            labelAccountName.Text = accountName;
            // The tooltip carries the full name, which the label may cut short with an ellipsis.
            toolTipAccountName.SetToolTip(labelAccountName, accountName);
            
            labelSiteId.Text = _controller.GetSiteId();
            labelSiteType.Text = _controller.GetSiteType();
            labelSiteType.ForeColor = Color.OrangeRed;
            labelAccountFundingRestrictions.Text = _controller.GetAccountFundingRestrictions();
            labelLabel.Text = _controller.GetLabel();
            // The label is shown only in positions mode, and only when GetLabel returned text.
            if (PositionsMode) labelLabel.Visible = !String.IsNullOrEmpty(labelLabel.Text);
            else labelLabel.Visible = false;
        }

        void IAccountDetailsView.UpdateNickNameFont()
        {
            if (InvokeRequired)
            {
                // Inside this explicit implementation, the simple name refers to the private
                // method below, so the queued call does not run this thread check again.
                BeginInvoke((MethodInvoker)UpdateNickNameFont);
                return;
            }

            UpdateNickNameFont();
        }

        private void UpdateNickNameFont()
        {
            // Large shared font in positions mode, small one otherwise.
            labelAccountName.Font = PositionsMode ? 
                GraphicsManager.Instance.LargeFont : GraphicsManager.Instance.SmallFont;
        }

        /// <summary>
        /// Draws a 3px line along the bottom edge of the label's client area, as wide as the measured
        /// name. Nothing is drawn when the name is empty or the tier has no colour (Color.Empty).
        /// </summary>
        private void LabelAccountNameOnPaint(object sender, PaintEventArgs e)
        {
            string accountType = _controller.GetAccountName();
            // The local named accountType holds the account name; an empty name leaves nothing to
            // underline.
            if (string.IsNullOrEmpty(accountType)) return;
            Color accTypeForeColor = _controller.GetAccountTypeForeColor();
            if (accTypeForeColor == Color.Empty) return;
            Pen linePen = new Pen(accTypeForeColor, 3.0f);
            // Measuring with the label's current font makes the line length follow the font chosen
            // for the current mode.
            var stringSize = e.Graphics.MeasureString(accountType, labelAccountName.Font);
            Rectangle bounds = labelAccountName.ClientRectangle;
            PointF start = new PointF(bounds.X, bounds.Y + bounds.Height);
            PointF end = new PointF(bounds.X + stringSize.Width, bounds.Y + bounds.Height);
            e.Graphics.DrawLine(linePen, start, end);
        }
    }
}
