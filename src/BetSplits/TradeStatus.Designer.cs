namespace L2.CommonControls.BetSplits
{
    partial class TradeStatus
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeStatus));
            this.iconTradeReject = new System.Windows.Forms.PictureBox();
            this.iconTradeSuccess = new System.Windows.Forms.PictureBox();
            this._lblTradeState = new System.Windows.Forms.Label();
            this._toolTipMessage = new System.Windows.Forms.ToolTip(this.components);
            this._timerDisplayPeriod = new System.Windows.Forms.Timer(this.components);
            this.iconTradeProcessing = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.iconTradeReject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTradeSuccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTradeProcessing)).BeginInit();
            this.SuspendLayout();
            // 
            // iconTradeReject
            // 
            this.iconTradeReject.BackColor = System.Drawing.Color.Transparent;
            this.iconTradeReject.ErrorImage = ((System.Drawing.Image)(resources.GetObject("iconTradeReject.ErrorImage")));
            this.iconTradeReject.Image = ((System.Drawing.Image)(resources.GetObject("iconTradeReject.Image")));
            this.iconTradeReject.InitialImage = ((System.Drawing.Image)(resources.GetObject("iconTradeReject.InitialImage")));
            this.iconTradeReject.Location = new System.Drawing.Point(3, 1);
            this.iconTradeReject.Margin = new System.Windows.Forms.Padding(1);
            this.iconTradeReject.Name = "iconTradeReject";
            this.iconTradeReject.Size = new System.Drawing.Size(19, 19);
            this.iconTradeReject.TabIndex = 12;
            this.iconTradeReject.TabStop = false;
            this.iconTradeReject.Visible = false;
            // 
            // iconTradeSuccess
            // 
            this.iconTradeSuccess.BackColor = System.Drawing.Color.Transparent;
            this.iconTradeSuccess.ErrorImage = ((System.Drawing.Image)(resources.GetObject("iconTradeSuccess.ErrorImage")));
            this.iconTradeSuccess.Image = ((System.Drawing.Image)(resources.GetObject("iconTradeSuccess.Image")));
            this.iconTradeSuccess.InitialImage = ((System.Drawing.Image)(resources.GetObject("iconTradeSuccess.InitialImage")));
            this.iconTradeSuccess.Location = new System.Drawing.Point(3, 1);
            this.iconTradeSuccess.Margin = new System.Windows.Forms.Padding(1);
            this.iconTradeSuccess.Name = "iconTradeSuccess";
            this.iconTradeSuccess.Size = new System.Drawing.Size(19, 19);
            this.iconTradeSuccess.TabIndex = 13;
            this.iconTradeSuccess.TabStop = false;
            this.iconTradeSuccess.Visible = false;
            // 
            // _lblTradeState
            // 
            this._lblTradeState.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTradeState.ForeColor = System.Drawing.Color.White;
            this._lblTradeState.Location = new System.Drawing.Point(25, 3);
            this._lblTradeState.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this._lblTradeState.Name = "_lblTradeState";
            this._lblTradeState.Size = new System.Drawing.Size(84, 17);
            this._lblTradeState.TabIndex = 14;
            this._lblTradeState.Text = "_lblTradeState";
            this._lblTradeState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lblTradeState.Visible = false;
            // 
            // _toolTipMessage
            // 
            this._toolTipMessage.AutoPopDelay = 5000;
            this._toolTipMessage.InitialDelay = 500;
            this._toolTipMessage.IsBalloon = true;
            this._toolTipMessage.ReshowDelay = 100;
            // 
            // _timerDisplayPeriod
            // 
            this._timerDisplayPeriod.Tick += new System.EventHandler(this.TimerDisplayPeriodTick);
            // 
            // iconTradeProcessing
            // 
            this.iconTradeProcessing.BackColor = System.Drawing.Color.Transparent;
            this.iconTradeProcessing.ErrorImage = ((System.Drawing.Image)(resources.GetObject("iconTradeProcessing.ErrorImage")));
            this.iconTradeProcessing.Image = ((System.Drawing.Image)(resources.GetObject("iconTradeProcessing.Image")));
            this.iconTradeProcessing.InitialImage = ((System.Drawing.Image)(resources.GetObject("iconTradeProcessing.InitialImage")));
            this.iconTradeProcessing.Location = new System.Drawing.Point(3, 1);
            this.iconTradeProcessing.Margin = new System.Windows.Forms.Padding(1);
            this.iconTradeProcessing.Name = "iconTradeProcessing";
            this.iconTradeProcessing.Size = new System.Drawing.Size(19, 19);
            this.iconTradeProcessing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.iconTradeProcessing.TabIndex = 15;
            this.iconTradeProcessing.TabStop = false;
            this.iconTradeProcessing.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(110, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 14);
            this.lblMessage.TabIndex = 16;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TradeStatus
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.iconTradeProcessing);
            this.Controls.Add(this._lblTradeState);
            this.Controls.Add(this.iconTradeSuccess);
            this.Controls.Add(this.iconTradeReject);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TradeStatus";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(473, 21);
            ((System.ComponentModel.ISupportInitialize)(this.iconTradeReject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTradeSuccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconTradeProcessing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox iconTradeReject;
        private System.Windows.Forms.PictureBox iconTradeSuccess;
        private System.Windows.Forms.Label _lblTradeState;
        private System.Windows.Forms.ToolTip _toolTipMessage;
        private System.Windows.Forms.Timer _timerDisplayPeriod;
        private System.Windows.Forms.PictureBox iconTradeProcessing;
        private System.Windows.Forms.Label lblMessage;
    }
}
