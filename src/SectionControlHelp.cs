using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.CommonControls.Properties;

namespace L2.CommonControls
{
    /// <summary>
    /// The help button of a section header: lit while the pointer is over the header it belongs
    /// to (when HighlightEnabled), raising HelpPressed when clicked.
    /// </summary>
    public class SectionControlHelp : PictureBox
    {
        public SectionControlHelp()
        {
            Image = Resources.HelpButton;
            SizeMode = PictureBoxSizeMode.CenterImage;
            Cursor = Cursors.Hand;
        }

        public event EventHandler HelpPressed;

        [Category("Behavior")]
        public bool HighlightEnabled { get; set; } = true;

        public void ParentMouseOverEnter(object sender, EventArgs e)
        {
            if (HighlightEnabled) Image = Resources.HelpButtonLit;
        }

        public void ParentMouseOverLeave(object sender, EventArgs e)
        {
            Image = Resources.HelpButton;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (HelpPressed != null) HelpPressed(this, e);
        }
    }
}
