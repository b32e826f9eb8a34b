namespace L2.CommonControls.Preferences
{
    partial class PreferencesForm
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
            LocalDispose();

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
            this.splitter = new System.Windows.Forms.SplitContainer();
            this.panelMain = new L2.CommonControls.PanelWithBorder();
            this.listMain = new L2.CommonControls.L2ListBox();
            this.ctrlGeneral = new L2.CommonControls.Preferences.GeneralPreferences();
            this.ctrlTradebook = new L2.CommonControls.Preferences.TradebookPreferences();
            this.ctrlPositions = new L2.CommonControls.Preferences.TheTradebookPreferences();
            this.ctrlDealing = new L2.CommonControls.Preferences.DealingPreferences();
            this.ctrlFutures = new L2.CommonControls.Preferences.FuturesPreferences();
            this.panelButtons = new L2.CommonControls.PanelWithBorder();
            this.btnApply = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.ctrlEquities = new L2.CommonControls.Preferences.EquitiesPreferences();
            this.ctrlOTC = new L2.CommonControls.Preferences.OTCPreferences();
            this.ctrlFX = new L2.CommonControls.Preferences.FXPreferences();
            this.ctrlSearch = new L2.CommonControls.Preferences.SearchPreferences();
            this.ctrlApperance = new L2.CommonControls.Preferences.FontsPreferences();
            this.splitter.Panel1.SuspendLayout();
            this.splitter.Panel2.SuspendLayout();
            this.splitter.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.Location = new System.Drawing.Point(2, 2);
            this.splitter.Name = "splitter";
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add(this.panelMain);
            this.splitter.Panel1.Margin = new System.Windows.Forms.Padding(1);
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add(this.ctrlApperance);
            this.splitter.Panel2.Controls.Add(this.ctrlGeneral);
            this.splitter.Panel2.Controls.Add(this.ctrlTradebook);
            this.splitter.Panel2.Controls.Add(this.ctrlPositions);
            this.splitter.Panel2.Controls.Add(this.ctrlDealing);
            this.splitter.Panel2.Controls.Add(this.ctrlFutures);
            this.splitter.Panel2.Controls.Add(this.panelButtons);
            this.splitter.Panel2.Controls.Add(this.ctrlEquities);
            this.splitter.Panel2.Controls.Add(this.ctrlOTC);
            this.splitter.Panel2.Controls.Add(this.ctrlFX);
            this.splitter.Panel2.Controls.Add(this.ctrlSearch);
            this.splitter.Size = new System.Drawing.Size(396, 257);
            this.splitter.SplitterDistance = 88;
            this.splitter.TabIndex = 1;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Black;
            this.panelMain.BorderColor = System.Drawing.Color.Gray;
            this.panelMain.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelMain.BorderThickness = ((uint)(1u));
            this.panelMain.Controls.Add(this.listMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.GradientBackground = false;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(3, 3, 4, 3);
            this.panelMain.Size = new System.Drawing.Size(88, 257);
            this.panelMain.TabIndex = 2;
            // 
            // listMain
            // 
            this.listMain.BackColor = System.Drawing.Color.Black;
            this.listMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listMain.CentreText = true;
            this.listMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listMain.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listMain.ForeColor = System.Drawing.Color.White;
            this.listMain.FormattingEnabled = true;
            this.listMain.ItemHeight = 14;
            this.listMain.Location = new System.Drawing.Point(3, 3);
            this.listMain.Name = "listMain";
            this.listMain.Size = new System.Drawing.Size(81, 251);
            this.listMain.TabIndex = 0;
            this.listMain.SelectedIndexChanged += new System.EventHandler(this.listMain_SelectedIndexChanged);
            // 
            // ctrlGeneral
            // 
            this.ctrlGeneral.BackColor = System.Drawing.Color.Black;
            this.ctrlGeneral.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlGeneral.ForeColor = System.Drawing.Color.White;
            this.ctrlGeneral.Location = new System.Drawing.Point(156, 164);
            this.ctrlGeneral.Name = "ctrlGeneral";
            this.ctrlGeneral.Size = new System.Drawing.Size(105, 57);
            this.ctrlGeneral.TabIndex = 8;
            // 
            // ctrlTradebook
            // 
            this.ctrlTradebook.BackColor = System.Drawing.Color.Black;
            this.ctrlTradebook.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ctrlTradebook.Location = new System.Drawing.Point(202, 56);
            this.ctrlTradebook.Name = "ctrlTradebook";
            this.ctrlTradebook.Size = new System.Drawing.Size(76, 108);
            this.ctrlTradebook.TabIndex = 5;
            // 
            // ctrlPositions
            // 
            this.ctrlPositions.BackColor = System.Drawing.Color.Black;
            this.ctrlPositions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlPositions.ForeColor = System.Drawing.Color.White;
            this.ctrlPositions.Location = new System.Drawing.Point(124, 107);
            this.ctrlPositions.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlPositions.Name = "ctrlPositions";
            this.ctrlPositions.Size = new System.Drawing.Size(75, 57);
            this.ctrlPositions.TabIndex = 4;
            // 
            // ctrlDealing
            // 
            this.ctrlDealing.BackColor = System.Drawing.Color.Black;
            this.ctrlDealing.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlDealing.ForeColor = System.Drawing.Color.White;
            this.ctrlDealing.Location = new System.Drawing.Point(20, 12);
            this.ctrlDealing.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlDealing.Name = "ctrlDealing";
            this.ctrlDealing.Size = new System.Drawing.Size(76, 77);
            this.ctrlDealing.TabIndex = 3;
            // 
            // ctrlFutures
            // 
            this.ctrlFutures.BackColor = System.Drawing.Color.Black;
            this.ctrlFutures.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlFutures.ForeColor = System.Drawing.Color.White;
            this.ctrlFutures.Location = new System.Drawing.Point(20, 107);
            this.ctrlFutures.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlFutures.Name = "ctrlFutures";
            this.ctrlFutures.Size = new System.Drawing.Size(76, 57);
            this.ctrlFutures.TabIndex = 2;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.Black;
            this.panelButtons.BorderColor = System.Drawing.Color.Gray;
            this.panelButtons.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelButtons.BorderThickness = ((uint)(1u));
            this.panelButtons.Controls.Add(this.btnApply);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.GradientBackground = true;
            this.panelButtons.Location = new System.Drawing.Point(0, 226);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(304, 31);
            this.panelButtons.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.AllowKeyboard = true;
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApply.Disabled = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnApply.DrawDropDownArrow = false;
            this.btnApply.DrawFocusRectangle = false;
            this.btnApply.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnApply.Icon = null;
            this.btnApply.LabelColor = System.Drawing.Color.White;
            this.btnApply.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.LabelText = "Apply";
            this.btnApply.Location = new System.Drawing.Point(143, 5);
            this.btnApply.Name = "btnApply";
            this.btnApply.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 1;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Disabled = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(224, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ctrlEquities
            // 
            this.ctrlEquities.BackColor = System.Drawing.Color.Black;
            this.ctrlEquities.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlEquities.ForeColor = System.Drawing.Color.White;
            this.ctrlEquities.Location = new System.Drawing.Point(124, 12);
            this.ctrlEquities.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlEquities.Name = "ctrlEquities";
            this.ctrlEquities.Size = new System.Drawing.Size(75, 77);
            this.ctrlEquities.TabIndex = 1;
            // 
            // ctrlOTC
            // 
            this.ctrlOTC.BackColor = System.Drawing.Color.Black;
            this.ctrlOTC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlOTC.ForeColor = System.Drawing.Color.White;
            this.ctrlOTC.Location = new System.Drawing.Point(20, 300);
            this.ctrlOTC.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlOTC.Name = "ctrlOTC";
            this.ctrlOTC.Size = new System.Drawing.Size(76, 57);
            this.ctrlOTC.TabIndex = 6;
            // 
            // ctrlFX
            // 
            this.ctrlFX.BackColor = System.Drawing.Color.Black;
            this.ctrlFX.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlFX.ForeColor = System.Drawing.Color.White;
            this.ctrlFX.Location = new System.Drawing.Point(76, 164);
            this.ctrlFX.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlFX.Name = "ctrlFX";
            this.ctrlFX.Size = new System.Drawing.Size(76, 57);
            this.ctrlFX.TabIndex = 7;
            // 
            // ctrlSearch
            // 
            this.ctrlSearch.BackColor = System.Drawing.Color.Black;
            this.ctrlSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlSearch.ForeColor = System.Drawing.Color.White;
            this.ctrlSearch.Location = new System.Drawing.Point(156, 164);
            this.ctrlSearch.Name = "ctrlSearch";
            this.ctrlSearch.Size = new System.Drawing.Size(105, 57);
            this.ctrlSearch.TabIndex = 9;
            // 
            // ctrlApperance
            //             
            this.ctrlApperance.BackColor = System.Drawing.Color.Black;
            this.ctrlApperance.ForeColor = System.Drawing.Color.White;
            this.ctrlApperance.Location = new System.Drawing.Point(215, 12);
            this.ctrlApperance.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlApperance.Name = "ctrlApperance";
            this.ctrlApperance.Size = new System.Drawing.Size(111, 96);
            this.ctrlApperance.TabIndex = 10;
            // 
            // PreferencesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(400, 261);
            this.Controls.Add(this.splitter);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "PreferencesForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Preferences";
            this.splitter.Panel1.ResumeLayout(false);
            this.splitter.Panel2.ResumeLayout(false);
            this.splitter.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitter;
        private PanelWithBorder panelMain;
        private L2ListBox listMain;
        private PanelWithBorder panelButtons;
        private GraphicsButton btnCancel;
        private GraphicsButton btnApply;
        private DealingPreferences ctrlDealing;
        private FuturesPreferences ctrlFutures;
        private EquitiesPreferences ctrlEquities;
        private TheTradebookPreferences ctrlPositions;
        private TradebookPreferences ctrlTradebook;
        private OTCPreferences ctrlOTC;
        private FXPreferences ctrlFX;
        private GeneralPreferences ctrlGeneral;
        private SearchPreferences ctrlSearch;
        private FontsPreferences ctrlApperance;
    }
}
