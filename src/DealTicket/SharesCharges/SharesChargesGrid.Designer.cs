using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    partial class SharesChargesGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            BorderMargins = new PanelWithBorder();
            flowLayoutPanel = new FlowLayoutPanel();
            lblTitle = new System.Windows.Forms.Label();
            BorderMargins.SuspendLayout();
            SuspendLayout();
            // 
            // BorderMargins
            // 
            BorderMargins.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            BorderMargins.AutoSize = true;
            BorderMargins.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BorderMargins.BackColor = Color.Black;
            BorderMargins.BorderColor = Color.Orange;
            BorderMargins.BordersToPaint = PanelWithBorder.EBorders.ALL;
            BorderMargins.BorderThickness = 3U;
            BorderMargins.Controls.Add(flowLayoutPanel);
            BorderMargins.Controls.Add(lblTitle);
            BorderMargins.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BorderMargins.ForeColor = Color.White;
            BorderMargins.GradientBackground = false;
            BorderMargins.Location = new Point(0, 0);
            BorderMargins.Margin = new System.Windows.Forms.Padding(0);
            BorderMargins.MinimumSize = new Size(216, 50);
            BorderMargins.Name = "BorderMargins";
            BorderMargins.Size = new Size(216, 50);
            BorderMargins.TabIndex = 98;
            // 
            // flowLayoutPanel
            // 
            flowLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            flowLayoutPanel.AutoSize = true;
            flowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel.BackColor = Color.Transparent;
            flowLayoutPanel.Location = new Point(10, 40);
            flowLayoutPanel.Name = "flowLayoutPanel";
            flowLayoutPanel.Size = new Size(0, 0);
            flowLayoutPanel.TabIndex = 2;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Location = new Point(6, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(207, 26);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "The following commission and taxation will\napply to the deal you are about to place";
            // 
            // SharesChargesGrid
            // 
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Black;
            Controls.Add(BorderMargins);
            DoubleBuffered = true;
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "SharesChargesGrid";
            Size = new Size(216, 50);
            BorderMargins.ResumeLayout(false);
            BorderMargins.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        public PanelWithBorder BorderMargins;
        private Label lblTitle;
        private FlowLayoutPanel flowLayoutPanel;
    }
}
