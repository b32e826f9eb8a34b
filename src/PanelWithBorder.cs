/*
 * A borderless black Panel that paints its own border lines, chosen by EBorders, plus an optional
 * dark gradient background drawn through GraphicsManager. Every property setter triggers a
 * repaint, and OnResize invalidates so the lines follow the new edges. Painting is skipped while
 * the client area has zero width or height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using L2.GeneralFunctionLibrary;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace L2.CommonControls
{
    /// <summary>
    /// ParentControlDesigner lets the panel hold child controls at design time.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(IDesigner))]
    public class PanelWithBorder : System.Windows.Forms.Panel
    {
        public enum EBorders { SIDES_AND_BOTTOM, SIDES_AND_TOP, LEFT_SIDE_ONLY, RIGHT_SIDE_ONLY, ALL, NONE };
        private bool _gradientBackground;
        private Color _borderColor = Color.Gray;
        private uint _borderThickness = 1;
        private EBorders _bordersToPaint = EBorders.ALL;

        public PanelWithBorder()
        {
            BorderStyle = BorderStyle.None;
            BackColor = System.Drawing.Color.Black;
            Margin = new System.Windows.Forms.Padding(0);
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // for some reason, this is got called when the form is closing, which ends
            // up throwing an exception
            if (ClientRectangle.Height == 0 || ClientRectangle.Width == 0)
                return;

            var graphicsManager = GraphicsManager.Instance;

            if (_gradientBackground)
            {
                graphicsManager.RenderBackground(
                    e.Graphics,
                    ClientRectangle,
                    Color.Black,
                    Color.FromArgb(61, 61, 61),
                    0.0f,
                    true);
            }

            // Borders are turned off by a thickness of zero, a BorderColor of Color.Empty, or
            // NONE; the gradient above is still drawn.
            if (_borderThickness > 0 && _borderColor != Color.Empty && _bordersToPaint != EBorders.NONE)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                using (Pen borderPen = new Pen(_borderColor, _borderThickness))
                {
                    borderPen.DashStyle = DashStyle.Solid;
                    // Pens are centred on the line, so edges are inset by half the thickness
                    // rounded up. Thickness 1 gives 1, placing lines at x=0 and Width-1. Thickness
                    // 3 gives 2, placing them at x=1 and Width-2, so the stroke covers pixels 0 to
                    // 2.
                    int borderAdjustment = (int)Math.Ceiling(_borderThickness / 2.0);

                    // The single-side modes draw one vertical line from y=-1 to Height and return
                    // at once.
                    if (_bordersToPaint == EBorders.LEFT_SIDE_ONLY)
                    {
                        e.Graphics.DrawLine(borderPen,
                            new Point(borderAdjustment - 1, -1),
                            new Point(borderAdjustment - 1, Height));
                        return;
                    }
                    if (_bordersToPaint == EBorders.RIGHT_SIDE_ONLY)
                    {
                        e.Graphics.DrawLine(borderPen,
                            new Point(Width - borderAdjustment, -1),
                            new Point(Width - borderAdjustment, Height));
                        return;
                    }
                    {
                        // ~~~ this is necessary for the deal ticket, otherwise it gets cut off at the bottom when the window is larger
                        e.Graphics.DrawLine(borderPen, new Point(borderAdjustment - 1, -1), new Point(borderAdjustment - 1, Height));
                        e.Graphics.DrawLine(borderPen, new Point(Width - borderAdjustment, -1), new Point(Width - borderAdjustment, Height));

                        // draw the borders we are interested in
                        if (_bordersToPaint != EBorders.SIDES_AND_BOTTOM)
                            e.Graphics.DrawLine(borderPen, new Point(0, borderAdjustment - 1), new Point(Width, borderAdjustment - 1));
                        // Top is skipped only for SIDES_AND_BOTTOM and bottom only for
                        // SIDES_AND_TOP, so ALL draws all four lines.
                        if (_bordersToPaint != EBorders.SIDES_AND_TOP)
                            e.Graphics.DrawLine(borderPen, new Point(0, Height - borderAdjustment), new Point(Width, Height - borderAdjustment));
                    }
                }
            }

            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Line positions depend on Width and Height, so a resize must repaint.
            Invalidate();
        }

        /// <summary>
        /// Uses Refresh, which repaints immediately, whereas the other setters only Invalidate and
        /// wait for the next paint.
        /// </summary>
        [CategoryAttribute("L2") , DescriptionAttribute("Border color."),  Browsable(true)]
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Refresh(); } }

        [CategoryAttribute("L2") , DescriptionAttribute("Thickness of the border."),  Browsable(true)]
        public uint BorderThickness 
        { 
            get { return _borderThickness; } 
            set 
            { 
                _borderThickness = value; 
                Invalidate(); 
            } 
        }

        [CategoryAttribute("L2"), DescriptionAttribute("Which borders to paint."), Browsable(true)]
        public EBorders BordersToPaint
        {
            get { return _bordersToPaint; }
            set
            {
                _bordersToPaint = value;
                Invalidate();
            }
        }

        [CategoryAttribute("L2") , DescriptionAttribute("Use gradient background."),  Browsable(true)]
        public bool GradientBackground { get { return _gradientBackground; } set { _gradientBackground = value; Invalidate();} }
    }
}
