namespace L2.CommonControls.TradeReport
{
    public partial class TRConfirmForm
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitleMarket = new System.Windows.Forms.Label();
            this.lblTitleOrderType = new System.Windows.Forms.Label();
            this.lblTitleSettlement = new System.Windows.Forms.Label();
            this.lblMarket = new System.Windows.Forms.Label();
            this.lblOrderType = new System.Windows.Forms.Label();
            this.lblBuyOrSell = new System.Windows.Forms.Label();
            this.lblTitleAccount = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblAt = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.btnProceed = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.lblQty = new System.Windows.Forms.Label();
            this.lblTitleTranche = new System.Windows.Forms.Label();
            this.lblTranche = new System.Windows.Forms.Label();
            this.lblConsiderationTitle = new System.Windows.Forms.Label();
            this.lblConsideration = new System.Windows.Forms.Label();
            this.panelWithBorder1 = new L2.CommonControls.PanelWithBorder();
            this.lblCounterparty = new System.Windows.Forms.Label();
            this.lblCounterpartyTitle = new System.Windows.Forms.Label();
            this.titleSectionCtrl = new L2.CommonControls.SectionControl();
            this.lblSettlementDate = new System.Windows.Forms.Label();
            this.lblSettlementIncrement = new System.Windows.Forms.Label();
            this.graphicsButtonCommissionOverride = new L2.CommonControls.GraphicsButton();
            this.panelWithBorder1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitleMarket
            // 
            this.lblTitleMarket.AutoSize = true;
            this.lblTitleMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleMarket.ForeColor = System.Drawing.Color.White;
            this.lblTitleMarket.Location = new System.Drawing.Point(144, 33);
            this.lblTitleMarket.Name = "lblTitleMarket";
            this.lblTitleMarket.Size = new System.Drawing.Size(49, 14);
            this.lblTitleMarket.TabIndex = 4;
            this.lblTitleMarket.Text = "Market:";
            this.lblTitleMarket.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblTitleOrderType
            // 
            this.lblTitleOrderType.AutoSize = true;
            this.lblTitleOrderType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleOrderType.ForeColor = System.Drawing.Color.White;
            this.lblTitleOrderType.Location = new System.Drawing.Point(144, 51);
            this.lblTitleOrderType.Name = "lblTitleOrderType";
            this.lblTitleOrderType.Size = new System.Drawing.Size(71, 14);
            this.lblTitleOrderType.TabIndex = 5;
            this.lblTitleOrderType.Text = "Order Type:";
            this.lblTitleOrderType.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblTitleSettlement
            // 
            this.lblTitleSettlement.AutoSize = true;
            this.lblTitleSettlement.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleSettlement.ForeColor = System.Drawing.Color.White;
            this.lblTitleSettlement.Location = new System.Drawing.Point(144, 87);
            this.lblTitleSettlement.Name = "lblTitleSettlement";
            this.lblTitleSettlement.Size = new System.Drawing.Size(71, 14);
            this.lblTitleSettlement.TabIndex = 6;
            this.lblTitleSettlement.Text = "Settlement:";
            this.lblTitleSettlement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblMarket
            // 
            this.lblMarket.AutoSize = true;
            this.lblMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMarket.ForeColor = System.Drawing.Color.White;
            this.lblMarket.Location = new System.Drawing.Point(243, 33);
            this.lblMarket.Name = "lblMarket";
            this.lblMarket.Size = new System.Drawing.Size(39, 14);
            this.lblMarket.TabIndex = 9;
            this.lblMarket.Text = "VOD.L";
            this.lblMarket.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblOrderType
            // 
            this.lblOrderType.AutoSize = true;
            this.lblOrderType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderType.ForeColor = System.Drawing.Color.White;
            this.lblOrderType.Location = new System.Drawing.Point(243, 51);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Size = new System.Drawing.Size(70, 14);
            this.lblOrderType.TabIndex = 10;
            this.lblOrderType.Text = "Trade Report";
            this.lblOrderType.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblBuyOrSell
            // 
            this.lblBuyOrSell.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuyOrSell.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblBuyOrSell.Location = new System.Drawing.Point(4, 29);
            this.lblBuyOrSell.Name = "lblBuyOrSell";
            this.lblBuyOrSell.Size = new System.Drawing.Size(134, 23);
            this.lblBuyOrSell.TabIndex = 80;
            this.lblBuyOrSell.Text = "Bought";
            this.lblBuyOrSell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBuyOrSell.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblTitleAccount
            // 
            this.lblTitleAccount.AutoSize = true;
            this.lblTitleAccount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleAccount.ForeColor = System.Drawing.Color.White;
            this.lblTitleAccount.Location = new System.Drawing.Point(144, 69);
            this.lblTitleAccount.Name = "lblTitleAccount";
            this.lblTitleAccount.Size = new System.Drawing.Size(55, 14);
            this.lblTitleAccount.TabIndex = 81;
            this.lblTitleAccount.Text = "Account:";
            this.lblTitleAccount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccount.ForeColor = System.Drawing.Color.White;
            this.lblAccount.Location = new System.Drawing.Point(243, 69);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(42, 14);
            this.lblAccount.TabIndex = 82;
            this.lblAccount.Text = "ZXXXX";
            this.lblAccount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblAt
            // 
            this.lblAt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblAt.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblAt.Location = new System.Drawing.Point(4, 80);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(134, 23);
            this.lblAt.TabIndex = 84;
            this.lblAt.Text = "@";
            this.lblAt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAt.Visible = false;
            this.lblAt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblPrice
            // 
            this.lblPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrice.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblPrice.Location = new System.Drawing.Point(3, 114);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(135, 23);
            this.lblPrice.TabIndex = 85;
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrice.Visible = false;
            this.lblPrice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // btnProceed
            // 
            this.btnProceed.AllowKeyboard = true;
            this.btnProceed.Depressed = null;
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnProceed.Disabled = null;
            this.btnProceed.DrawDropDownArrow = false;
            this.btnProceed.DrawFocusRectangle = false;
            this.btnProceed.Highlit = null;
            this.btnProceed.Icon = null;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.LabelText = "Proceed";
            this.btnProceed.Location = new System.Drawing.Point(300, 147);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Normal = null;
            this.btnProceed.Size = new System.Drawing.Size(56, 21);
            this.btnProceed.TabIndex = 2;
            this.btnProceed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GraphicsButtonProceedOnMouseClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Disabled = null;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(238, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.Size = new System.Drawing.Size(56, 21);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GraphicsButtonCancelOnMouseClick);
            // 
            // lblQty
            // 
            this.lblQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQty.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblQty.Location = new System.Drawing.Point(6, 56);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(132, 23);
            this.lblQty.TabIndex = 88;
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitleTranche
            // 
            this.lblTitleTranche.Location = new System.Drawing.Point(0, 0);
            this.lblTitleTranche.Name = "lblTitleTranche";
            this.lblTitleTranche.Size = new System.Drawing.Size(100, 23);
            this.lblTitleTranche.TabIndex = 96;
            // 
            // lblTranche
            // 
            this.lblTranche.Location = new System.Drawing.Point(0, 0);
            this.lblTranche.Name = "lblTranche";
            this.lblTranche.Size = new System.Drawing.Size(100, 23);
            this.lblTranche.TabIndex = 95;
            // 
            // lblConsiderationTitle
            // 
            this.lblConsiderationTitle.AutoSize = true;
            this.lblConsiderationTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConsiderationTitle.ForeColor = System.Drawing.Color.White;
            this.lblConsiderationTitle.Location = new System.Drawing.Point(144, 106);
            this.lblConsiderationTitle.Name = "lblConsiderationTitle";
            this.lblConsiderationTitle.Size = new System.Drawing.Size(88, 14);
            this.lblConsiderationTitle.TabIndex = 91;
            this.lblConsiderationTitle.Text = "Consideration:";
            this.lblConsiderationTitle.Visible = false;
            // 
            // lblConsideration
            // 
            this.lblConsideration.AutoSize = true;
            this.lblConsideration.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConsideration.ForeColor = System.Drawing.Color.White;
            this.lblConsideration.Location = new System.Drawing.Point(243, 106);
            this.lblConsideration.Name = "lblConsideration";
            this.lblConsideration.Size = new System.Drawing.Size(55, 14);
            this.lblConsideration.TabIndex = 92;
            this.lblConsideration.Text = "? 0000.00";
            this.lblConsideration.Visible = false;
            // 
            // panelWithBorder1
            // 
            this.panelWithBorder1.BackColor = System.Drawing.Color.Black;
            this.panelWithBorder1.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorder1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.SIDES_AND_BOTTOM;
            this.panelWithBorder1.BorderThickness = 1U;
            this.panelWithBorder1.Controls.Add(this.graphicsButtonCommissionOverride);
            this.panelWithBorder1.Controls.Add(this.lblCounterparty);
            this.panelWithBorder1.Controls.Add(this.lblCounterpartyTitle);
            this.panelWithBorder1.Controls.Add(this.titleSectionCtrl);
            this.panelWithBorder1.Controls.Add(this.lblSettlementDate);
            this.panelWithBorder1.Controls.Add(this.lblSettlementIncrement);
            this.panelWithBorder1.Controls.Add(this.lblConsideration);
            this.panelWithBorder1.Controls.Add(this.lblConsiderationTitle);
            this.panelWithBorder1.Controls.Add(this.lblTranche);
            this.panelWithBorder1.Controls.Add(this.lblTitleTranche);
            this.panelWithBorder1.Controls.Add(this.lblQty);
            this.panelWithBorder1.Controls.Add(this.btnCancel);
            this.panelWithBorder1.Controls.Add(this.btnProceed);
            this.panelWithBorder1.Controls.Add(this.lblPrice);
            this.panelWithBorder1.Controls.Add(this.lblAt);
            this.panelWithBorder1.Controls.Add(this.lblAccount);
            this.panelWithBorder1.Controls.Add(this.lblTitleAccount);
            this.panelWithBorder1.Controls.Add(this.lblBuyOrSell);
            this.panelWithBorder1.Controls.Add(this.lblOrderType);
            this.panelWithBorder1.Controls.Add(this.lblMarket);
            this.panelWithBorder1.Controls.Add(this.lblTitleSettlement);
            this.panelWithBorder1.Controls.Add(this.lblTitleOrderType);
            this.panelWithBorder1.Controls.Add(this.lblTitleMarket);
            this.panelWithBorder1.GradientBackground = false;
            this.panelWithBorder1.Location = new System.Drawing.Point(1, 0);
            this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorder1.Name = "panelWithBorder1";
            this.panelWithBorder1.Size = new System.Drawing.Size(366, 176);
            this.panelWithBorder1.TabIndex = 9;
            this.panelWithBorder1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PanelOnMouseDown);
            // 
            // lblCounterparty
            // 
            this.lblCounterparty.AutoSize = true;
            this.lblCounterparty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCounterparty.ForeColor = System.Drawing.Color.White;
            this.lblCounterparty.Location = new System.Drawing.Point(243, 124);
            this.lblCounterparty.Name = "lblCounterparty";
            this.lblCounterparty.Size = new System.Drawing.Size(42, 14);
            this.lblCounterparty.TabIndex = 99;
            this.lblCounterparty.Text = "ZXXXX";
            // 
            // lblCounterpartyTitle
            // 
            this.lblCounterpartyTitle.AutoSize = true;
            this.lblCounterpartyTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCounterpartyTitle.ForeColor = System.Drawing.Color.White;
            this.lblCounterpartyTitle.Location = new System.Drawing.Point(144, 124);
            this.lblCounterpartyTitle.Name = "lblCounterpartyTitle";
            this.lblCounterpartyTitle.Size = new System.Drawing.Size(83, 14);
            this.lblCounterpartyTitle.TabIndex = 98;
            this.lblCounterpartyTitle.Text = "Counterparty:";
            this.lblCounterpartyTitle.Visible = false;
            // 
            // titleSectionCtrl
            // 
            this.titleSectionCtrl.BackColor = System.Drawing.Color.Black;
            this.titleSectionCtrl.BorderColor = System.Drawing.Color.Gray;
            this.titleSectionCtrl.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
            this.titleSectionCtrl.BorderThickness = 0U;
            this.titleSectionCtrl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94)))));
            this.titleSectionCtrl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.titleSectionCtrl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(54)))), ((int)(((byte)(54)))));
            this.titleSectionCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleSectionCtrl.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
            this.titleSectionCtrl.ExpansionAllowed = true;
            this.titleSectionCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleSectionCtrl.ForeColor = System.Drawing.Color.White;
            this.titleSectionCtrl.HighlightEnabled = false;
            this.titleSectionCtrl.Location = new System.Drawing.Point(0, 0);
            this.titleSectionCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.titleSectionCtrl.Name = "titleSectionCtrl";
            this.titleSectionCtrl.ResetButtonVisible = false;
            this.titleSectionCtrl.ShowArrow = false;
            this.titleSectionCtrl.Size = new System.Drawing.Size(366, 20);
            this.titleSectionCtrl.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.ALL;
            this.titleSectionCtrl.TabIndex = 97;
            this.titleSectionCtrl.Title = "Summary";
            this.titleSectionCtrl.TitleCenter = "";
            this.titleSectionCtrl.TitleCenterColor = System.Drawing.Color.White;
            this.titleSectionCtrl.TitleColour = System.Drawing.Color.White;
            this.titleSectionCtrl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.titleSectionCtrl.TitleImage = null;
            this.titleSectionCtrl.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // lblSettlementDate
            // 
            this.lblSettlementDate.AutoSize = true;
            this.lblSettlementDate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettlementDate.ForeColor = System.Drawing.Color.LemonChiffon;
            this.lblSettlementDate.Location = new System.Drawing.Point(268, 88);
            this.lblSettlementDate.Name = "lblSettlementDate";
            this.lblSettlementDate.Size = new System.Drawing.Size(69, 14);
            this.lblSettlementDate.TabIndex = 94;
            this.lblSettlementDate.Text = "(00/00/0000)";
            // 
            // lblSettlementIncrement
            // 
            this.lblSettlementIncrement.AutoSize = true;
            this.lblSettlementIncrement.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettlementIncrement.ForeColor = System.Drawing.Color.White;
            this.lblSettlementIncrement.Location = new System.Drawing.Point(243, 88);
            this.lblSettlementIncrement.Name = "lblSettlementIncrement";
            this.lblSettlementIncrement.Size = new System.Drawing.Size(26, 14);
            this.lblSettlementIncrement.TabIndex = 93;
            this.lblSettlementIncrement.Text = "T+X";
            // 
            // graphicsButtonCommissionOverride
            // 
            this.graphicsButtonCommissionOverride.AllowKeyboard = true;
            this.graphicsButtonCommissionOverride.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.graphicsButtonCommissionOverride.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.graphicsButtonCommissionOverride.Disabled = null;
            this.graphicsButtonCommissionOverride.DrawDropDownArrow = false;
            this.graphicsButtonCommissionOverride.DrawFocusRectangle = false;
            this.graphicsButtonCommissionOverride.ForeColor = System.Drawing.Color.White;
            this.graphicsButtonCommissionOverride.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.graphicsButtonCommissionOverride.Icon = null;
            this.graphicsButtonCommissionOverride.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonCommissionOverride.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonCommissionOverride.LabelText = "Comm. Override";
            this.graphicsButtonCommissionOverride.Location = new System.Drawing.Point(122, 147);
            this.graphicsButtonCommissionOverride.Name = "graphicsButtonCommissionOverride";
            this.graphicsButtonCommissionOverride.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.graphicsButtonCommissionOverride.Size = new System.Drawing.Size(110, 21);
            this.graphicsButtonCommissionOverride.TabIndex = 100;
            this.graphicsButtonCommissionOverride.Click += new System.EventHandler(this.GraphicsButtonCommissionOverrideOnClick);
            // 
            // TRConfirmForm
            // 
            this.AcceptButton = this.btnProceed;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(368, 177);
            this.Controls.Add(this.panelWithBorder1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TRConfirmForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelWithBorder1.ResumeLayout(false);
            this.panelWithBorder1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label lblTitleMarket;
        private System.Windows.Forms.Label lblTitleOrderType;
        private System.Windows.Forms.Label lblTitleSettlement;
        private System.Windows.Forms.Label lblMarket;
        private System.Windows.Forms.Label lblOrderType;
        private System.Windows.Forms.Label lblBuyOrSell;
        private System.Windows.Forms.Label lblTitleAccount;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label lblAt;
        private System.Windows.Forms.Label lblPrice;
        private GraphicsButton btnProceed;
        private GraphicsButton btnCancel;
        private System.Windows.Forms.Label lblQty;
        private System.Windows.Forms.Label lblTitleTranche;
        private System.Windows.Forms.Label lblTranche;
        private System.Windows.Forms.Label lblConsiderationTitle;
        private System.Windows.Forms.Label lblConsideration;
        private PanelWithBorder panelWithBorder1;
        private System.Windows.Forms.Label lblSettlementIncrement;
        private System.Windows.Forms.Label lblSettlementDate;
        private SectionControl titleSectionCtrl;
        private System.Windows.Forms.Label lblCounterparty;
        private System.Windows.Forms.Label lblCounterpartyTitle;
        private GraphicsButton graphicsButtonCommissionOverride;
    }
}
