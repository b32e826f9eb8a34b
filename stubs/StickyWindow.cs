// Plain stand-in for Blue.Windows.StickyWindow (a third-party window-snapping library that
// isn't served): it keeps the snapping switches and lets the forms run; it does no snapping.
using System;
using System.Windows.Forms;

namespace Blue.Windows
{
    public class StickyWindow : IDisposable
    {
        private Form _form;

        public StickyWindow(Form form)
        {
            _form = form;
            SnappingEnabled = true;
            SnapToOthersEnabled = true;
        }

        public bool SnappingEnabled { get; set; }

        public bool SnapToOthersEnabled { get; set; }

        public void CallWndProc(ref Message m)
        {
        }

        public void Unregister()
        {
            _form = null;
        }

        public void Dispose()
        {
            Unregister();
        }
    }
}
