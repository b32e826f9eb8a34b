/*
	The Level 2 Trading Project
	L2CommonControls
	L2ToolStrip.cs
*/
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace L2.CommonControls
{
	/// <summary>
	/// The Level 2 version of ToolStrip
	/// </summary>
	public class L2ToolStrip : ToolStrip
	{
        /// <summary>
        /// Set from GraphicsManager.Instance in the constructor; both paint paths below clear
        /// backgrounds through it.
        /// </summary>
        private GeneralFunctionLibrary.GraphicsManager _graphicsManager;

		public L2ToolStrip()
			: base()
		{
			// The overflow button and its drop-down are given a black background, and the Paint
			// handler draws the button's images over it.
			this.OverflowButton.BackColor = Color.Black;
			this.OverflowButton.DropDown.BackColor = Color.Black;
			this.OverflowButton.Paint += new PaintEventHandler(OverflowButton_Paint);
            _graphicsManager = GeneralFunctionLibrary.GraphicsManager.Instance;
		}

		/// <summary>
		/// Chooses images by state: drop-down open gives pressed body and lit arrow; pointer over
		/// the button gives a lit arrow, with a pressed body while the left button is held and a
		/// lit body otherwise; anything else gives normal body and unlit arrow.
		/// </summary>
		void OverflowButton_Paint(object sender, PaintEventArgs e)
		{
			Image Body;
			Image Arrow;

			if (this.OverflowButton.DropDown.Visible)
			{
				Body = Properties.Resources.Overflow___Pressed;
				Arrow = Properties.Resources.Overflow_Arrow___Lit;
			}
			else
				if (this.OverflowButton.Bounds.Contains(this.PointToClient(Control.MousePosition)))
				{
					Arrow = Properties.Resources.Overflow_Arrow___Lit;
					if (Control.MouseButtons == MouseButtons.Left)
						Body = Properties.Resources.Overflow___Pressed;
					else
						Body = Properties.Resources.Overflow___Lit;
				}
				else
				{
					Body = Properties.Resources.Overflow___Normal;
					Arrow = Properties.Resources.Overflow_Arrow___Unlit;
				}

            // Clears the button's clip area with no background image and zero size before the
            // images are drawn.
            _graphicsManager.ClearBackGround(e.Graphics, e.ClipRectangle, null, this.GripRectangle, 0, 0);

			// The body is right-aligned in the button and stretched to its height; the arrow is
			// drawn at the bottom, stretched to the body's width.
			int Left = this.OverflowButton.Width - Body.Width;
			e.Graphics.DrawImage(Body, Left, 0, Body.Width, this.OverflowButton.Height);
			e.Graphics.DrawImage(Arrow, Left, this.OverflowButton.Height - Arrow.Height, Body.Width, Arrow.Height);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
            // Replaces the default background painting entirely (base is not called) and clears it
            // through the GraphicsManager with this strip's background image, grip rectangle and
            // size.
            _graphicsManager.ClearBackGround(e.Graphics, e.ClipRectangle, this.BackgroundImage, this.GripRectangle, this.Width, this.Height);
		}
	}
}
