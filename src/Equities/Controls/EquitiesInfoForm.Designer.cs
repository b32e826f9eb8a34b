namespace L2.CommonControls.Equities.Controls
{
    partial class EquitiesInfoForm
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
            this.panelWithBorderYellowStrip = new PanelWithBorder();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblReserve = new System.Windows.Forms.Label();
            this.lblReserveTitle = new System.Windows.Forms.Label();
            this.lblEMS = new System.Windows.Forms.Label();
            this.lblADT = new System.Windows.Forms.Label();
            this.lblEMSTitle = new System.Windows.Forms.Label();
            this.lblADTTitle = new System.Windows.Forms.Label();
            this.lblCrest = new System.Windows.Forms.Label();
            this.lblCrestTitle = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblSegment = new System.Windows.Forms.Label();
            this.lblSector = new System.Windows.Forms.Label();
            this.lblISIN = new System.Windows.Forms.Label();
            this.lblCountryTitle = new System.Windows.Forms.Label();
            this.lblSegmentTitle = new System.Windows.Forms.Label();
            this.lblSectorTitle = new System.Windows.Forms.Label();
            this.lblISINtitle = new System.Windows.Forms.Label();
            this.sectionControlDealTicket = new SectionControl();
            this.lblCurrencyTitle = new System.Windows.Forms.Label();
            this.lblExchange = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.lblExchangeTitle = new System.Windows.Forms.Label();
            this.graphicsButton1 = new GraphicsButton();
            this.panelWithBorderYellowStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWithBorderYellowStrip
            // 
            this.panelWithBorderYellowStrip.BackColor = System.Drawing.Color.Transparent;
            this.panelWithBorderYellowStrip.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorderYellowStrip.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.panelWithBorderYellowStrip.BorderThickness = 1u;
            this.panelWithBorderYellowStrip.Controls.Add(this.linkLabel1);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblReserve);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblReserveTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblEMS);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblADT);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblEMSTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblADTTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblCrest);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblCrestTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblCountry);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblSegment);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblSector);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblISIN);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblCountryTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblSegmentTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblSectorTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblISINtitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.sectionControlDealTicket);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblCurrencyTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblExchange);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblCurrency);
            this.panelWithBorderYellowStrip.Controls.Add(this.lblExchangeTitle);
            this.panelWithBorderYellowStrip.Controls.Add(this.graphicsButton1);
            this.panelWithBorderYellowStrip.GradientBackground = true;
            this.panelWithBorderYellowStrip.Location = new System.Drawing.Point(0, 1);
            this.panelWithBorderYellowStrip.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorderYellowStrip.Name = "panelWithBorderYellowStrip";
            this.panelWithBorderYellowStrip.Size = new System.Drawing.Size(398, 129);
            this.panelWithBorderYellowStrip.TabIndex = 7;
            this.panelWithBorderYellowStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(169, 97);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(59, 17);
            this.linkLabel1.TabIndex = 28;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Key Info";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // lblReserve
            // 
            this.lblReserve.AutoSize = true;
            this.lblReserve.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReserve.ForeColor = System.Drawing.Color.White;
            this.lblReserve.Location = new System.Drawing.Point(291, 64);
            this.lblReserve.Name = "lblReserve";
            this.lblReserve.Size = new System.Drawing.Size(59, 16);
            this.lblReserve.TabIndex = 27;
            this.lblReserve.Text = "No Data";
            // 
            // lblReserveTitle
            // 
            this.lblReserveTitle.AutoSize = true;
            this.lblReserveTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReserveTitle.ForeColor = System.Drawing.Color.White;
            this.lblReserveTitle.Location = new System.Drawing.Point(139, 64);
            this.lblReserveTitle.Name = "lblReserveTitle";
            this.lblReserveTitle.Size = new System.Drawing.Size(189, 16);
            this.lblReserveTitle.TabIndex = 26;
            this.lblReserveTitle.Text = "Min. Reserve Order Value";
            // 
            // lblEMS
            // 
            this.lblEMS.AutoSize = true;
            this.lblEMS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEMS.ForeColor = System.Drawing.Color.White;
            this.lblEMS.Location = new System.Drawing.Point(323, 30);
            this.lblEMS.Name = "lblEMS";
            this.lblEMS.Size = new System.Drawing.Size(59, 16);
            this.lblEMS.TabIndex = 25;
            this.lblEMS.Text = "No Data";
            this.lblEMS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblADT
            // 
            this.lblADT.AutoSize = true;
            this.lblADT.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADT.ForeColor = System.Drawing.Color.White;
            this.lblADT.Location = new System.Drawing.Point(323, 47);
            this.lblADT.Name = "lblADT";
            this.lblADT.Size = new System.Drawing.Size(59, 16);
            this.lblADT.TabIndex = 24;
            this.lblADT.Text = "No Data";
            this.lblADT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblEMSTitle
            // 
            this.lblEMSTitle.AutoSize = true;
            this.lblEMSTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEMSTitle.ForeColor = System.Drawing.Color.White;
            this.lblEMSTitle.Location = new System.Drawing.Point(291, 30);
            this.lblEMSTitle.Name = "lblEMSTitle";
            this.lblEMSTitle.Size = new System.Drawing.Size(39, 16);
            this.lblEMSTitle.TabIndex = 22;
            this.lblEMSTitle.Text = "EMS";
            this.lblEMSTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblADTTitle
            // 
            this.lblADTTitle.AutoSize = true;
            this.lblADTTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADTTitle.ForeColor = System.Drawing.Color.White;
            this.lblADTTitle.Location = new System.Drawing.Point(291, 47);
            this.lblADTTitle.Name = "lblADTTitle";
            this.lblADTTitle.Size = new System.Drawing.Size(35, 16);
            this.lblADTTitle.TabIndex = 21;
            this.lblADTTitle.Text = "ADT";
            this.lblADTTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblCrest
            // 
            this.lblCrest.AutoSize = true;
            this.lblCrest.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCrest.ForeColor = System.Drawing.Color.White;
            this.lblCrest.Location = new System.Drawing.Point(182, 47);
            this.lblCrest.Name = "lblCrest";
            this.lblCrest.Size = new System.Drawing.Size(59, 16);
            this.lblCrest.TabIndex = 19;
            this.lblCrest.Text = "No Data";
            this.lblCrest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblCrestTitle
            // 
            this.lblCrestTitle.AutoSize = true;
            this.lblCrestTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCrestTitle.ForeColor = System.Drawing.Color.White;
            this.lblCrestTitle.Location = new System.Drawing.Point(139, 47);
            this.lblCrestTitle.Name = "lblCrestTitle";
            this.lblCrestTitle.Size = new System.Drawing.Size(46, 16);
            this.lblCrestTitle.TabIndex = 17;
            this.lblCrestTitle.Text = "Crest";
            this.lblCrestTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountry.ForeColor = System.Drawing.Color.White;
            this.lblCountry.Location = new System.Drawing.Point(66, 47);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(59, 16);
            this.lblCountry.TabIndex = 15;
            this.lblCountry.Text = "No Data";
            this.lblCountry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblSegment
            // 
            this.lblSegment.AutoSize = true;
            this.lblSegment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegment.ForeColor = System.Drawing.Color.White;
            this.lblSegment.Location = new System.Drawing.Point(73, 64);
            this.lblSegment.Name = "lblSegment";
            this.lblSegment.Size = new System.Drawing.Size(59, 16);
            this.lblSegment.TabIndex = 14;
            this.lblSegment.Text = "No Data";
            this.lblSegment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblSector
            // 
            this.lblSector.AutoSize = true;
            this.lblSector.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSector.ForeColor = System.Drawing.Color.White;
            this.lblSector.Location = new System.Drawing.Point(60, 81);
            this.lblSector.Name = "lblSector";
            this.lblSector.Size = new System.Drawing.Size(59, 16);
            this.lblSector.TabIndex = 13;
            this.lblSector.Text = "No Data";
            this.lblSector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblISIN
            // 
            this.lblISIN.AutoSize = true;
            this.lblISIN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblISIN.ForeColor = System.Drawing.Color.White;
            this.lblISIN.Location = new System.Drawing.Point(42, 98);
            this.lblISIN.Name = "lblISIN";
            this.lblISIN.Size = new System.Drawing.Size(59, 16);
            this.lblISIN.TabIndex = 12;
            this.lblISIN.Text = "No Data";
            this.lblISIN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblCountryTitle
            // 
            this.lblCountryTitle.AutoSize = true;
            this.lblCountryTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountryTitle.ForeColor = System.Drawing.Color.White;
            this.lblCountryTitle.Location = new System.Drawing.Point(12, 47);
            this.lblCountryTitle.Name = "lblCountryTitle";
            this.lblCountryTitle.Size = new System.Drawing.Size(63, 16);
            this.lblCountryTitle.TabIndex = 10;
            this.lblCountryTitle.Text = "Country";
            this.lblCountryTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblSegmentTitle
            // 
            this.lblSegmentTitle.AutoSize = true;
            this.lblSegmentTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegmentTitle.ForeColor = System.Drawing.Color.White;
            this.lblSegmentTitle.Location = new System.Drawing.Point(12, 64);
            this.lblSegmentTitle.Name = "lblSegmentTitle";
            this.lblSegmentTitle.Size = new System.Drawing.Size(70, 16);
            this.lblSegmentTitle.TabIndex = 9;
            this.lblSegmentTitle.Text = "Segment";
            this.lblSegmentTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblSectorTitle
            // 
            this.lblSectorTitle.AutoSize = true;
            this.lblSectorTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSectorTitle.ForeColor = System.Drawing.Color.White;
            this.lblSectorTitle.Location = new System.Drawing.Point(12, 81);
            this.lblSectorTitle.Name = "lblSectorTitle";
            this.lblSectorTitle.Size = new System.Drawing.Size(54, 16);
            this.lblSectorTitle.TabIndex = 8;
            this.lblSectorTitle.Text = "Sector";
            this.lblSectorTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblISINtitle
            // 
            this.lblISINtitle.AutoSize = true;
            this.lblISINtitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblISINtitle.ForeColor = System.Drawing.Color.White;
            this.lblISINtitle.Location = new System.Drawing.Point(12, 98);
            this.lblISINtitle.Name = "lblISINtitle";
            this.lblISINtitle.Size = new System.Drawing.Size(35, 16);
            this.lblISINtitle.TabIndex = 7;
            this.lblISINtitle.Text = "ISIN";
            this.lblISINtitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // sectionControlDealTicket
            // 
            this.sectionControlDealTicket.BackColor = System.Drawing.Color.Black;
            this.sectionControlDealTicket.BorderColor = System.Drawing.Color.Gray;
            this.sectionControlDealTicket.BordersToPaint = BaseControl.EBorders.ALL;
            this.sectionControlDealTicket.BorderThickness = 1u;
            this.sectionControlDealTicket.ColourOfBottomHalf = System.Drawing.Color.FromArgb(34, 34, 34);
            this.sectionControlDealTicket.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(78, 78, 78);
            this.sectionControlDealTicket.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(34, 34, 34);
            this.sectionControlDealTicket.ExpandState = SectionControl.State.Contracted;
            this.sectionControlDealTicket.ExpansionAllowed = true;
            this.sectionControlDealTicket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionControlDealTicket.ForeColor = System.Drawing.Color.White;
            this.sectionControlDealTicket.HighlightEnabled = false;
            this.sectionControlDealTicket.Location = new System.Drawing.Point(0, 0);
            this.sectionControlDealTicket.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControlDealTicket.Name = "sectionControlDealTicket";
            this.sectionControlDealTicket.ResetButtonVisible = false;
            this.sectionControlDealTicket.ShowArrow = false;
            this.sectionControlDealTicket.Size = new System.Drawing.Size(398, 20);
            this.sectionControlDealTicket.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.sectionControlDealTicket.TabIndex = 6;
            this.sectionControlDealTicket.Title = "Information";
            this.sectionControlDealTicket.TitleCenter = "";
            this.sectionControlDealTicket.TitleCenterColor = System.Drawing.Color.White;
            this.sectionControlDealTicket.TitleColour = System.Drawing.Color.White;
            this.sectionControlDealTicket.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.sectionControlDealTicket.TitleImage = null;
            this.sectionControlDealTicket.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.sectionControlDealTicket.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblCurrencyTitle
            // 
            this.lblCurrencyTitle.AutoSize = true;
            this.lblCurrencyTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrencyTitle.ForeColor = System.Drawing.Color.White;
            this.lblCurrencyTitle.Location = new System.Drawing.Point(12, 30);
            this.lblCurrencyTitle.Name = "lblCurrencyTitle";
            this.lblCurrencyTitle.Size = new System.Drawing.Size(72, 16);
            this.lblCurrencyTitle.TabIndex = 5;
            this.lblCurrencyTitle.Text = "Currency";
            this.lblCurrencyTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblExchange
            // 
            this.lblExchange.AutoSize = true;
            this.lblExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchange.ForeColor = System.Drawing.Color.White;
            this.lblExchange.Location = new System.Drawing.Point(201, 30);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(76, 16);
            this.lblExchange.TabIndex = 3;
            this.lblExchange.Text = "L - London";
            this.lblExchange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrency.ForeColor = System.Drawing.Color.White;
            this.lblCurrency.Location = new System.Drawing.Point(74, 30);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(59, 16);
            this.lblCurrency.TabIndex = 4;
            this.lblCurrency.Text = "No Data";
            this.lblCurrency.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // lblExchangeTitle
            // 
            this.lblExchangeTitle.AutoSize = true;
            this.lblExchangeTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchangeTitle.ForeColor = System.Drawing.Color.White;
            this.lblExchangeTitle.Location = new System.Drawing.Point(139, 30);
            this.lblExchangeTitle.Name = "lblExchangeTitle";
            this.lblExchangeTitle.Size = new System.Drawing.Size(77, 16);
            this.lblExchangeTitle.TabIndex = 4;
            this.lblExchangeTitle.Text = "Exchange";
            this.lblExchangeTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphicsButton1_MouseDown);
            // 
            // graphicsButton1
            // 
            this.graphicsButton1.AllowKeyboard = true;
            this.graphicsButton1.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.graphicsButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButton1.Disabled = null;
            this.graphicsButton1.DrawDropDownArrow = false;
            this.graphicsButton1.DrawFocusRectangle = false;
            this.graphicsButton1.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.graphicsButton1.Icon = null;
            this.graphicsButton1.LabelColor = System.Drawing.Color.White;
            this.graphicsButton1.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButton1.LabelText = "OK";
            this.graphicsButton1.Location = new System.Drawing.Point(338, 99);
            this.graphicsButton1.Name = "graphicsButton1";
            this.graphicsButton1.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.graphicsButton1.Size = new System.Drawing.Size(47, 21);
            this.graphicsButton1.TabIndex = 1;
            this.graphicsButton1.Click += new System.EventHandler(this.graphicsButton1_Click);
            // 
            // EquitiesInfoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(399, 131);
            this.Controls.Add(this.panelWithBorderYellowStrip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EquitiesInfoForm";
            this.ShowInTaskbar = false;
            this.panelWithBorderYellowStrip.ResumeLayout(false);
            this.panelWithBorderYellowStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelWithBorder panelWithBorderYellowStrip;
        private SectionControl sectionControlDealTicket;
        private GraphicsButton graphicsButton1;
        private System.Windows.Forms.Label lblCurrencyTitle;
        private System.Windows.Forms.Label lblExchange;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblExchangeTitle;
        private System.Windows.Forms.Label lblCountryTitle;
        private System.Windows.Forms.Label lblSegmentTitle;
        private System.Windows.Forms.Label lblSectorTitle;
        private System.Windows.Forms.Label lblISINtitle;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblSegment;
        private System.Windows.Forms.Label lblSector;
        private System.Windows.Forms.Label lblISIN;
        private System.Windows.Forms.Label lblCrest;
        private System.Windows.Forms.Label lblCrestTitle;
        private System.Windows.Forms.Label lblEMS;
        private System.Windows.Forms.Label lblADT;
        private System.Windows.Forms.Label lblEMSTitle;
        private System.Windows.Forms.Label lblADTTitle;
        private System.Windows.Forms.Label lblReserve;
        private System.Windows.Forms.Label lblReserveTitle;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
