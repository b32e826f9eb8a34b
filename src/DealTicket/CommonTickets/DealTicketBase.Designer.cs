#pragma warning disable 8981

using L2.CommonControls.DMABaseControls;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public abstract partial class DealTicketBase
    {
        private IContainer components = null;

        protected Label labelOrderType;
        protected Label labelVolume;
        protected Label labelAccount;
        protected PictureBox pictureMatrix;
        protected GraphicsButton buttonLadder;
        protected ToolTip toolTipMessage;
        protected Label lblMarginWarning;
        protected Label lblDeposit;
        protected DepositControl depositControl;
        private DepositControl stockbrokingDepositControl;
        protected PictureBox pictureDeposit;
        private ImageList imageListQuestions;

        protected OrderVolumeSelector orderVolumeSelector;
        protected PopupVolumeMatrixSelector matrixSelector;
        protected ExpirySelector expirySelector;
        protected TimeInForceSelector timeInForceSelector;
        protected OrderTypeSelector orderTypeSelector;
        protected OrderSideSelector orderSideSelector;
        protected OrderAccountSelector orderAccountSelector;
        protected QuickProfileButton quickProfileButton;

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DealTicketBase));
            NoRangeError noRangeError2 = new NoRangeError();
            this.labelVolume = new Label();
            this.labelOrderType = new Label();
            this.labelAccount = new Label();
            this.pictureMatrix = new PictureBox();
            this.toolTipMessage = new ToolTip(this.components);
            this.lblMarginWarning = new Label();
            this.lblDeposit = new Label();
            this.pictureDeposit = new PictureBox();
            this.imageListQuestions = new ImageList(this.components);
            this.depositControl = new DepositControl();
            this.stockbrokingDepositControl = new DepositControl();
            this.matrixSelector = new PopupVolumeMatrixSelector();
            this.quickProfileButton = new QuickProfileButton();
            this.orderVolumeSelector = new OrderVolumeSelector();
            this.expirySelector = new ExpirySelector();
            this.timeInForceSelector = new TimeInForceSelector();
            this.orderTypeSelector = new OrderTypeSelector();
            this.orderAccountSelector = new OrderAccountSelector();
            this.buttonLadder = new GraphicsButton();
            this.orderSideSelector = new OrderSideSelector();
            ((ISupportInitialize)(this.pictureMatrix)).BeginInit();
            ((ISupportInitialize)(this.pictureDeposit)).BeginInit();
            ((ISupportInitialize)(this.orderVolumeSelector)).BeginInit();
            this.SuspendLayout();

            // labelVolume
            this.labelVolume.BackColor = Color.Transparent;
            this.labelVolume.Location = new Point(58, 69);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new Size(65, 14);
            this.labelVolume.TabIndex = 18;
            this.labelVolume.Text = "Size(amt/pt)";
            this.labelVolume.TextAlign = ContentAlignment.TopRight;
            // labelOrderType
            this.labelOrderType.AutoSize = true;
            this.labelOrderType.BackColor = Color.Transparent;
            this.labelOrderType.Location = new Point(64, 11);
            this.labelOrderType.Name = "labelOrderType";
            this.labelOrderType.Size = new Size(61, 14);
            this.labelOrderType.TabIndex = 17;
            this.labelOrderType.Text = "Order Type";
            // labelAccount
            this.labelAccount.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.labelAccount.AutoSize = true;
            this.labelAccount.BackColor = Color.Transparent;
            this.labelAccount.Location = new Point(249, 126);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new Size(48, 14);
            this.labelAccount.TabIndex = 11;
            this.labelAccount.Text = "Account";
            // pictureMatrix
            this.pictureMatrix.BackColor = Color.Transparent;
            this.pictureMatrix.ErrorImage = ((Image)(resources.GetObject("pictureMatrix.ErrorImage")));
            this.pictureMatrix.Image = ((Image)(resources.GetObject("pictureMatrix.Image")));
            this.pictureMatrix.InitialImage = ((Image)(resources.GetObject("pictureMatrix.InitialImage")));
            this.pictureMatrix.Location = new Point(214, 71);
            this.pictureMatrix.Name = "pictureMatrix";
            this.pictureMatrix.Size = new Size(9, 11);
            this.pictureMatrix.TabIndex = 20;
            this.pictureMatrix.TabStop = false;
            this.pictureMatrix.Visible = false;
            this.pictureMatrix.MouseEnter += new EventHandler(this.PictureMatrixMouseEnter);
            this.pictureMatrix.MouseMove += new MouseEventHandler(this.PictureMatrixMouseMove);
            // lblMarginWarning
            this.lblMarginWarning.AutoSize = true;
            this.lblMarginWarning.BackColor = Color.Transparent;
            this.lblMarginWarning.ForeColor = Color.Red;
            this.lblMarginWarning.Location = new Point(60, 135);
            this.lblMarginWarning.Name = "lblMarginWarning";
            this.lblMarginWarning.Size = new Size(183, 14);
            this.lblMarginWarning.TabIndex = 24;
            this.lblMarginWarning.Visible = false;
            this.lblMarginWarning.MouseEnter += new EventHandler(this.LblMarginWarningMouseEnter);
            this.lblMarginWarning.MouseLeave += new EventHandler(this.LblMarginWarningMouseLeave);
            // lblDeposit
            this.lblDeposit.AutoSize = true;
            this.lblDeposit.BackColor = Color.Transparent;
            this.lblDeposit.Location = new Point(80, 135);
            this.lblDeposit.Name = "lblDeposit";
            this.lblDeposit.Size = new Size(43, 14);
            this.lblDeposit.TabIndex = 41;
            this.lblDeposit.Text = "Deposit";
            // pictureDeposit
            this.pictureDeposit.BackColor = Color.Transparent;
            this.pictureDeposit.BackgroundImageLayout = ImageLayout.None;
            this.pictureDeposit.Cursor = Cursors.Hand;
            this.pictureDeposit.Location = new Point(67, 136);
            this.pictureDeposit.Margin = new Padding(0);
            this.pictureDeposit.Name = "pictureDeposit";
            this.pictureDeposit.Size = new Size(20, 20);
            this.pictureDeposit.TabIndex = 43;
            this.pictureDeposit.TabStop = false;
            this.pictureDeposit.MouseEnter += new EventHandler(this.PictureDepositMouseEnter);
            this.pictureDeposit.MouseLeave += new EventHandler(this.PictureDepositMouseLeave);
            // imageListQuestions
            this.imageListQuestions.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListQuestions.ImageStream")));
            this.imageListQuestions.TransparentColor = Color.Transparent;
            this.imageListQuestions.Images.SetKeyName(0, "infoicon.png");
            this.imageListQuestions.Images.SetKeyName(1, "infoicon.png");
            this.imageListQuestions.Images.SetKeyName(2, "agt_update_critical.png");
            // depositControl
            this.depositControl.BackColor = Color.Transparent;
            this.depositControl.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.depositControl.ForeColor = Color.White;
            this.depositControl.Location = new Point(128, 135);
            this.depositControl.Name = "depositControl";
            this.depositControl.ScaledConsideration = null;
            this.depositControl.Size = new Size(79, 24);
            this.depositControl.TabIndex = 42;
            this.depositControl.TotalQuantityOfPositions = 0M;
            this.depositControl.DepositMessageDisplayed += new EventHandler<L2.Business.Deposit.DepositMessageEventArgs>(this.DepositControlDepositMessageDisplayed);
            // stockbrokingDepositControl
            this.stockbrokingDepositControl.BackColor = Color.Transparent;
            this.stockbrokingDepositControl.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.stockbrokingDepositControl.ForeColor = Color.White;
            this.stockbrokingDepositControl.Location = new Point(128, 160);
            this.stockbrokingDepositControl.Name = "stockbrokingDepositControl";
            this.stockbrokingDepositControl.ScaledConsideration = null;
            this.stockbrokingDepositControl.Size = new Size(79, 24);
            this.stockbrokingDepositControl.TabIndex = 42;
            this.stockbrokingDepositControl.TotalQuantityOfPositions = 0M;
            this.stockbrokingDepositControl.Visible = false;
            this.stockbrokingDepositControl.DepositMessageDisplayed += new EventHandler<L2.Business.Deposit.DepositMessageEventArgs>(this.DepositControlDepositMessageDisplayed);
            // matrixSelector
            this.matrixSelector.BackColor = Color.Transparent;
            this.matrixSelector.Location = new Point(3, 140);
            this.matrixSelector.Margin = new Padding(5);
            this.matrixSelector.Name = "matrixSelector";
            this.matrixSelector.Size = new Size(94, 88);
            this.matrixSelector.TabIndex = 21;
            // quickProfileButton
            this.quickProfileButton.AllowKeyboard = true;
            this.quickProfileButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.quickProfileButton.BackColor = Color.Transparent;
            this.quickProfileButton.Depressed = Properties.Resources.QPDefault;
            this.quickProfileButton.DialogResult = DialogResult.None;
            this.quickProfileButton.Disabled = Properties.Resources.QPDefault;
            this.quickProfileButton.DrawDropDownArrow = false;
            this.quickProfileButton.DrawFocusRectangle = false;
            this.quickProfileButton.Highlit = Properties.Resources.QPDefault;
            this.quickProfileButton.Icon = null;
            this.quickProfileButton.IsOTC = false;
            this.quickProfileButton.L2OrderFix = null;
            this.quickProfileButton.LabelColor = Color.Black;
            this.quickProfileButton.LabelFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.quickProfileButton.LabelText = "";
            this.quickProfileButton.Location = new Point(382, 125);
            this.quickProfileButton.Name = "quickProfileButton";
            this.quickProfileButton.Normal = Properties.Resources.QPDefault;
            this.quickProfileButton.SiteType = null;
            this.quickProfileButton.Size = new Size(16, 17);
            this.quickProfileButton.TabIndex = 19;
            // orderVolumeSelector
            this.orderVolumeSelector.AlignSpinStep = false;
            this.orderVolumeSelector.AllowBackgroundSetting = false;
            this.orderVolumeSelector.AlwaysValid = false;
            this.orderVolumeSelector.BackColor = Color.White;
            this.orderVolumeSelector.BackColorWhenValid = Color.White;
            this.orderVolumeSelector.DefaultValue = 0M;
            this.orderVolumeSelector.DisableControl = false;
            this.orderVolumeSelector.DisableOverride = false;
            this.orderVolumeSelector.EmptyIsError = false;
            this.orderVolumeSelector.IfDisabledDisplayDefaultValue = false;
            this.orderVolumeSelector.Increment = new Decimal(new int[] {
            100,
            0,
            0,
            0});
            this.orderVolumeSelector.IsLimitHighInvalid = false;
            this.orderVolumeSelector.LimitHigh = 0M;
            this.orderVolumeSelector.LimitLow = new Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.orderVolumeSelector.Location = new Point(126, 65);
            this.orderVolumeSelector.Maximum = new Decimal(new int[] {
            Int32.MaxValue,
            0,
            0,
            0});
            this.orderVolumeSelector.Name = "orderVolumeSelector";
            this.orderVolumeSelector.OrderAttributeVolume = 0M;
            this.orderVolumeSelector.QuantumSize = new Decimal(new int[] {
            0,
            0,
            0,
            0});
            this.orderVolumeSelector.RangeError = noRangeError2;
            this.orderVolumeSelector.SelectContentOnFocus = false;
            this.orderVolumeSelector.ShowTrailingZeros = false;
            this.orderVolumeSelector.Size = new Size(81, 20);
            this.orderVolumeSelector.TabIndex = 16;
            this.orderVolumeSelector.TextAlign = HorizontalAlignment.Right;
            this.orderVolumeSelector.ThousandsSeparator = true;
            this.orderVolumeSelector.ValidOverride = false;
            this.orderVolumeSelector.ZeroIsError = false;
            // expirySelector
            this.expirySelector.DisableControl = false;
            this.expirySelector.DisableOverride = false;
            this.expirySelector.Format = DateTimePickerFormat.Short;
            this.expirySelector.L2OrderFix = null;
            this.expirySelector.Location = new Point(302, 8);
            this.expirySelector.Name = "expirySelector";
            this.expirySelector.Size = new Size(83, 20);
            this.expirySelector.TabIndex = 15;
            this.expirySelector.Value = new DateTime(2015, 2, 4, 23, 59, 59, 0);
            // timeInForceSelector
            this.timeInForceSelector.DefaultSelection = "Market";
            this.timeInForceSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.timeInForceSelector.DropDownWidth = 170;
            this.timeInForceSelector.FormattingEnabled = true;
            this.timeInForceSelector.L2OrderFix = null;
            this.timeInForceSelector.Location = new Point(212, 7);
            this.timeInForceSelector.Name = "timeInForceSelector";
            this.timeInForceSelector.Size = new Size(84, 22);
            this.timeInForceSelector.TabIndex = 14;
            this.timeInForceSelector.SelectionChangeCommitted += new EventHandler(this.TimeInForceSelectorSelectedIndexChanged);
            // orderTypeSelector
            this.orderTypeSelector.DefaultSelection = "Market";
            this.orderTypeSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.orderTypeSelector.DropDownWidth = 170;
            this.orderTypeSelector.FormattingEnabled = true;
            this.orderTypeSelector.L2OrderFix = null;
            this.orderTypeSelector.Location = new Point(126, 7);
            this.orderTypeSelector.Name = "orderTypeSelector";
            this.orderTypeSelector.Size = new Size(80, 22);
            this.orderTypeSelector.TabIndex = 13;
            this.orderTypeSelector.SelectedIndexChanged += new EventHandler(this.OrderTypeSelectorSelectedIndexChanged);
            // orderAccountSelector
            this.orderAccountSelector.AccountFundingRestrictionsMode = false;
            this.orderAccountSelector.AlwaysValid = false;
            this.orderAccountSelector.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.orderAccountSelector.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.orderAccountSelector.BackColorWhenValid = SystemColors.Window;
            this.orderAccountSelector.DropDownWidth = 190;
            this.orderAccountSelector.EnableAutoComplete = false;
            this.orderAccountSelector.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.orderAccountSelector.FormattingEnabled = true;
            this.orderAccountSelector.IGUserOverride = false;
            this.orderAccountSelector.IsAccountCompatible = true;
            this.orderAccountSelector.IsBetInput = false;
            this.orderAccountSelector.Location = new Point(298, 123);
            this.orderAccountSelector.Name = "orderAccountSelector";
            this.orderAccountSelector.OnlySelectSubAccounts = false;
            this.orderAccountSelector.ShowAccounts = true;
            this.orderAccountSelector.ShowProfiles = true;
            this.orderAccountSelector.Size = new Size(83, 21);
            this.orderAccountSelector.TabIndex = 10;
            this.orderAccountSelector.Visible = false;
            this.orderAccountSelector.SelectedIndexChanged += new EventHandler(this.OrderAccountSelectorSelectedIndexChanged);
            // buttonLadder
            this.buttonLadder.AllowKeyboard = true;
            this.buttonLadder.BackColor = Color.Transparent;
            this.buttonLadder.Depressed = Properties.Resources.Ladder_Launch_Icon;
            this.buttonLadder.DialogResult = DialogResult.None;
            this.buttonLadder.Disabled = Properties.Resources.Ladder_Launch_Sell___Grey;
            this.buttonLadder.DrawDropDownArrow = false;
            this.buttonLadder.DrawFocusRectangle = false;
            this.buttonLadder.Highlit = Properties.Resources.Ladder_Launch_Icon___Lit;
            this.buttonLadder.Icon = null;
            this.buttonLadder.LabelColor = Color.Black;
            this.buttonLadder.LabelFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.buttonLadder.LabelText = "";
            this.buttonLadder.Location = new Point(214, 90);
            this.buttonLadder.Name = "buttonLadder";
            this.buttonLadder.Normal = Properties.Resources.Ladder_Launch_Icon;
            this.buttonLadder.Size = new Size(14, 20);
            this.buttonLadder.TabIndex = 22;
            this.buttonLadder.Click += new EventHandler(this.ButtonLadderClick);
            // orderSideSelector
            this.orderSideSelector.BackColor = Color.Transparent;
            this.orderSideSelector.ForeColor = Color.White;
            this.orderSideSelector.Location = new Point(0, 3);
            this.orderSideSelector.Name = "orderSideSelector";
            this.orderSideSelector.ShortCheckControl = null;
            this.orderSideSelector.Side = GeneralFunctionLibrary.EnumTypes.TradeDirection.NotSet;
            this.orderSideSelector.Size = new Size(54, 141);
            this.orderSideSelector.TabIndex = 12;
            this.orderSideSelector.SideSelected += new ObjectEventHandler(this.OrderSideSelectorSideSelected);
            // DealTicketBase
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Controls.Add(this.pictureDeposit);
            this.Controls.Add(this.depositControl);
            this.Controls.Add(this.stockbrokingDepositControl);
            this.Controls.Add(this.lblDeposit);
            this.Controls.Add(this.lblMarginWarning);
            this.Controls.Add(this.matrixSelector);
            this.Controls.Add(this.pictureMatrix);
            this.Controls.Add(this.labelVolume);
            this.Controls.Add(this.labelOrderType);
            this.Controls.Add(this.quickProfileButton);
            this.Controls.Add(this.orderVolumeSelector);
            this.Controls.Add(this.expirySelector);
            this.Controls.Add(this.timeInForceSelector);
            this.Controls.Add(this.orderTypeSelector);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.orderAccountSelector);
            this.Controls.Add(this.buttonLadder);
            this.Controls.Add(this.orderSideSelector);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.ForeColor = Color.White;
            this.Margin = new Padding(0);
            this.Name = "DealTicketBase";
            this.Size = new Size(403, 152);
            this.MouseMove += new MouseEventHandler(this.DealTicketBaseMouseMove);
            ((ISupportInitialize)(this.pictureMatrix)).EndInit();
            ((ISupportInitialize)(this.pictureDeposit)).EndInit();
            ((ISupportInitialize)(this.orderVolumeSelector)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

#pragma warning restore 8981
