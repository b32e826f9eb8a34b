/*
 * Draws a one-pixel grey line along each edge whose Border flag is set, after the base UserControl
 * painting. SupressPaint or a zero-sized control skips the lines but not that base painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>A user control that paints a grey line on each side it is told to, unless SupressPaint is set.</summary>
    public class BorderControl : UserControl
    {
        [Category("Appearance")]
        public bool BorderLeft { get; set; }

        [Category("Appearance")]
        public bool BorderRight { get; set; }

        [Category("Appearance")]
        public bool BorderTop { get; set; }

        [Category("Appearance")]
        public bool BorderBottom { get; set; }

        [Category("Appearance")]
        public bool SupressPaint { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SupressPaint || Width == 0 || Height == 0) return;

            Graphics g = e.Graphics;
            if (BorderLeft) g.DrawLine(Pens.Gray, 0, 0, 0, Height - 1);
            // The last visible column and row are Width - 1 and Height - 1, so a 100 by 40 control
            // gets its right line at x = 99 and its bottom line at y = 39.
            if (BorderRight) g.DrawLine(Pens.Gray, Width - 1, 0, Width - 1, Height - 1);
            if (BorderTop) g.DrawLine(Pens.Gray, 0, 0, Width - 1, 0);
            if (BorderBottom) g.DrawLine(Pens.Gray, 0, Height - 1, Width - 1, Height - 1);
        }
    }
}
