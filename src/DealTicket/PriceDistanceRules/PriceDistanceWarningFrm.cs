/*
 * Modal warning form that stacks a coloured panel with the warning label above a row of No and Yes
 * buttons, using a top-down flow panel. Callers set the label text through WarningText and the
 * panel colour with SetColor, then show the form with ShowDialog. Yes gives DialogResult.Yes and
 * No gives DialogResult.No, which closes the modal form. On load the form enlarges itself if its
 * client area is shorter than the flow panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using L2.GeneralFunctionLibrary.Extension;
using L2.CommonControls.Properties;


namespace L2.CommonControls.DealTicket.PriceDistanceRules
{
    public class PriceDistanceWarningFrm : SnapableForm
    {
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private PanelWithBorder panelWithBorderDetails;
        private System.Windows.Forms.Panel panelButtons;
        private GraphicsButton btnProceed;
        private GraphicsButton btnCancel;
        private System.Windows.Forms.Label lblWarningText;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PriceDistanceWarningFrm()
        {
            InitializeComponent();
        }

        private void BtnProceedClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with that result, so the caller's
            // ShowDialog returns Yes here.
            DialogResult = DialogResult.Yes;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Callers change Text on the returned label. The setter only swaps the field and does not
        /// place a new label in the panel.
        /// </summary>
        public Label WarningText
        {
            get
            {
                return lblWarningText;
            }
            set
            {
                lblWarningText = value;
            }
        }
        /// <summary>
        /// Colours only the panel behind the warning text; the form itself stays black.
        /// </summary>
        public void SetColor(Color color)
        {
            panelWithBorderDetails.BackColor = color;
        }
        /// <summary>
        /// Grows the form when its client area is smaller than the content, as under Mono, which
        /// auto-sizes the form without most of its frame and so hid the Yes and No buttons.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ClientSize.Height < flowLayoutPanel.Height)
            {
                // AutoSize has to be off, or layout would recompute the size and undo the manual
                // growth below.
                AutoSize = false;
                // Adds the shortfall to the outer size. For example, a 280x119 flow panel in a
                // 282x100 client area gives (-2,19), so the form grows 19 pixels in height and
                // narrows by 2.
                Size += flowLayoutPanel.Size - ClientSize;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWithBorderDetails = new PanelWithBorder();
            this.lblWarningText = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnProceed = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.flowLayoutPanel.SuspendLayout();
            this.panelWithBorderDetails.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // flowLayoutPanel
            //
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Controls.Add(this.panelWithBorderDetails);
            this.flowLayoutPanel.Controls.Add(this.panelButtons);
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(280, 119);
            this.flowLayoutPanel.TabIndex = 0;
            //
            // panelWithBorderDetails
            //
            this.panelWithBorderDetails.AutoSize = true;
            this.panelWithBorderDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelWithBorderDetails.BackColor = System.Drawing.Color.Black;
            this.panelWithBorderDetails.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorderDetails.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.NONE;
            this.panelWithBorderDetails.BorderThickness = ((uint)(1u));
            this.panelWithBorderDetails.Controls.Add(this.lblWarningText);
            this.panelWithBorderDetails.GradientBackground = false;
            this.panelWithBorderDetails.Location = new System.Drawing.Point(0, 0);
            this.panelWithBorderDetails.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorderDetails.MinimumSize = new System.Drawing.Size(280, 75);
            this.panelWithBorderDetails.Name = "panelWithBorderDetails";
            this.panelWithBorderDetails.Size = new System.Drawing.Size(280, 91);
            this.panelWithBorderDetails.TabIndex = 1;
            //
            // lblWarningText
            //
            this.lblWarningText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWarningText.BackColor = System.Drawing.Color.Transparent;
            this.lblWarningText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarningText.Location = new System.Drawing.Point(12, 18);
            this.lblWarningText.Name = "lblWarningText";
            this.lblWarningText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblWarningText.Size = new System.Drawing.Size(258, 58);
            this.lblWarningText.TabIndex = 0;
            this.lblWarningText.Text = "Warning: Price distance exceeds rules";
            //
            // panelButtons
            //
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelButtons.Controls.Add(this.btnProceed);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Location = new System.Drawing.Point(0, 92);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(280, 25);
            this.panelButtons.TabIndex = 4;
            //
            // btnProceed
            //
            this.btnProceed.AllowKeyboard = true;
            this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProceed.Depressed = Resources.ProceedButtonRedUp_down;
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnProceed.Disabled = null;
            this.btnProceed.DrawDropDownArrow = false;
            this.btnProceed.DrawFocusRectangle = false;
            this.btnProceed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.Highlit = Resources.ProceedButtonRedUp_lit;
            this.btnProceed.Icon = null;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.LabelText = "Yes";
            this.btnProceed.Location = new System.Drawing.Point(220, 4);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Normal = Resources.ProceedButtonRedUp_Unlit;
            this.btnProceed.Size = new System.Drawing.Size(57, 18);
            this.btnProceed.TabIndex = 8;
            this.btnProceed.Click += new System.EventHandler(BtnProceedClick);
            //
            // btnCancel
            //
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Depressed = Resources.CancelButton_Down;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnCancel.Disabled = null;
            this.btnCancel.DrawDropDownArrow = false;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Highlit = Resources.CancelButtonUp_Lit;
            this.btnCancel.Icon = null;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "No";
            this.btnCancel.Location = new System.Drawing.Point(159, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = Resources.CancelButtonUp_Unlit;
            this.btnCancel.Size = new System.Drawing.Size(57, 18);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);

            //
            // PriceDistanceWarningFrm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(282, 122);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PriceDistanceWarningFrm";
            this.ShowInTaskbar = false;
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.panelWithBorderDetails.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
