/*
 * Builds a fixed 216 by 50 borderless form that holds only a label with the translated text. It is
 * 90% opaque and stays out of the taskbar. Its start position is manual, so the owner places it
 * before showing it.
 */
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket.QueueIfClosed
{
    /// <summary>
    /// Borderless, slightly transparent popup that tells what the shares ticket's Queue box does.
    /// The ticket places it at the box and shows it while the mouse is over the info icon.
    /// </summary>
    public class QueueIfClosedPopup : Form
    {
        private Label labelInfo;

        private System.ComponentModel.IContainer components = null;

        public QueueIfClosedPopup()
        {
            InitializeComponent();
            // The text can only be set here because the label exists once InitializeComponent has
            // run.
            labelInfo.Text = Translator.Instance.GetWord("QueueIfClosed_Info");
        }

        /// <summary>
        /// Shown on hover, so it does not take the focus from the ticket.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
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

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.Black;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.ForeColor = System.Drawing.Color.Orange;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Padding = new System.Windows.Forms.Padding(4);
            this.labelInfo.Size = new System.Drawing.Size(216, 50);
            this.labelInfo.TabIndex = 0;
            // 
            // QueueIfClosedPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(216, 50);
            this.ControlBox = false;
            this.Controls.Add(this.labelInfo);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Orange;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueueIfClosedPopup";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
