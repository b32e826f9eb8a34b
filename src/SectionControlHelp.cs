using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.CommonControls.Properties;

namespace L2.CommonControls
{
    /// <summary>
    /// The help button of a section header: a section bar showing the help image, lit while the
    /// pointer is over the header it belongs to (when HighlightEnabled), raising HelpPressed when
    /// clicked.
    /// </summary>
    public class SectionControlHelp : SectionControl
    {
        private bool _lit;
        private bool _helpButtonVisible = true;

        public SectionControlHelp()
        {
            Cursor = Cursors.Hand;
        }

        public event EventHandler HelpPressed;

        [Category("Behavior")]
        public bool HelpButtonVisible
        {
            get { return _helpButtonVisible; }
            set { _helpButtonVisible = value; Invalidate(); }
        }

        public void ParentMouseOverEnter(object sender, EventArgs e)
        {
            _lit = HighlightEnabled;
            Invalidate();
        }

        public void ParentMouseOverLeave(object sender, EventArgs e)
        {
            _lit = false;
            Invalidate();
        }

        /// <summary>A click asks for help; it does not expand or contract the bar.</summary>
        protected override void OnClick(EventArgs e)
        {
            if (HelpPressed != null) HelpPressed(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_helpButtonVisible) return;
            Image image = _lit ? Resources.HelpButtonLit : Resources.HelpButton;
            e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2);
        }
    }
}
