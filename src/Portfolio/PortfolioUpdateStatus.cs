/*
 * Shows the outcome of a portfolio update as a picture and a message, and can clear an accepted or
 * rejected result by itself. SetStatus is the single entry point: it moves to the UI thread,
 * stores the state, sets the picture, message and tool tip, and restarts or stops timerClear. When
 * the timer ticks, TimerClearTick calls SetStatus with EStatusNone and an empty message, which
 * blanks both and leaves the timer stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L2.CommonControls.Properties;

namespace L2.CommonControls.Portfolio
{
    /// <summary>
    /// Status of a portfolio update: a picture for the state and the message beside it. With the
    /// timer enabled, an answered status clears itself after TimeoutPeriod milliseconds.
    /// </summary>
    public class PortfolioUpdateStatus : UserControl
    {
        public enum UpdateStatus
        {
            EStatusNone,
            EStatusProcessing,
            EStatusAccepted,
            EStatusRejected
        }

        /// <summary>
        /// Lets SetStatus queue itself onto the UI thread with BeginInvoke.
        /// </summary>
        private delegate void SetStatusDelegate(UpdateStatus status, string message);

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxStatus;
        private Label lblMessage;
        private Timer timerClear;
        private UpdateStatus _status;

        public PortfolioUpdateStatus()
        {
            InitializeComponent();
        }

        public UpdateStatus Status
        {
            get { return _status; }
        }

        public string Message
        {
            get { return lblMessage.Text; }
        }

        public int TimeoutPeriod
        {
            get { return timerClear.Interval; }
            set { timerClear.Interval = value; }
        }

        /// <summary>
        /// False until set, so by default an answered status stays shown until the next SetStatus
        /// call.
        /// </summary>
        public bool TimerEnabled { get; set; }

        /// <summary>
        /// Shows the status picture and message; safe to call from any thread.
        /// </summary>
        public void SetStatus(UpdateStatus status, string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SetStatusDelegate(SetStatus), status, message);
                return;
            }

            _status = status;
            lblMessage.Text = message;
            pictureBoxStatus.Image = StatusImage(status);
            toolTip.SetToolTip(lblMessage, message);

            // Stopping first restarts the countdown on every new status. An Accepted shown 4 s
            // after another one still stays the full 5000 ms by default, and Processing or None
            // cancels a pending clear.
            timerClear.Stop();
            if (TimerEnabled && (status == UpdateStatus.EStatusAccepted || status == UpdateStatus.EStatusRejected))
            {
                timerClear.Start();
            }
        }

        private static Image StatusImage(UpdateStatus status)
        {
            switch (status)
            {
                case UpdateStatus.EStatusProcessing:
                    return Resources.loading;
                case UpdateStatus.EStatusAccepted:
                    return Resources.icon_confirm;
                case UpdateStatus.EStatusRejected:
                    return Resources.icon_reject;
                // EStatusNone gets no picture, so the cleared state shows only the empty message.
                default:
                    return null;
            }
        }

        private void TimerClearTick(object sender, EventArgs e)
        {
            SetStatus(UpdateStatus.EStatusNone, string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer and the tool tip, so both are disposed with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private ToolTip toolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.timerClear = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(18, 21);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxStatus.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerClear
            // 
            this.timerClear.Interval = 5000;
            this.timerClear.Tick += new System.EventHandler(this.TimerClearTick);
            // 
            // PortfolioUpdateStatus
            // 
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBoxStatus);
            this.Name = "PortfolioUpdateStatus";
            this.Size = new System.Drawing.Size(110, 21);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
