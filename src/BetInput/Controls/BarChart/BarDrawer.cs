using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Controls.BarChart
{
	/// <summary>
	/// One bar of a bar chart: it stands on the bottom of its area and is PercentageSizeOfBar
	/// percent of the area's height; a part it shares with another bar can be drawn see-through.
	/// </summary>
	public class BarDrawer : IDisposable
	{
		private readonly float x;
		private readonly float y;
		private float width;
		private float height;
		private double percentage;
		private Color barColor = Color.Blue;
		private int alpha = 255;
		private RectangleF overlap = RectangleF.Empty;

		public BarDrawer(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Color BarColor
		{
			get { return barColor; }
			set { barColor = value; }
		}

		public double PercentageSizeOfBar
		{
			get { return percentage; }
			set { percentage = value; }
		}

		/// <summary>The bar's rectangle: full width, its share of the height, on the bottom.</summary>
		public RectangleF BarRect
		{
			get
			{
				float barHeight = (float)(height * Math.Max(0, Math.Min(100, percentage)) / 100);
				return new RectangleF(x, y + height - barHeight, width, barHeight);
			}
		}

		public float BarTop
		{
			get { return BarRect.Top; }
		}

		/// <summary>Draws the part of the bar inside the overlap with the alpha (0 see-through, 255 solid).</summary>
		public void SetAlpha(int alpha, RectangleF overlap)
		{
			this.alpha = alpha;
			this.overlap = overlap;
		}

		public void Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void Draw(PaintEventArgs e)
		{
			RectangleF bar = BarRect;
			RectangleF shared = RectangleF.Intersect(bar, overlap);
			using (Brush solid = new SolidBrush(barColor))
			using (Brush seeThrough = new SolidBrush(Color.FromArgb(alpha, barColor)))
			{
				using (Region outside = new Region(bar))
				{
					outside.Exclude(overlap);
					e.Graphics.FillRegion(solid, outside);
				}
				if (shared.Height > 0)
				{
					e.Graphics.FillRectangle(seeThrough, shared);
				}
			}
		}

		public void Dispose()
		{
		}
	}
}
