/*
 * Panel that draws its own background through the shared GraphicsManager instance, using black and
 * a dark grey, and then frames it with a gray border.
 */
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls
{
    public class TransparentPanel : Panel
    {
        private readonly GraphicsManager _graphicsManager;

        public TransparentPanel()
            : base()
        {
            _graphicsManager = GraphicsManager.Instance;
        }

        /// <summary>
        /// OnPaint event handler.Paints new colored rectangle into rectangle frame. 
        /// Changes are applied every Form Paint event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SuspendLayout();
            Graphics grfx = e.Graphics;

            grfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            _graphicsManager.RenderBackground(e.Graphics, ClientRectangle, Color.Black, Color.FromArgb(61, 61, 61), 0, true);
            // Width - 1 and Height - 1 keep the right and bottom edges of the outline inside the
            // client area.
            e.Graphics.DrawRectangle(Pens.Gray, new Rectangle(0, 0, Width - 1, Height - 1));
            e.Graphics.DrawLine(Pens.Gray, 0, Bottom, Right - 1, Bottom);
            ResumeLayout();
        }
    }
}
