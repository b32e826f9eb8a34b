/*
 * Confirmation dialog for turning ladder dealing on, with translated texts and Accept and Decline
 * buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// Asks the user to confirm turning ladder dealing on, where one click on the ladder deals.
    /// Reports the answer once through OnAcceptedOrDeclined: true for Accept, false for Decline
    /// or for closing the dialog.
    /// </summary>
    public class LadderConfirmForm : Form
    {
        /// <summary>
        /// Set by the first answer, so the event fires at most once per dialog.
        /// </summary>
        private bool _answered;
        private Translator translator = Translator.Instance;
        private PictureBox pictureBoxLadder;
        private Label lblMessage;
        private GraphicsButton btnAccept;
        private GraphicsButton btnDecline;

        /// <summary>
        /// Raised on the form's thread; for a button click it is raised before the form starts
        /// closing.
        /// </summary>
        public event SingleParamDelegate<bool> OnAcceptedOrDeclined;

        public LadderConfirmForm()
        {
            InitializeComponent();
            Text = translator.GetWord("LadderConfirm_Title");
            lblMessage.Text = translator.GetWord("LadderConfirm_Message");
            btnAccept.LabelText = translator.GetWord("LadderConfirm_Accept");
            btnDecline.LabelText = translator.GetWord("LadderConfirm_Decline");
        }

        private void Answer(bool accepted)
        {
            if (_answered) return;
            _answered = true;
            if (OnAcceptedOrDeclined != null) OnAcceptedOrDeclined(accepted);
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Close runs OnFormClosed, whose Answer(false) is then ignored because the answer is
            // already given; this order keeps Accept from being reported as a decline.
            Answer(true);
            Close();
        }

        private void btnDecline_Click(object sender, EventArgs e)
        {
            Answer(false);
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Covers closing by the title bar or by code without a button; after a button click
            // this call does nothing.
            Answer(false);
            base.OnFormClosed(e);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBoxLadder = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnAccept = new L2.CommonControls.GraphicsButton();
            this.btnDecline = new L2.CommonControls.GraphicsButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLadder)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLadder
            // 
            this.pictureBoxLadder.Image = global::L2.CommonControls.Properties.Resources.Ladder_Dealing_Confirm;
            this.pictureBoxLadder.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLadder.Name = "pictureBoxLadder";
            this.pictureBoxLadder.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxLadder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLadder.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(88, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(250, 80);
            // 
            // btnAccept
            // 
            this.btnAccept.Depressed = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_Down;
            this.btnAccept.Highlit = global::L2.CommonControls.Properties.Resources.ProceedButtonGreen_UpLit;
            this.btnAccept.Normal = global::L2.CommonControls.Properties.Resources.ProceedButtonGreenUp_Unlit;
            this.btnAccept.LabelColor = System.Drawing.Color.White;
            this.btnAccept.Location = new System.Drawing.Point(200, 100);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(66, 18);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnDecline
            // 
            this.btnDecline.Depressed = global::L2.CommonControls.Properties.Resources.CancelButton_Down;
            this.btnDecline.Highlit = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
            this.btnDecline.Normal = global::L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
            this.btnDecline.LabelColor = System.Drawing.Color.White;
            this.btnDecline.Location = new System.Drawing.Point(272, 100);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Size = new System.Drawing.Size(66, 18);
            this.btnDecline.TabIndex = 1;
            this.btnDecline.Click += new System.EventHandler(this.btnDecline_Click);
            // 
            // LadderConfirmForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(350, 130);
            this.Controls.Add(this.pictureBoxLadder);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnDecline);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LadderConfirmForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLadder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
