/*
 * A base UserControl that paints selected borders over its own painting. The four border
 * properties each store their value and then call OnBorderChanged, which repaints. On each paint
 * the base content is drawn first and PaintBorders runs last, so the border lines land on top. The
 * sides drawn come from SidesToPaint: BordersToPaint picks a set of sides, and
 * SpecificBordersToPaint masks it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace L2.CommonControls
{
    /// <summary>
    /// Base of the library's own controls: paints the borders that BordersToPaint names, limited
    /// to the sides SpecificBordersToPaint allows, in BorderColor and BorderThickness.
    /// </summary>
    public class BaseControl : UserControl
    {
        public enum EBorders
        {
            NONE,
            ALL,
            TOP,
            BOTTOM,
            TOP_AND_BOTTOM,
            TOP_AND_LEFT_AND_RIGHT,
            BOTTOM_AND_LEFT_AND_RIGHT
        }

        [Flags]
        public enum EBordersSpecific
        {
            NONE = 0,
            TOP = 1,
            BOTTOM = 2,
            LEFT = 4,
            RIGHT = 8,
            ALL = TOP | BOTTOM | LEFT | RIGHT
        }

        private Color _borderColor = Color.Gray;
        private uint _borderThickness = 1;
        private EBorders _bordersToPaint = EBorders.ALL;
        private EBordersSpecific _specificBordersToPaint = EBordersSpecific.ALL;

        public BaseControl()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering paints in one flicker-free
            // pass, and ResizeRedraw repaints the whole control on resize, so the right and bottom
            // lines follow the new edges.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; OnBorderChanged(); }
        }

        [Category("Appearance")]
        public uint BorderThickness
        {
            get { return _borderThickness; }
            set { _borderThickness = value; OnBorderChanged(); }
        }

        [Category("Appearance")]
        public EBorders BordersToPaint
        {
            get { return _bordersToPaint; }
            set { _bordersToPaint = value; OnBorderChanged(); }
        }

        [Category("Appearance")]
        public EBordersSpecific SpecificBordersToPaint
        {
            get { return _specificBordersToPaint; }
            set { _specificBordersToPaint = value; OnBorderChanged(); }
        }

        /// <summary>The sides painted: those of BordersToPaint that SpecificBordersToPaint allows.</summary>
        protected EBordersSpecific SidesToPaint
        {
            get
            {
                // For example, TOP_AND_LEFT_AND_RIGHT maps to TOP|LEFT|RIGHT; masked with
                // TOP|LEFT, only the top and left sides are painted.
                EBordersSpecific sides;
                switch (_bordersToPaint)
                {
                    case EBorders.ALL: sides = EBordersSpecific.ALL; break;
                    case EBorders.TOP: sides = EBordersSpecific.TOP; break;
                    case EBorders.BOTTOM: sides = EBordersSpecific.BOTTOM; break;
                    case EBorders.TOP_AND_BOTTOM: sides = EBordersSpecific.TOP | EBordersSpecific.BOTTOM; break;
                    case EBorders.TOP_AND_LEFT_AND_RIGHT: sides = EBordersSpecific.TOP | EBordersSpecific.LEFT | EBordersSpecific.RIGHT; break;
                    case EBorders.BOTTOM_AND_LEFT_AND_RIGHT: sides = EBordersSpecific.BOTTOM | EBordersSpecific.LEFT | EBordersSpecific.RIGHT; break;
                    default: sides = EBordersSpecific.NONE; break;
                }
                return sides & _specificBordersToPaint;
            }
        }

        /// <summary>Called when a border setting changes; repaints.</summary>
        protected virtual void OnBorderChanged()
        {
            // Derived controls can override this to react to border changes, but should call base
            // so the control still repaints.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintBorders(e.Graphics);
        }

        protected void PaintBorders(Graphics g)
        {
            EBordersSpecific sides = SidesToPaint;
            // Nothing is drawn, and no pen is created, for a zero thickness, an empty side set or
            // a control of zero width or height.
            if (_borderThickness == 0 || sides == EBordersSpecific.NONE || Width == 0 || Height == 0) return;

            using (var pen = new Pen(_borderColor, _borderThickness) { DashStyle = DashStyle.Solid })
            {
                // Half the pen width keeps the stroke inside the control.
                int inset = (int)(_borderThickness + 1) / 2;
                // With thickness 1 the inset is 1, so the top line sits at y 0 and the bottom at
                // Height-1; with thickness 3 the inset is 2, giving y 1 and Height-2, so a pen
                // centred on the line stays inside the control.
                int right = Width - inset;
                int bottom = Height - inset;
                if ((sides & EBordersSpecific.TOP) != 0) g.DrawLine(pen, 0, inset - 1, Width, inset - 1);
                if ((sides & EBordersSpecific.BOTTOM) != 0) g.DrawLine(pen, 0, bottom, Width, bottom);
                if ((sides & EBordersSpecific.LEFT) != 0) g.DrawLine(pen, inset - 1, 0, inset - 1, Height);
                if ((sides & EBordersSpecific.RIGHT) != 0) g.DrawLine(pen, right, 0, right, Height);
            }
        }
    }
}
