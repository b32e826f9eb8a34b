namespace L2.CommonControls.TradeReport
{
    partial class TradeReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new L2.CommonControls.PanelWithBorder();
            this.miniPositions1 = new L2.CommonControls.MiniPositions.MiniPositions();
            this.orderReportControl = new L2.CommonControls.OrderReportControl();
            this.sectionControlMiniPositions = new L2.CommonControls.SectionControl();
            this.tradeReportCtrl = new L2.CommonControls.TradeReport.TradeReportControl();
            this.tradeReportSectionCtrl = new L2.CommonControls.SectionControl();
            this.yellowStripCtrl = new L2.CommonControls.YellowStripControl();
            this.panelWithBorderSearchEtc = new L2.CommonControls.PanelWithBorder();
            this.summaryPnl = new L2.CommonControls.SummaryPanel();
            this.searchBox = new L2.CommonControls.InstrumentSearch();
            this.infoHeader = new L2.CommonControls.SectionControlInformation();
            this.l2ContextMenu1 = new L2.CommonControls.L2TradingContextMenuBase();
            this.panel1.SuspendLayout();
            this.panelWithBorderSearchEtc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.BorderColor = System.Drawing.Color.Gray;
            this.panel1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panel1.BorderThickness = ((uint)(1u));
            this.panel1.Controls.Add(this.miniPositions1);
            this.panel1.Controls.Add(this.orderReportControl);
            this.panel1.Controls.Add(this.sectionControlMiniPositions);
            this.panel1.Controls.Add(this.tradeReportCtrl);
            this.panel1.Controls.Add(this.tradeReportSectionCtrl);
            this.panel1.Controls.Add(this.yellowStripCtrl);
            this.panel1.Controls.Add(this.panelWithBorderSearchEtc);
            this.panel1.Controls.Add(this.infoHeader);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.GradientBackground = false;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(409, 316);
            this.panel1.TabIndex = 10002;
            // 
            // miniPositions1
            // 
            this.miniPositions1.BackColor = System.Drawing.Color.Black;
            this.miniPositions1.Dock = System.Windows.Forms.DockStyle.Top;
            this.miniPositions1.L2OrderFix = null;
            this.miniPositions1.Location = new System.Drawing.Point(1, 163);
            this.miniPositions1.Name = "miniPositions1";
            this.miniPositions1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.miniPositions1.Size = new System.Drawing.Size(407, 121);
            this.miniPositions1.TabIndex = 10003;
            // 
            // orderReportControl
            // 
            this.orderReportControl.BackColor = System.Drawing.Color.Black;
            this.orderReportControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.orderReportControl.Enabled = false;
            this.orderReportControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.orderReportControl.ForeColor = System.Drawing.Color.White;
            this.orderReportControl.isOTC = false;
            this.orderReportControl.Location = new System.Drawing.Point(1, 283);
            this.orderReportControl.Margin = new System.Windows.Forms.Padding(0);
            this.orderReportControl.MinimumSize = new System.Drawing.Size(0, 22);
            this.orderReportControl.Name = "orderReportControl";
            this.orderReportControl.OrderState = default(L2.Business.OrderManager.Orders.EOrderState);
            this.orderReportControl.Size = new System.Drawing.Size(407, 22);
            this.orderReportControl.TabIndex = 10001;
            this.orderReportControl.TabStop = false;
            // 
            // sectionControlMiniPositions
            // 
            this.sectionControlMiniPositions.BackColor = System.Drawing.Color.Black;
            this.sectionControlMiniPositions.BorderColor = System.Drawing.Color.Gray;
            this.sectionControlMiniPositions.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
            this.sectionControlMiniPositions.BorderThickness = ((uint)(1u));
            this.sectionControlMiniPositions.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.sectionControlMiniPositions.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.sectionControlMiniPositions.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.sectionControlMiniPositions.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionControlMiniPositions.ExpandState = L2.CommonControls.SectionControl.State.Expanded;
            this.sectionControlMiniPositions.ExpansionAllowed = true;
            this.sectionControlMiniPositions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionControlMiniPositions.ForeColor = System.Drawing.Color.White;
            this.sectionControlMiniPositions.HighlightEnabled = true;
            this.sectionControlMiniPositions.Location = new System.Drawing.Point(1, 143);
            this.sectionControlMiniPositions.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControlMiniPositions.Name = "sectionControlMiniPositions";
            this.sectionControlMiniPositions.ResetButtonVisible = false;
            this.sectionControlMiniPositions.ShowArrow = true;
            this.sectionControlMiniPositions.Size = new System.Drawing.Size(407, 20);
            this.sectionControlMiniPositions.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.ALL;
            this.sectionControlMiniPositions.TabIndex = 10002;
            this.sectionControlMiniPositions.Title = "Open Positions";
            this.sectionControlMiniPositions.TitleCenter = "";
            this.sectionControlMiniPositions.TitleCenterColor = System.Drawing.Color.White;
            this.sectionControlMiniPositions.TitleColour = System.Drawing.Color.White;
            this.sectionControlMiniPositions.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.sectionControlMiniPositions.TitleImage = null;
            this.sectionControlMiniPositions.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.sectionControlMiniPositions.ExpansionChanged += new L2.CommonControls.SectionClickedDelegate(this.sectionControlMiniPositions_ExpansionChanged);
            // 
            // tradeReportCtrl
            // 
            this.tradeReportCtrl.BackColor = System.Drawing.Color.Black;
            this.tradeReportCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tradeReportCtrl.Enabled = false;
            this.tradeReportCtrl.Instrument = null;
            this.tradeReportCtrl.Location = new System.Drawing.Point(1, 133);
            this.tradeReportCtrl.Name = "tradeReportCtrl";
            this.tradeReportCtrl.OrderPrice = 0D;
            this.tradeReportCtrl.OrderSide = L2.GeneralFunctionLibrary.EnumTypes.TradeDirection.Cross;
            this.tradeReportCtrl.OrderSize = 0;
            this.tradeReportCtrl.Size = new System.Drawing.Size(407, 10);
            this.tradeReportCtrl.TabIndex = 1;
            // 
            // tradeReportSectionCtrl
            // 
            this.tradeReportSectionCtrl.BackColor = System.Drawing.Color.Black;
            this.tradeReportSectionCtrl.BorderColor = System.Drawing.Color.Gray;
            this.tradeReportSectionCtrl.BordersToPaint = L2.CommonControls.BaseControl.EBorders.TOP_AND_BOTTOM;
            this.tradeReportSectionCtrl.BorderThickness = ((uint)(1u));
            this.tradeReportSectionCtrl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.tradeReportSectionCtrl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.tradeReportSectionCtrl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.tradeReportSectionCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tradeReportSectionCtrl.Enabled = false;
            this.tradeReportSectionCtrl.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
            this.tradeReportSectionCtrl.ExpansionAllowed = true;
            this.tradeReportSectionCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tradeReportSectionCtrl.ForeColor = System.Drawing.Color.White;
            this.tradeReportSectionCtrl.HighlightEnabled = false;
            this.tradeReportSectionCtrl.Location = new System.Drawing.Point(1, 113);
            this.tradeReportSectionCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.tradeReportSectionCtrl.Name = "tradeReportSectionCtrl";
            this.tradeReportSectionCtrl.ResetButtonVisible = false;
            this.tradeReportSectionCtrl.ShowArrow = false;
            this.tradeReportSectionCtrl.Size = new System.Drawing.Size(407, 20);
            this.tradeReportSectionCtrl.SpecificBordersToPaint = ((L2.CommonControls.BaseControl.EBordersSpecific)((L2.CommonControls.BaseControl.EBordersSpecific.TOP | L2.CommonControls.BaseControl.EBordersSpecific.BOTTOM)));
            this.tradeReportSectionCtrl.TabIndex = 10000;
            this.tradeReportSectionCtrl.Title = "Trade Report";
            this.tradeReportSectionCtrl.TitleCenter = "";
            this.tradeReportSectionCtrl.TitleCenterColor = System.Drawing.Color.White;
            this.tradeReportSectionCtrl.TitleColour = System.Drawing.Color.White;
            this.tradeReportSectionCtrl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.tradeReportSectionCtrl.TitleImage = null;
            this.tradeReportSectionCtrl.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // yellowStripCtrl
            // 
            this.yellowStripCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.yellowStripCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.yellowStripCtrl.Enabled = false;
            this.yellowStripCtrl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yellowStripCtrl.Instrument = null;
            this.yellowStripCtrl.Location = new System.Drawing.Point(1, 80);
            this.yellowStripCtrl.Name = "yellowStripCtrl";
            this.yellowStripCtrl.Size = new System.Drawing.Size(407, 33);
            this.yellowStripCtrl.TabIndex = 2002;
            this.yellowStripCtrl.TabStop = false;
            this.yellowStripCtrl.OnDoubleClicked += new L2.CommonControls.YellowStripControl.OnDoubleClickedDel(this.yellowStripCtrl_OnDoubleClicked);
            // 
            // panelWithBorderSearchEtc
            // 
            this.panelWithBorderSearchEtc.BackColor = System.Drawing.Color.Black;
            this.panelWithBorderSearchEtc.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorderSearchEtc.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.NONE;
            this.panelWithBorderSearchEtc.BorderThickness = ((uint)(1u));
            this.panelWithBorderSearchEtc.Controls.Add(this.summaryPnl);
            this.panelWithBorderSearchEtc.Controls.Add(this.searchBox);
            this.panelWithBorderSearchEtc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWithBorderSearchEtc.GradientBackground = false;
            this.panelWithBorderSearchEtc.Location = new System.Drawing.Point(1, 21);
            this.panelWithBorderSearchEtc.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorderSearchEtc.Name = "panelWithBorderSearchEtc";
            this.panelWithBorderSearchEtc.Size = new System.Drawing.Size(407, 59);
            this.panelWithBorderSearchEtc.TabIndex = 1;
            // 
            // summaryPnl
            // 
            this.summaryPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.summaryPnl.BackColor = System.Drawing.Color.Black;
            this.summaryPnl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.summaryPnl.ForeColor = System.Drawing.Color.White;
            this.summaryPnl.Instrument = null;
            this.summaryPnl.Location = new System.Drawing.Point(177, 1);
            this.summaryPnl.Name = "summaryPnl";
            this.summaryPnl.Size = new System.Drawing.Size(230, 55);
            this.summaryPnl.TabIndex = 2003;
            this.summaryPnl.TabStop = false;
            // 
            // searchBox
            // 
            this.searchBox.AlwaysShowIcon = false;
            this.searchBox.BackColor = System.Drawing.Color.Black;
            this.searchBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchBox.HideSymbol = false;
            this.searchBox.IconVisible = true;
            this.searchBox.Location = new System.Drawing.Point(1, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.Padding = new System.Windows.Forms.Padding(1);
            this.searchBox.SearchFont = null;
            this.searchBox.Size = new System.Drawing.Size(156, 26);
            this.searchBox.TabIndex = 2002;
            // 
            // infoHeader
            // 
            this.infoHeader.BackColor = System.Drawing.Color.Black;
            this.infoHeader.BorderColor = System.Drawing.Color.Gray;
            this.infoHeader.BordersToPaint = L2.CommonControls.BaseControl.EBorders.BOTTOM;
            this.infoHeader.BorderThickness = ((uint)(1u));
            this.infoHeader.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.infoHeader.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.infoHeader.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.infoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoHeader.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
            this.infoHeader.ExpansionAllowed = true;
            this.infoHeader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoHeader.ForeColor = System.Drawing.Color.White;
            this.infoHeader.HighlightEnabled = false;
            this.infoHeader.Instrument = null;
            this.infoHeader.Location = new System.Drawing.Point(1, 1);
            this.infoHeader.Margin = new System.Windows.Forms.Padding(0);
            this.infoHeader.Name = "infoHeader";
            this.infoHeader.ResetButtonVisible = false;
            this.infoHeader.ShowArrow = true;
            this.infoHeader.Size = new System.Drawing.Size(407, 20);
            this.infoHeader.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.BOTTOM;
            this.infoHeader.TabIndex = 2000;
            this.infoHeader.TabStop = false;
            this.infoHeader.Title = "";
            this.infoHeader.TitleCenter = "";
            this.infoHeader.TitleCenterColor = System.Drawing.Color.White;
            this.infoHeader.TitleColour = System.Drawing.Color.White;
            this.infoHeader.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.infoHeader.TitleImage = null;
            this.infoHeader.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // l2ContextMenu1
            // 
            this.l2ContextMenu1.Name = "l2ContextMenu1";
            this.l2ContextMenu1.Size = new System.Drawing.Size(178, 98);
            this.l2ContextMenu1.SymbolLimit = 5;
            // 
            // TradeReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(413, 310);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TradeReport";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Trade Report";
            this.Activated += new System.EventHandler(this.TradeReport_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TradeReport_FormClosing);
            this.Load += new System.EventHandler(this.TradeReport_Load);
            this.panel1.ResumeLayout(false);
            this.panelWithBorderSearchEtc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private L2.CommonControls.PanelWithBorder panel1;
        private L2.CommonControls.SectionControlInformation infoHeader;
        private L2.CommonControls.OrderReportControl orderReportControl;
        private L2.CommonControls.YellowStripControl yellowStripCtrl;
        private L2.CommonControls.SectionControl tradeReportSectionCtrl;
        private L2.CommonControls.L2TradingContextMenuBase l2ContextMenu1;
        private L2.CommonControls.TradeReport.TradeReportControl tradeReportCtrl;
        private L2.CommonControls.SectionControl sectionControlMiniPositions;
        private L2.CommonControls.PanelWithBorder panelWithBorderSearchEtc;
        private L2.CommonControls.SummaryPanel summaryPnl;
        private L2.CommonControls.InstrumentSearch searchBox;
        private L2.CommonControls.MiniPositions.MiniPositions miniPositions1;
    }
}
