/*
 * Builds rounded-rectangle outlines as GDI+ paths and renders them into transparent bitmaps,
 * optionally replacing the top-left or top-right corner with a straight diagonal cut. The short
 * overloads forward to the full versions with a zero-sized cutout and CutoutSide.None. The bitmap
 * method gets its outline from the path method, fills it with the back colour, then strokes it
 * with an inset border pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace L2.CommonControls.GraphicsHelper
{
    public static class RectangleHelper
    {

        /// <summary>
        /// Selects which top corner, if any, is cut diagonally instead of rounded.
        /// </summary>
        public enum CutoutSide
        {
            None,
            Left,
            Right
        }

        public static GraphicsPath GetRoundPath(RectangleF Rect, int cornerDiameter)
        {
            return GetRoundPath(Rect, cornerDiameter, 0, 0, CutoutSide.None);
        }


        public static Bitmap GetRoundRectangleBitmap(
            int width, int height,
            int cornerDiameter,
            Color backColor, Color borderColor, float borderWidth)
        {
            return GetRoundRectangleBitmap(width, height, cornerDiameter, backColor, borderColor, borderWidth, 0, 0,
                CutoutSide.None);

        }


        public static Bitmap GetRoundRectangleBitmap(
            int width, int height,
            int cornerDiameter,
            Color backColor, Color borderColor, float borderWidth,
            int cutoutHeight, int cutoutWidth,
            CutoutSide cutoutSide)
        {
            // The caller owns the returned bitmap. It is cleared to transparent so everything
            // outside the rounded outline stays see-through.
            Bitmap bmp = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.Transparent);

            RectangleF rectf = new RectangleF(0, 0, width, height);

            using (GraphicsPath gPath = GetRoundPath(rectf, cornerDiameter, cutoutHeight, cutoutWidth, cutoutSide))
            {
                Brush brBack = new SolidBrush(backColor);
                g.FillPath(brBack, gPath);

                using (Pen p = new Pen(borderColor, borderWidth))
                {
                    // Inset alignment keeps the whole stroke inside the path, so a wide border is
                    // not clipped at the bitmap edges.
                    p.Alignment = PenAlignment.Inset;
                    g.DrawPath(p, gPath);
                }
            }

            // Sync waits until all queued drawing on the bitmap has finished before the bitmap is
            // returned.
            g.Flush(FlushIntention.Sync);


            return bmp;

        }

        /// <summary>
        /// Traces the outline clockwise with corner arcs of the given diameter, then closes the
        /// figure, and the caller must dispose the returned path. GDI+ joins each added segment to
        /// the previous end point, and CloseFigure draws the last straight edge back to the start.
        /// </summary>
        public static GraphicsPath GetRoundPath(RectangleF Rect,
            int cornerDiameter, int cutoutHeight, int cutoutWidth,
            CutoutSide cutoutSide)
        {

            // Straight edges stop r short of each corner so they meet the arcs. For a diameter of
            // 10, r is 5, and on a 100-wide rectangle the top edge runs from x 5 to x 95.
            float r = cornerDiameter / 2.0F;

            GraphicsPath path = new GraphicsPath();

            switch (cutoutSide)
            {
                // The top-left corner gets no arc. The outline starts cutoutWidth along the top
                // and ends cutoutHeight down the left edge, so CloseFigure joins those points with
                // a diagonal. With both values at 8, that diagonal runs from (0, 8) to (8, 0).
                case CutoutSide.Left:
                    // 1
                    path.AddLine(Rect.X + cutoutWidth, Rect.Y, Rect.X + Rect.Width - r, Rect.Y);
                    // 2
                    path.AddArc(Rect.X + Rect.Width - cornerDiameter, Rect.Y,
                        cornerDiameter, cornerDiameter, 270, 90);
                    // 3
                    path.AddLine(Rect.X + Rect.Width, Rect.Y + r, Rect.X + Rect.Width, Rect.Y + Rect.Height - r);
                    // 4
                    path.AddArc(Rect.X + Rect.Width - cornerDiameter, Rect.Y + Rect.Height - cornerDiameter,
                        cornerDiameter, cornerDiameter, 0, 90);
                    // 5
                    path.AddLine(Rect.X + Rect.Width - r, Rect.Y + Rect.Height, Rect.X + r, Rect.Y + Rect.Height);
                    // 6
                    path.AddArc(Rect.X, Rect.Y + Rect.Height - cornerDiameter,
                        cornerDiameter, cornerDiameter, 90, 90);
                    // 7
                    path.AddLine(Rect.X, Rect.Y + Rect.Height - r, Rect.X, Rect.Y + cutoutHeight);
                    break;

                // Mirrors the left case. Segment 3 is the explicit diagonal from cutoutWidth short
                // of the right edge down to cutoutHeight on it, and CloseFigure supplies the left
                // edge by returning to the first arc's start.
                case CutoutSide.Right:
                    // 1
                    path.AddArc(Rect.X, Rect.Y,
                        cornerDiameter, cornerDiameter, 180, 90);
                    // 2
                    path.AddLine(Rect.X + r, Rect.Y, Rect.X + Rect.Width - cutoutWidth, Rect.Y);
                    // 3
                    path.AddLine(Rect.X + Rect.Width - cutoutWidth, Rect.Y, Rect.X + Rect.Width, Rect.Y + cutoutHeight);
                    // 4
                    path.AddLine(Rect.X + Rect.Width, Rect.Y + cutoutHeight, Rect.X + Rect.Width, Rect.Y + Rect.Height - r);
                    // 5
                    path.AddArc(Rect.X + Rect.Width - cornerDiameter, Rect.Y + Rect.Height - cornerDiameter,
                        cornerDiameter, cornerDiameter, 0, 90);
                    // 6
                    path.AddLine(Rect.X + Rect.Width - r, Rect.Y + Rect.Height, Rect.X + r, Rect.Y + Rect.Height);
                    // 7
                    path.AddArc(Rect.X, Rect.Y + Rect.Height - cornerDiameter,
                        cornerDiameter, cornerDiameter, 90, 90);
                    break;

                case CutoutSide.None:
                default:
                    // 1
                    path.AddArc(Rect.X, Rect.Y,
                        cornerDiameter, cornerDiameter, 180, 90);
                    // 2
                    path.AddLine(Rect.X + r, Rect.Y, Rect.X + Rect.Width - r, Rect.Y);
                    // 3
                    path.AddArc(Rect.X + Rect.Width - cornerDiameter, Rect.Y,
                        cornerDiameter, cornerDiameter, 270, 90);
                    // 4
                    path.AddLine(Rect.X + Rect.Width, Rect.Y + r, Rect.X + Rect.Width, Rect.Y + Rect.Height - r);
                    // 5
                    path.AddArc(Rect.X + Rect.Width - cornerDiameter, Rect.Y + Rect.Height - cornerDiameter,
                        cornerDiameter, cornerDiameter, 0, 90);
                    // 6
                    path.AddLine(Rect.X + Rect.Width - r, Rect.Y + Rect.Height, Rect.X + r, Rect.Y + Rect.Height);
                    // 7
                    path.AddArc(Rect.X, Rect.Y + Rect.Height - cornerDiameter,
                        cornerDiameter, cornerDiameter, 90, 90);
                    // 8
                    path.AddLine(Rect.X, Rect.Y + Rect.Height - r, Rect.X, Rect.Y + r);
                    break;
            }




            path.CloseFigure();
            return path;
        }

    }
}
