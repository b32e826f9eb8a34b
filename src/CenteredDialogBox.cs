/*
 * A borderless dialog that shows a warning icon, a text line and a chosen set of Yes/No/OK/Cancel
 * buttons, and returns the clicked button through DialogResult. Callers set the text and the
 * button set before showing it. OnLoad then makes the matching buttons visible, lays them out in a
 * centred row and subscribes to the owner's LocationChanged so the dialog moves with the owner.
 * Closing raises CenteredBoxClosing and removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    public class CenteredDialogBox : Form
    {
        public event MethodInvoker CenteredBoxClosing = () => { };
        public CenteredDialogBox()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the designer's CenterParent.
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Before the handle exists, the text is only stored and OnLoad applies it. Afterwards
        /// BeginInvoke queues the label update on the UI thread, and it reads the field when it
        /// runs, so the latest text wins.
        /// </summary>
        public void SetDisplayText(string text)
        {
            displayText = text;
            if (!IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() => {
                labelText.Text = displayText;
            }));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // OK shows only OK, OKCancel shows OK and Cancel, YesNo shows Yes and No, and
            // YesNoCancel shows Yes, No and Cancel. Any other value leaves every button hidden.
            _btnCancel.Visible = _buttonsToShow == MessageBoxButtons.OKCancel || _buttonsToShow == MessageBoxButtons.YesNoCancel;
            _btnNo.Visible = _buttonsToShow == MessageBoxButtons.YesNo || _buttonsToShow == MessageBoxButtons.YesNoCancel;
            _btnYes.Visible = _buttonsToShow == MessageBoxButtons.YesNo || _buttonsToShow == MessageBoxButtons.YesNoCancel;
            _btnProceed.Visible = _buttonsToShow == MessageBoxButtons.OKCancel || _buttonsToShow == MessageBoxButtons.OK;

            if (displayText != null)
                labelText.Text = displayText;

            CentreButtons(GetVisibleButtons());

            if (Owner != null)
            {
                Owner.LocationChanged += Owner_LocationChanged;
            }
        }

        private void Owner_LocationChanged(object sender, EventArgs e)
        {
            // Centres on the owner using integer halves. For example, an owner at (100,100) sized
            // 800x600 with this 364x75 dialog gives (100+400-182, 100+300-37) = (318, 363).
            Location = new Point(Owner.Location.X + Owner.Width / 2 - this.Width / 2, Owner.Location.Y + Owner.Height / 2 - this.Height / 2);
        }

        List<GraphicsButton> GetVisibleButtons()
        {
            
            // Yes, No, OK, Cancel is the left-to-right order of the row.
            var buttons = new List<GraphicsButton>();

            if (_btnYes.Visible )
                buttons.Add(_btnYes);

            if( _btnNo.Visible)
                buttons.Add(_btnNo);

            if (_btnProceed.Visible)
                buttons.Add(_btnProceed);

            if (_btnCancel.Visible)
                buttons.Add(_btnCancel);

            return buttons;
        }

        void CentreButtons(List<GraphicsButton> buttons)
        {
            if (buttons.Count == 0)
                return;

            int total = 0;
            foreach( var button in buttons)
            {
                total += button.Width;
            }
            // Three 56-wide buttons in a 364-wide form give (364-168-(15-1))/2 = 91. The buttons
            // then sit at X 91, 152 and 213, 5 pixels apart.
            int startPos = (Width - total - (5 * buttons.Count - 1)) / 2;
            buttons[0].Location = new System.Drawing.Point(startPos, buttons[0].Location.Y);

            for( int i = 1; i < buttons.Count; i++)
            {
                // Each later button takes the Y of the one before it, so the whole row keeps the
                // first button's height.
                buttons[i].Location = new Point(buttons[i-1].Location.X + buttons[i-1].Width + 5, buttons[i-1].Location.Y);
            }

        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (Owner != null)
            {
                // The event starts with an empty handler, so the else branch runs only if every
                // handler has been removed.
                if (CenteredBoxClosing != null)
                    CenteredBoxClosing();
                else
                {
                    Owner.Enabled = true;
                }
                // Matches the subscription made in OnLoad.
                Owner.LocationChanged -= Owner_LocationChanged;
            }
        }

        /// <summary>
        /// DialogResult is already OK when this runs.
        /// </summary>
        protected virtual void OnProceedClicked()
        {
            Close();
        }

        void _btnProceed_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            OnProceedClicked();
        }

        public Color BorderColor
        {
            set { panelWithBorder1.BorderColor = value; }
        }

        void _buttonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void _buttonNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void _btnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        public void SetMessageBoxButtonsToShow( MessageBoxButtons buttons)
        {
            _buttonsToShow = buttons;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CenteredDialogBox));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelWithBorder1 = new L2.CommonControls.PanelWithBorder();
			this._btnYes = new L2.CommonControls.GraphicsButton();
			this._btnNo = new L2.CommonControls.GraphicsButton();
			this._btnCancel = new L2.CommonControls.GraphicsButton();
			this._btnProceed = new L2.CommonControls.GraphicsButton();
			this.pictureConsiderationWarning = new System.Windows.Forms.PictureBox();
			this.labelText = new System.Windows.Forms.Label();
			this.panelWithBorder1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureConsiderationWarning)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "messagebox_warning.png");
			// 
			// panelWithBorder1
			// 
			this.panelWithBorder1.BackColor = System.Drawing.Color.Black;
			this.panelWithBorder1.BorderColor = System.Drawing.SystemColors.ActiveCaption;
			this.panelWithBorder1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
			this.panelWithBorder1.BorderThickness = ((uint)(2u));
			this.panelWithBorder1.Controls.Add(this._btnYes);
			this.panelWithBorder1.Controls.Add(this._btnNo);
			this.panelWithBorder1.Controls.Add(this._btnCancel);
			this.panelWithBorder1.Controls.Add(this._btnProceed);
			this.panelWithBorder1.Controls.Add(this.pictureConsiderationWarning);
			this.panelWithBorder1.Controls.Add(this.labelText);
			this.panelWithBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWithBorder1.GradientBackground = true;
			this.panelWithBorder1.Location = new System.Drawing.Point(0, 0);
			this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
			this.panelWithBorder1.Name = "panelWithBorder1";
			this.panelWithBorder1.Size = new System.Drawing.Size(364, 75);
			this.panelWithBorder1.TabIndex = 28;
			// 
			// _btnYes
			// 
			this._btnYes.AllowKeyboard = true;
			this._btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnYes.Depressed = L2.CommonControls.Properties.Resources.CancelButton_Down;
			this._btnYes.DialogResult = System.Windows.Forms.DialogResult.None;
			this._btnYes.Disabled = null;
			this._btnYes.DrawDropDownArrow = false;
			this._btnYes.DrawFocusRectangle = false;
			this._btnYes.Highlit = L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
			this._btnYes.Icon = null;
			this._btnYes.LabelColor = System.Drawing.Color.White;
			this._btnYes.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnYes.LabelText = "Yes";
			this._btnYes.Location = new System.Drawing.Point(276, 46);
			this._btnYes.Name = "_btnYes";
			this._btnYes.Normal = L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
			this._btnYes.Size = new System.Drawing.Size(56, 21);
			this._btnYes.TabIndex = 49;
			this._btnYes.Visible = false;
			this._btnYes.Click += new System.EventHandler(this._btnYes_Click);
			// 
			// _btnNo
			// 
			this._btnNo.AllowKeyboard = true;
			this._btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnNo.Depressed = L2.CommonControls.Properties.Resources.CancelButton_Down;
			this._btnNo.DialogResult = System.Windows.Forms.DialogResult.None;
			this._btnNo.Disabled = null;
			this._btnNo.DrawDropDownArrow = false;
			this._btnNo.DrawFocusRectangle = false;
			this._btnNo.Highlit = L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
			this._btnNo.Icon = null;
			this._btnNo.LabelColor = System.Drawing.Color.White;
			this._btnNo.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnNo.LabelText = "No";
			this._btnNo.Location = new System.Drawing.Point(155, 46);
			this._btnNo.Name = "_btnNo";
			this._btnNo.Normal = L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
			this._btnNo.Size = new System.Drawing.Size(56, 21);
			this._btnNo.TabIndex = 48;
			this._btnNo.Visible = false;
			this._btnNo.Click += new System.EventHandler(this._buttonNo_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.AllowKeyboard = true;
			this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnCancel.Depressed = L2.CommonControls.Properties.Resources.CancelButton_Down;
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this._btnCancel.Disabled = null;
			this._btnCancel.DrawDropDownArrow = false;
			this._btnCancel.DrawFocusRectangle = false;
			this._btnCancel.Highlit = L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
			this._btnCancel.Icon = null;
			this._btnCancel.LabelColor = System.Drawing.Color.White;
			this._btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnCancel.LabelText = "Cancel";
			this._btnCancel.Location = new System.Drawing.Point(214, 46);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Normal = L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
			this._btnCancel.Size = new System.Drawing.Size(56, 21);
			this._btnCancel.TabIndex = 47;
			this._btnCancel.Visible = false;
			this._btnCancel.Click += new System.EventHandler(this._buttonCancelClick);
			// 
			// _btnProceed
			// 
			this._btnProceed.AllowKeyboard = true;
			this._btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnProceed.Depressed = L2.CommonControls.Properties.Resources.CancelButton_Down;
			this._btnProceed.DialogResult = System.Windows.Forms.DialogResult.None;
			this._btnProceed.Disabled = null;
			this._btnProceed.DrawDropDownArrow = false;
			this._btnProceed.DrawFocusRectangle = false;
			this._btnProceed.Highlit = L2.CommonControls.Properties.Resources.CancelButtonUp_Lit;
			this._btnProceed.Icon = null;
			this._btnProceed.LabelColor = System.Drawing.Color.White;
			this._btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnProceed.LabelText = "OK";
			this._btnProceed.Location = new System.Drawing.Point(95, 46);
			this._btnProceed.Name = "_btnProceed";
			this._btnProceed.Normal = L2.CommonControls.Properties.Resources.CancelButtonUp_Unlit;
			this._btnProceed.Size = new System.Drawing.Size(56, 21);
			this._btnProceed.TabIndex = 46;
			this._btnProceed.Click += new System.EventHandler(this._btnProceed_Click);
			// 
			// pictureConsiderationWarning
			// 
			this.pictureConsiderationWarning.BackColor = System.Drawing.Color.Transparent;
			this.pictureConsiderationWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureConsiderationWarning.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureConsiderationWarning.Image = global::L2.CommonControls.Properties.Resources.triangle_exclamation_3232;
			this.pictureConsiderationWarning.Location = new System.Drawing.Point(9, 21);
			this.pictureConsiderationWarning.Margin = new System.Windows.Forms.Padding(0);
			this.pictureConsiderationWarning.Name = "pictureConsiderationWarning";
			this.pictureConsiderationWarning.Size = new System.Drawing.Size(36, 32);
			this.pictureConsiderationWarning.TabIndex = 45;
			this.pictureConsiderationWarning.TabStop = false;
			// 
			// labelText
			// 
			this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.labelText.BackColor = System.Drawing.Color.Transparent;
			this.labelText.ForeColor = System.Drawing.Color.White;
			this.labelText.Location = new System.Drawing.Point(48, 8);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(307, 29);
			this.labelText.TabIndex = 23;
			this.labelText.Text = "The account you have selected is a blah a";
			this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CenteredDialogBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(364, 75);
			this.Controls.Add(this.panelWithBorder1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CenteredDialogBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "L2";
			this.panelWithBorder1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureConsiderationWarning)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        private string displayText;

        private PanelWithBorder panelWithBorder1;
        private System.Windows.Forms.Label labelText;
        private ImageList imageList1;
        private PictureBox pictureConsiderationWarning;
        private GraphicsButton _btnNo;
        private GraphicsButton _btnCancel;
        private GraphicsButton _btnProceed;
        private GraphicsButton _btnYes;
        /// <summary>
        /// Defaults to OK. Changes take effect only if made before OnLoad.
        /// </summary>
        MessageBoxButtons _buttonsToShow = MessageBoxButtons.OK;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
