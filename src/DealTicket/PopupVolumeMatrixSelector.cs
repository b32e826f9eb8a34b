/*
 * Shows the quick-size matrix on demand and hides it by polling the pointer every 250 ms.
 * ShowMatrix makes it visible and starts the timer; each tick hides it once the pointer is
 * outside. AlwaysShow stops the polling and sets visibility to its own value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Quick-size matrix that pops up on ShowMatrix and hides again once the pointer has left it,
    /// unless AlwaysShow keeps it on screen.
    /// </summary>
    public class PopupVolumeMatrixSelector : QuickVolumeMatrixSelector
    {
        private readonly Timer _hideTimer;
        private bool _alwaysShow;

        public PopupVolumeMatrixSelector()
        {
            _hideTimer = new Timer();
            _hideTimer.Interval = 250;
            _hideTimer.Tick += HideTimerTick;
            // Hidden until ShowMatrix or AlwaysShow shows it.
            Visible = false;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AlwaysShow
        {
            get { return _alwaysShow; }
            set
            {
                _alwaysShow = value;
                // Stopping the timer means a tick still due can't hide the matrix later.
                _hideTimer.Stop();
                Visible = _alwaysShow;
            }
        }

        public void ShowMatrix()
        {
            Visible = true;
            BringToFront();
            if (!_alwaysShow)
            {
                _hideTimer.Start();
            }
        }

        private void HideTimerTick(object sender, EventArgs e)
        {
            // A matrix shown while the pointer is elsewhere hides on the first tick, about 250 ms
            // later.
            if (_alwaysShow || !ClientRectangle.Contains(PointToClient(Cursor.Position)))
            {
                _hideTimer.Stop();
                Visible = _alwaysShow;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _hideTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
