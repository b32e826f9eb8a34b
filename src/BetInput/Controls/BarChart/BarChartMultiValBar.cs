/*
 * Groups several BarDrawer instances that share one position and size, so one chart slot can show
 * several values. Each bar is created from the current Location and Size and is addressed
 * afterwards by the index AddBar returns. Later Location changes are only stored, not passed to
 * existing bars, whereas Size changes resize every bar. Painting and disposal are forwarded to
 * each bar in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.BetInput.Controls.BarChart
{
	public class BarChartMultiValBar : IDisposable
	{
		private List<BarDrawer> theBars = new List<BarDrawer>();
		private Point location = new Point(0,0);
		private Color backcolor = Color.Silver;
		private Size size = new Size(50,50);
		private bool isNegative = false;

		public BarChartMultiValBar()
		{
		}

		public System.Drawing.Point Location
		{
			get	{return location;}
			set	{location = value;}
		}

		public System.Drawing.Color BackColor
		{
			get	{return backcolor;}
			set	{backcolor = value;}
		}

		public System.Drawing.Size Size
		{
			get	{return size;}
			// OnResize ignores its argument, so passing null is fine here.
			set	{size = value; OnResize(null);}
		}

		public bool IsNegative
		{
			get	{return this.isNegative;}
			set	{this.isNegative = value;}
		}
		
		public virtual int AddBar(double percentage, Color col)
		{
			BarDrawer b = new BarDrawer(Location.X, Location.Y, Size.Width, Size.Height);
			b.BarColor = col;
			b.PercentageSizeOfBar = percentage;			
			theBars.Add(b);
			// The returned index is the bar's position in theBars. This class has no way to remove
			// bars, so indices stay valid.
			return theBars.Count - 1;
		}
				
		public void SetAlpha(int barIndex, int alpha, RectangleF overlap)
		{			
			(theBars[barIndex] as BarDrawer).SetAlpha(alpha, overlap);
		}

		public bool DoesIntersect(RectangleF lblRect)
		{
			foreach (BarDrawer b in theBars)
			{
				RectangleF r = RectangleF.Intersect(lblRect, b.BarRect);
				if (r != RectangleF.Empty)
				{
					// A zero-height intersection means the label only touches a bar's horizontal
					// edge, which is not counted as overlap.
					if (r.Height>0)
						return true;
				}
			}
			return false;
		}

		public bool ContainsPoint(Point thePoints)
		{
			foreach (BarDrawer b in theBars)
			{
				// The point is turned into a 1x1 rectangle because IntersectsWith compares
				// rectangles.
				if (b.BarRect.IntersectsWith(new RectangleF(thePoints, new SizeF(1,1))))
					return true;
			}
			return false;
		}
		
		public void OnResize(EventArgs e)
		{
			foreach (BarDrawer b in theBars)
			{
				b.Resize(Size.Width, Size.Height);
			}
		}

		public virtual void OnPaint(PaintEventArgs e)
		{
			foreach (BarDrawer b in theBars)
			{
				b.Draw(e);
			}
		}
		
		/// <summary>
		/// The height is the gap between the two bar tops, e.g. tops at 20 and 50 give 30. It is
		/// negative if the second bar sits higher.
		/// </summary>
		public RectangleF GetDiff(int idFrist, int idSecond)
		{			
			return new RectangleF(theBars[idFrist].BarRect.X, theBars[idFrist].BarRect.Y,
				theBars[idFrist].BarRect.Width, (theBars[idSecond].BarRect.Y - theBars[idFrist].BarRect.Y));
		}
		public void SetPercentage(int barID, double percentage)
		{
          // An infinite percentage, such as from dividing by zero, is clamped to a full bar of
          // 100.
          theBars[barID].PercentageSizeOfBar =  Double.IsInfinity(percentage) ? 100 : percentage;
 		}

		public double GetPercentage(int barID)
		{
			return theBars[barID].PercentageSizeOfBar;
		}

		public float GetBarTop(int barID)
		{
			return theBars[barID].BarTop;
		}

		public float GetBarBottom(int barID)
		{
			return theBars[barID].BarRect.Bottom ;
		}

		public void SetBarColour(int barID, Color newCol)
		{
			theBars[barID].BarColor = newCol;
		}

		public virtual void Dispose()
		{
			foreach (BarDrawer b in theBars)
				b.Dispose();
			
		}
	}
}
