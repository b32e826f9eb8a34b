/*
 * Lets a DateTimePicker show a custom background colour by painting the erase-background message
 * with a cached brush in BackColor. The brush is rebuilt when BackColor changes and released in
 * Dispose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    public sealed class ExtendedDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// Brush in the current BackColor, used to fill the client area on each background erase.
        /// </summary>
        SolidBrush _backBrush;

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // The old brush is disposed before it is replaced, so only one brush is live. The
                // new brush reads the getter after base has applied the value.
                if (_backBrush != null)
                    _backBrush.Dispose();
                base.BackColor = value;
                _backBrush = new SolidBrush(BackColor);
                Invalidate();
            }
        }
        protected override void WndProc(ref Message m)
        {
            // The erase is handled here and never passed to base, so the brush colour fills the
            // background.
            if (m.Msg == 0x14) // WM_ERASEBKGND
            {
                using (Graphics g = Graphics.FromHdc(m.WParam))
                {
                    // Brush might never get assigned when .NET decides to create the
                    // control handle before our ctor has finished running
                    if (_backBrush == null)
                        _backBrush = new SolidBrush(BackColor);
                    g.FillRectangle(_backBrush, ClientRectangle);
                }
            }
            else
                base.WndProc(ref m);
        }
        protected override void Dispose(bool disposing)
        {
            // Releases only the cached brush, and base.Dispose still runs afterwards.
            if (disposing && _backBrush != null)
                _backBrush.Dispose();
            base.Dispose(disposing);
        }
    }
}
