namespace L2.CommonControls.AccountStreamingFigures.Balances
{
    partial class BalanceView
    {
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private GraphicsButton graphicsButtonClear;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckedListBox checkedListBox;
        private GraphicsButton graphicsButtonSelectAll;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalanceView));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.graphicsButtonSelectAll = new GraphicsButton();
            this.graphicsButtonClear = new GraphicsButton();
            this.flowLayoutPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel.Controls.Add(this.topPanel);
            this.flowLayoutPanel.Controls.Add(this.bottomPanel);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(203, 188);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // topPanel
            // 
            this.topPanel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.topPanel.AutoSize = true;
            this.topPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.topPanel.BackColor = System.Drawing.Color.Transparent;
            this.topPanel.Controls.Add(this.checkedListBox);
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(204, 149);
            this.topPanel.TabIndex = 0;
            // 
            // checkedListBox
            // 
            this.checkedListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkedListBox.BackColor = System.Drawing.Color.FromArgb(53, 53, 61);
            this.checkedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBox.CheckOnClick = true;
            this.checkedListBox.ForeColor = System.Drawing.Color.White;
            this.checkedListBox.Location = new System.Drawing.Point(20, 20);
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.Size = new System.Drawing.Size(167, 126);
            this.checkedListBox.TabIndex = 2;
            this.checkedListBox.ThreeDCheckBoxes = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bottomPanel.AutoSize = true;
            this.bottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomPanel.Controls.Add(this.graphicsButtonSelectAll);
            this.bottomPanel.Controls.Add(this.graphicsButtonClear);
            this.bottomPanel.Location = new System.Drawing.Point(0, 149);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(204, 35);
            this.bottomPanel.TabIndex = 0;
            // 
            // graphicsButtonSelectAll
            // 
            this.graphicsButtonSelectAll.AllowKeyboard = true;
            this.graphicsButtonSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.graphicsButtonSelectAll.Depressed = (System.Drawing.Image)resources.GetObject("graphicsButtonSelectAll.Depressed");
            this.graphicsButtonSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonSelectAll.Disabled = null;
            this.graphicsButtonSelectAll.DrawDropDownArrow = false;
            this.graphicsButtonSelectAll.DrawFocusRectangle = false;
            this.graphicsButtonSelectAll.ForeColor = System.Drawing.Color.White;
            this.graphicsButtonSelectAll.Highlit = (System.Drawing.Image)resources.GetObject("graphicsButtonSelectAll.Highlit");
            this.graphicsButtonSelectAll.Icon = null;
            this.graphicsButtonSelectAll.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonSelectAll.LabelFont = new System.Drawing.Font("Arial Black", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.graphicsButtonSelectAll.LabelText = "Select All";
            this.graphicsButtonSelectAll.Location = new System.Drawing.Point(101, 7);
            this.graphicsButtonSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.graphicsButtonSelectAll.Name = "graphicsButtonSelectAll";
            this.graphicsButtonSelectAll.Normal = (System.Drawing.Image)resources.GetObject("graphicsButtonSelectAll.Normal");
            this.graphicsButtonSelectAll.Size = new System.Drawing.Size(86, 21);
            this.graphicsButtonSelectAll.TabIndex = 2;
            this.graphicsButtonSelectAll.Click += new System.EventHandler(this.graphicsButtonSelectAll_Click);
            // 
            // graphicsButtonClear
            // 
            this.graphicsButtonClear.AllowKeyboard = true;
            this.graphicsButtonClear.BackColor = System.Drawing.Color.Transparent;
            this.graphicsButtonClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.graphicsButtonClear.Depressed = (System.Drawing.Image)resources.GetObject("graphicsButtonClear.Depressed");
            this.graphicsButtonClear.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonClear.Disabled = (System.Drawing.Image)resources.GetObject("graphicsButtonClear.Disabled");
            this.graphicsButtonClear.DrawDropDownArrow = false;
            this.graphicsButtonClear.DrawFocusRectangle = false;
            this.graphicsButtonClear.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.graphicsButtonClear.ForeColor = System.Drawing.Color.Black;
            this.graphicsButtonClear.Highlit = (System.Drawing.Image)resources.GetObject("graphicsButtonClear.Highlit");
            this.graphicsButtonClear.Icon = null;
            this.graphicsButtonClear.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonClear.LabelFont = new System.Drawing.Font("Arial Black", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.graphicsButtonClear.LabelText = "Clear";
            this.graphicsButtonClear.Location = new System.Drawing.Point(20, 0);
            this.graphicsButtonClear.Margin = new System.Windows.Forms.Padding(0);
            this.graphicsButtonClear.Name = "graphicsButtonClear";
            this.graphicsButtonClear.Normal = (System.Drawing.Image)resources.GetObject("graphicsButtonClear.Normal");
            this.graphicsButtonClear.Size = new System.Drawing.Size(81, 35);
            this.graphicsButtonClear.TabIndex = 1;
            this.graphicsButtonClear.Click += new System.EventHandler(this.GraphicsButtonClearOnClick);
            // 
            // BalanceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(53, 53, 61);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.flowLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BalanceView";
            this.Size = new System.Drawing.Size(203, 188);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
