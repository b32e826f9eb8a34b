namespace L2.CommonControls.BetSplits
{
    partial class BetSplitForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private Windows Form Designer generated code

        private System.Windows.Forms.GroupBox GrpTradeDetails;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblOpening;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblSizeDirection;
        private System.Windows.Forms.Label lblMarket;
        private System.Windows.Forms.Label lblPositionID;
        private System.Windows.Forms.Label lblTradeDate;
        private System.Windows.Forms.Label lblClientname;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel panelSplits;
        private System.Windows.Forms.Label lblCurrentText;
        private System.Windows.Forms.Label lblOpeningText;
        private System.Windows.Forms.Label lblSizeDirectionText;
        private System.Windows.Forms.Label lblPromptText;
        private System.Windows.Forms.Label lblMarketText;
        private System.Windows.Forms.Label lblPositionIdText;
        private System.Windows.Forms.Label lblTradeDateText;
        private System.Windows.Forms.Label lblClientNameText;
        private System.Windows.Forms.Label lblAccountText;
        private System.Windows.Forms.Label lblLimitText;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.Label lblStopText;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.Panel pnlButtons;
        private GraphicsButton btnCancel;
        private GraphicsButton btnSplit;
        private L2.CommonControls.BetSplits.Grid.BetSplitGridControlDex betSplitGridControl;
        private System.Windows.Forms.ImageList statusImageList;
        private System.Windows.Forms.TextBox textBoxDealID;
        private System.Windows.Forms.BindingSource betSplitBindingSource;
        private TradeStatus tradeStatus; 
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BetSplitForm));
            this.GrpTradeDetails = new System.Windows.Forms.GroupBox();
            this.lblLimitText = new System.Windows.Forms.Label();
            this.betSplitBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblStopText = new System.Windows.Forms.Label();
            this.lblStop = new System.Windows.Forms.Label();
            this.lblCurrentText = new System.Windows.Forms.Label();
            this.lblOpeningText = new System.Windows.Forms.Label();
            this.lblSizeDirectionText = new System.Windows.Forms.Label();
            this.lblPromptText = new System.Windows.Forms.Label();
            this.lblMarketText = new System.Windows.Forms.Label();
            this.lblPositionIdText = new System.Windows.Forms.Label();
            this.lblTradeDateText = new System.Windows.Forms.Label();
            this.lblClientNameText = new System.Windows.Forms.Label();
            this.lblAccountText = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblOpening = new System.Windows.Forms.Label();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.lblSizeDirection = new System.Windows.Forms.Label();
            this.lblMarket = new System.Windows.Forms.Label();
            this.lblPositionID = new System.Windows.Forms.Label();
            this.lblTradeDate = new System.Windows.Forms.Label();
            this.lblClientname = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.textBoxDealID = new System.Windows.Forms.TextBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.panelSplits = new System.Windows.Forms.Panel();
            this.betSplitGridControl = new L2.CommonControls.BetSplits.Grid.BetSplitGridControlDex();
            this.statusImageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new GraphicsButton();
            this.btnSplit = new GraphicsButton();
            this.tradeStatus = new TradeStatus();
            this.GrpTradeDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.betSplitBindingSource)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.panelSplits.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpTradeDetails
            // 
            this.GrpTradeDetails.BackColor = System.Drawing.Color.Transparent;
            this.GrpTradeDetails.Controls.Add(this.lblLimitText);
            this.GrpTradeDetails.Controls.Add(this.lblLimit);
            this.GrpTradeDetails.Controls.Add(this.lblStopText);
            this.GrpTradeDetails.Controls.Add(this.lblStop);
            this.GrpTradeDetails.Controls.Add(this.lblCurrentText);
            this.GrpTradeDetails.Controls.Add(this.lblOpeningText);
            this.GrpTradeDetails.Controls.Add(this.lblSizeDirectionText);
            this.GrpTradeDetails.Controls.Add(this.lblPromptText);
            this.GrpTradeDetails.Controls.Add(this.lblMarketText);
            this.GrpTradeDetails.Controls.Add(this.lblPositionIdText);
            this.GrpTradeDetails.Controls.Add(this.lblTradeDateText);
            this.GrpTradeDetails.Controls.Add(this.lblClientNameText);
            this.GrpTradeDetails.Controls.Add(this.lblAccountText);
            this.GrpTradeDetails.Controls.Add(this.lblCurrent);
            this.GrpTradeDetails.Controls.Add(this.lblOpening);
            this.GrpTradeDetails.Controls.Add(this.lblPrompt);
            this.GrpTradeDetails.Controls.Add(this.lblSizeDirection);
            this.GrpTradeDetails.Controls.Add(this.lblMarket);
            this.GrpTradeDetails.Controls.Add(this.lblPositionID);
            this.GrpTradeDetails.Controls.Add(this.lblTradeDate);
            this.GrpTradeDetails.Controls.Add(this.lblClientname);
            this.GrpTradeDetails.Controls.Add(this.lblAccount);
            this.GrpTradeDetails.Controls.Add(this.textBoxDealID);
            this.GrpTradeDetails.ForeColor = System.Drawing.Color.White;
            this.GrpTradeDetails.Location = new System.Drawing.Point(3, 3);
            this.GrpTradeDetails.Name = "GrpTradeDetails";
            this.GrpTradeDetails.Size = new System.Drawing.Size(698, 153);
            this.GrpTradeDetails.TabIndex = 0;
            this.GrpTradeDetails.TabStop = false;
            this.GrpTradeDetails.Text = "Trade Details:";
            // 
            // lblLimitText
            // 
            this.lblLimitText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLimitText.AutoSize = true;
            this.lblLimitText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "Limit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblLimitText.ForeColor = System.Drawing.Color.White;
            this.lblLimitText.Location = new System.Drawing.Point(653, 125);
            this.lblLimitText.Name = "lblLimitText";
            this.lblLimitText.Size = new System.Drawing.Size(0, 13);
            this.lblLimitText.TabIndex = 31;
            // 
            // betSplitBindingSource
            // 
            this.betSplitBindingSource.DataSource = typeof(L2.CommonControls.BetSplits.BetSplitModel);
            // 
            // lblLimit
            // 
            this.lblLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLimit.AutoSize = true;
            this.lblLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimit.Location = new System.Drawing.Point(616, 125);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(37, 13);
            this.lblLimit.TabIndex = 29;
            this.lblLimit.Text = "Limit:";
            // 
            // lblStopText
            // 
            this.lblStopText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStopText.AutoSize = true;
            this.lblStopText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "Stop", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblStopText.ForeColor = System.Drawing.Color.White;
            this.lblStopText.Location = new System.Drawing.Point(572, 126);
            this.lblStopText.Name = "lblStopText";
            this.lblStopText.Size = new System.Drawing.Size(0, 13);
            this.lblStopText.TabIndex = 27;
            // 
            // lblStop
            // 
            this.lblStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStop.AutoSize = true;
            this.lblStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStop.Location = new System.Drawing.Point(537, 125);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(37, 13);
            this.lblStop.TabIndex = 25;
            this.lblStop.Text = "Stop:";
            // 
            // lblCurrentText
            // 
            this.lblCurrentText.AutoSize = true;
            this.lblCurrentText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "CurrentLevel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblCurrentText.ForeColor = System.Drawing.Color.White;
            this.lblCurrentText.Location = new System.Drawing.Point(477, 102);
            this.lblCurrentText.Name = "lblCurrentText";
            this.lblCurrentText.Size = new System.Drawing.Size(0, 13);
            this.lblCurrentText.TabIndex = 24;
            // 
            // lblOpeningText
            // 
            this.lblOpeningText.AutoSize = true;
            this.lblOpeningText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "OpeningLevel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblOpeningText.ForeColor = System.Drawing.Color.White;
            this.lblOpeningText.Location = new System.Drawing.Point(477, 78);
            this.lblOpeningText.Name = "lblOpeningText";
            this.lblOpeningText.Size = new System.Drawing.Size(0, 13);
            this.lblOpeningText.TabIndex = 23;
            // 
            // lblSizeDirectionText
            // 
            this.lblSizeDirectionText.AutoSize = true;
            this.lblSizeDirectionText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "DealSize", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblSizeDirectionText.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", this.betSplitBindingSource, "DealSize", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblSizeDirectionText.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", this.betSplitBindingSource, "DealSize", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblSizeDirectionText.ForeColor = System.Drawing.Color.White;
            this.lblSizeDirectionText.Location = new System.Drawing.Point(477, 51);
            this.lblSizeDirectionText.Name = "lblSizeDirectionText";
            this.lblSizeDirectionText.Size = new System.Drawing.Size(0, 13);
            this.lblSizeDirectionText.TabIndex = 22;
            // 
            // lblPromptText
            // 
            this.lblPromptText.AutoSize = true;
            this.lblPromptText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "Prompt", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblPromptText.ForeColor = System.Drawing.Color.White;
            this.lblPromptText.Location = new System.Drawing.Point(477, 28);
            this.lblPromptText.Name = "lblPromptText";
            this.lblPromptText.Size = new System.Drawing.Size(0, 13);
            this.lblPromptText.TabIndex = 21;
            // 
            // lblMarketText
            // 
            this.lblMarketText.AutoSize = true;
            this.lblMarketText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "Market", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblMarketText.ForeColor = System.Drawing.Color.White;
            this.lblMarketText.Location = new System.Drawing.Point(93, 126);
            this.lblMarketText.Name = "lblMarketText";
            this.lblMarketText.Size = new System.Drawing.Size(0, 13);
            this.lblMarketText.TabIndex = 20;
            // 
            // lblPositionIdText
            // 
            this.lblPositionIdText.Location = new System.Drawing.Point(0, 0);
            this.lblPositionIdText.Name = "lblPositionIdText";
            this.lblPositionIdText.Size = new System.Drawing.Size(100, 23);
            this.lblPositionIdText.TabIndex = 32;
            // 
            // lblTradeDateText
            // 
            this.lblTradeDateText.AutoSize = true;
            this.lblTradeDateText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "TradeDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblTradeDateText.ForeColor = System.Drawing.Color.White;
            this.lblTradeDateText.Location = new System.Drawing.Point(93, 78);
            this.lblTradeDateText.Name = "lblTradeDateText";
            this.lblTradeDateText.Size = new System.Drawing.Size(0, 13);
            this.lblTradeDateText.TabIndex = 18;
            // 
            // lblClientNameText
            // 
            this.lblClientNameText.AutoSize = true;
            this.lblClientNameText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "ClientName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblClientNameText.ForeColor = System.Drawing.Color.White;
            this.lblClientNameText.Location = new System.Drawing.Point(93, 51);
            this.lblClientNameText.Name = "lblClientNameText";
            this.lblClientNameText.Size = new System.Drawing.Size(0, 13);
            this.lblClientNameText.TabIndex = 17;
            // 
            // lblAccountText
            // 
            this.lblAccountText.AutoSize = true;
            this.lblAccountText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "AccountId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblAccountText.ForeColor = System.Drawing.Color.White;
            this.lblAccountText.Location = new System.Drawing.Point(93, 28);
            this.lblAccountText.Name = "lblAccountText";
            this.lblAccountText.Size = new System.Drawing.Size(0, 13);
            this.lblAccountText.TabIndex = 16;
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrent.Location = new System.Drawing.Point(381, 102);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(73, 13);
            this.lblCurrent.TabIndex = 15;
            this.lblCurrent.Text = "Current Level:";
            // 
            // lblOpening
            // 
            this.lblOpening.AutoSize = true;
            this.lblOpening.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpening.Location = new System.Drawing.Point(381, 78);
            this.lblOpening.Name = "lblOpening";
            this.lblOpening.Size = new System.Drawing.Size(75, 13);
            this.lblOpening.TabIndex = 13;
            this.lblOpening.Text = "Opening level:";
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrompt.Location = new System.Drawing.Point(381, 28);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(43, 13);
            this.lblPrompt.TabIndex = 11;
            this.lblPrompt.Text = "Prompt:";
            // 
            // lblSizeDirection
            // 
            this.lblSizeDirection.AutoSize = true;
            this.lblSizeDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSizeDirection.Location = new System.Drawing.Point(381, 51);
            this.lblSizeDirection.Name = "lblSizeDirection";
            this.lblSizeDirection.Size = new System.Drawing.Size(77, 13);
            this.lblSizeDirection.TabIndex = 9;
            this.lblSizeDirection.Text = "Size/Direction:";
            // 
            // lblMarket
            // 
            this.lblMarket.AutoSize = true;
            this.lblMarket.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarket.Location = new System.Drawing.Point(9, 126);
            this.lblMarket.Name = "lblMarket";
            this.lblMarket.Size = new System.Drawing.Size(43, 13);
            this.lblMarket.TabIndex = 7;
            this.lblMarket.Text = "Market:";
            // 
            // lblPositionID
            // 
            this.lblPositionID.AutoSize = true;
            this.lblPositionID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPositionID.Location = new System.Drawing.Point(9, 102);
            this.lblPositionID.Name = "lblPositionID";
            this.lblPositionID.Size = new System.Drawing.Size(44, 13);
            this.lblPositionID.TabIndex = 5;
            this.lblPositionID.Text = "Deal Id:";
            // 
            // lblTradeDate
            // 
            this.lblTradeDate.AutoSize = true;
            this.lblTradeDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTradeDate.Location = new System.Drawing.Point(6, 78);
            this.lblTradeDate.Name = "lblTradeDate";
            this.lblTradeDate.Size = new System.Drawing.Size(64, 13);
            this.lblTradeDate.TabIndex = 3;
            this.lblTradeDate.Text = "Trade Date:";
            // 
            // lblClientname
            // 
            this.lblClientname.AutoSize = true;
            this.lblClientname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientname.Location = new System.Drawing.Point(6, 51);
            this.lblClientname.Name = "lblClientname";
            this.lblClientname.Size = new System.Drawing.Size(67, 13);
            this.lblClientname.TabIndex = 1;
            this.lblClientname.Text = "Client Name:";
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.BackColor = System.Drawing.Color.Black;
            this.lblAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccount.ForeColor = System.Drawing.Color.White;
            this.lblAccount.Location = new System.Drawing.Point(6, 28);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(57, 13);
            this.lblAccount.TabIndex = 0;
            this.lblAccount.Text = "Client A/c:";
            // 
            // textBoxDealID
            // 
            this.textBoxDealID.BackColor = System.Drawing.Color.Black;
            this.textBoxDealID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDealID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.betSplitBindingSource, "DealId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxDealID.ForeColor = System.Drawing.Color.White;
            this.textBoxDealID.Location = new System.Drawing.Point(96, 102);
            this.textBoxDealID.Name = "textBoxDealID";
            this.textBoxDealID.ReadOnly = true;
            this.textBoxDealID.Size = new System.Drawing.Size(130, 13);
            this.textBoxDealID.TabIndex = 19;
            this.textBoxDealID.Text = "Placeholder Deal ID";
            // 
            // pnlDetails
            // 
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Controls.Add(this.GrpTradeDetails);
            this.pnlDetails.Location = new System.Drawing.Point(12, 12);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(706, 169);
            this.pnlDetails.TabIndex = 1;
            // 
            // panelSplits
            // 
            this.panelSplits.BackColor = System.Drawing.Color.Transparent;
            this.panelSplits.Controls.Add(this.betSplitGridControl);
            this.panelSplits.Location = new System.Drawing.Point(12, 198);
            this.panelSplits.Name = "panelSplits";
            this.panelSplits.Size = new System.Drawing.Size(706, 251);
            this.panelSplits.TabIndex = 2;
            // 
            // betSplitGridControl
            // 
            this.betSplitGridControl.BackColor = System.Drawing.Color.Transparent;
            this.betSplitGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.betSplitGridControl.Location = new System.Drawing.Point(0, 0);
            this.betSplitGridControl.Name = "betSplitGridControl";
            this.betSplitGridControl.Size = new System.Drawing.Size(706, 251);
            this.betSplitGridControl.TabIndex = 0;
            // 
            // statusImageList
            // 
            this.statusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImageList.ImageStream")));
            this.statusImageList.TransparentColor = System.Drawing.Color.Black;
            this.statusImageList.Images.SetKeyName(0, "icon_confirm.png");
            this.statusImageList.Images.SetKeyName(1, "icon_reject.png");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSplit);
            this.pnlButtons.Location = new System.Drawing.Point(561, 458);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(152, 36);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Disabled = null;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(15, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnCancel.Size = new System.Drawing.Size(62, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSplit
            // 
            this.btnSplit.AllowKeyboard = true;
            this.btnSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSplit.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnSplit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSplit.Disabled = null;
            this.btnSplit.DrawDropDownArrow = false;
            this.btnSplit.DrawFocusRectangle = false;
            this.btnSplit.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnSplit.Icon = null;
            this.btnSplit.LabelColor = System.Drawing.Color.White;
            this.btnSplit.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplit.LabelText = "Split";
            this.btnSplit.Location = new System.Drawing.Point(83, 3);
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnSplit.Size = new System.Drawing.Size(62, 30);
            this.btnSplit.TabIndex = 0;
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // tradeStatus
            // 
            this.tradeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tradeStatus.BackColor = System.Drawing.Color.Transparent;
            this.tradeStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tradeStatus.Location = new System.Drawing.Point(12, 461);
            this.tradeStatus.Name = "tradeStatus";
            this.tradeStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tradeStatus.Size = new System.Drawing.Size(543, 33);
            this.tradeStatus.TabIndex = 4;
            this.tradeStatus.TimeoutPeriod = 5000;
            this.tradeStatus.TimerEnabled = false;
            // 
            // BetSplitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(725, 503);
            this.Controls.Add(this.tradeStatus);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.panelSplits);
            this.Controls.Add(this.pnlDetails);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BetSplitFormDex";
            this.Text = "Deal Split - Detail";
            this.GrpTradeDetails.ResumeLayout(false);
            this.GrpTradeDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.betSplitBindingSource)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.panelSplits.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
