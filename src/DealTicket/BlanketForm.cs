/*
 * Lays a borderless, 30%-opaque black form over the client area of an owner form and keeps it
 * matched to that area. The constructor sizes and places it in screen coordinates and subscribes
 * to the owner's move, resize, closing and visibility events. Each of those handlers re-applies
 * the size or location, hides or shows the overlay, or closes it. Dispose removes those
 * subscriptions and clears the owner reference.
 */
using System;
using System.Windows.Forms;


namespace L2.CommonControls.DealTicket
{
    public class BlanketForm : Form
    {
        /// <summary>
        /// Form being covered. It is set once in the constructor and set to null by Dispose,
        /// together with the event unsubscriptions.
        /// </summary>
        private Form               _ownerForm;

        public BlanketForm(Form ownerForm)
        {
            InitializeComponent();

            DoubleBuffered = true;
            _ownerForm    = ownerForm;
            // Manual start position makes the Location assigned below take effect instead of a
            // system-chosen position.
            StartPosition = FormStartPosition.Manual;
            Owner         = _ownerForm;
            Size          = _ownerForm.ClientSize;
            // ClientRectangle.Location is the client-area origin. PointToScreen turns it into
            // screen coordinates, so the overlay starts inside the owner's border and below its
            // title bar.
            Location      = _ownerForm.PointToScreen(ownerForm.ClientRectangle.Location);

            _ownerForm.Move               += ownerForm_Move;
            _ownerForm.Resize             += ownerForm_Resize;
            _ownerForm.FormClosing        += ownerForm_FormClosing;
            _ownerForm.VisibleChanged     += ownerForm_VisibleChanged;

            BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unsubscribing runs whether disposing is true or false. The null check makes a second
            // Dispose skip this block.
            if (_ownerForm != null)
            {
                _ownerForm.Move                   -= ownerForm_Move;
                _ownerForm.Resize                 -= ownerForm_Resize;
                _ownerForm.FormClosing            -= ownerForm_FormClosing;
                _ownerForm.VisibleChanged         -= ownerForm_VisibleChanged;
                Owner                             = null;
                _ownerForm                        = null;
            }
            base.Dispose(disposing);
        }

        #region Form Events

        private void ownerForm_VisibleChanged(object sender, EventArgs e)
        {
            // Ignores visibility changes that arrive after the overlay has been disposed.
            if (IsDisposed) return;

            if (_ownerForm.Visible)
            {
                // After showing again, the location is re-applied from the owner's current client
                // origin.
                base.Show();
                Location = _ownerForm.PointToScreen(_ownerForm.ClientRectangle.Location);
            }
            else
            {
                Hide();
            }
        }

        private void ownerForm_Resize(object sender, EventArgs e)
        {
            Size = _ownerForm.ClientSize;
        }

        private void ownerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the owner closes the overlay too. The owner's own close is not cancelled
            // here.
            Close();
        }

        private void ownerForm_Move(object sender, EventArgs e)
        {
            Location = _ownerForm.PointToScreen(_ownerForm.ClientRectangle.Location);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlanketForm));
            this.SuspendLayout();
            // 
            // BlanketForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BlanketForm";
            this.Opacity = 0.3D;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}

		#endregion
    }
}
