/*
 * Each button's Click goes to its own handler, which raises the matching event with the panel as
 * sender and the click's EventArgs; with no subscriber the click does nothing. ProceedEnabled
 * reads and writes the Proceed button's Enabled state directly, and InitializeComponent starts it
 * false, so Proceed fires only after the owner sets ProceedEnabled to true.
 */
using System;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// The Stacker's button bar: Reset, Cancel and Proceed, each raised as an event. Proceed stays
    /// off until the Stacker has an order to send.
    /// </summary>
    public class StackerActionPanel : UserControl
    {
        private GraphicsButton btnReset;
        private GraphicsButton btnCancel;
        private GraphicsButton btnProceed;

        private System.ComponentModel.IContainer components = null;

        public event EventHandler ProceedClicked;
        public event EventHandler ResetClicked;
        public event EventHandler CancelClicked;

        public StackerActionPanel()
        {
            InitializeComponent();
        }

        public bool ProceedEnabled
        {
            get { return btnProceed.Enabled; }
            set { btnProceed.Enabled = value; }
        }

        private void BtnProceedClick(object sender, EventArgs e)
        {
            if (ProceedClicked != null)
            {
                ProceedClicked(this, e);
            }
        }

        private void BtnResetClick(object sender, EventArgs e)
        {
            if (ResetClicked != null)
            {
                ResetClicked(this, e);
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                CancelClicked(this, e);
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

        #region Component Designer generated code

        /// <summary>
        /// The three 62-pixel buttons sit at the top right, 6 pixels apart: Reset ends at 690,
        /// Cancel spans 696 to 758 and Proceed 764 to 826, leaving 8 pixels to the edge of the
        /// 834-pixel panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnReset = new L2.CommonControls.GraphicsButton();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.btnProceed = new L2.CommonControls.GraphicsButton();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.AllowKeyboard = true;
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnReset.DrawFocusRectangle = false;
            this.btnReset.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnReset.LabelColor = System.Drawing.Color.White;
            this.btnReset.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.LabelText = "Reset";
            this.btnReset.Location = new System.Drawing.Point(628, 8);
            this.btnReset.Name = "btnReset";
            this.btnReset.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnReset.Size = new System.Drawing.Size(62, 30);
            this.btnReset.TabIndex = 0;
            this.btnReset.Click += new System.EventHandler(this.BtnResetClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(696, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnCancel.Size = new System.Drawing.Size(62, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnProceed
            // 
            this.btnProceed.AllowKeyboard = true;
            this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProceed.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnProceed.DrawFocusRectangle = false;
            this.btnProceed.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.LabelText = "Proceed";
            this.btnProceed.Location = new System.Drawing.Point(764, 8);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnProceed.Size = new System.Drawing.Size(62, 30);
            this.btnProceed.TabIndex = 2;
            this.btnProceed.Click += new System.EventHandler(this.BtnProceedClick);
            this.btnProceed.Enabled = false;
            // 
            // StackerActionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnProceed);
            this.Name = "StackerActionPanel";
            this.Size = new System.Drawing.Size(834, 46);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
