/*
	The Level 2 Trading Project
	L2CommonControls
	L2ListBox.cs
*/
using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
	/// <summary>
	/// The Level 2 ListBox
	/// </summary>
	public class L2ListBox : ListBox
	{
		#region Member Variables

        /// <summary>
        /// Set once in the constructor from GraphicsManager.Instance; L2ListBox_PaintBackground
        /// fills each item's two background halves through it.
        /// </summary>
        private GeneralFunctionLibrary.GraphicsManager _graphicsManager;
        /// <summary>
        /// When false, DrawItem starts every item's text 4 pixels in from the left edge; when true,
        /// DrawItem centres the text, but only if it fits.
        /// </summary>
        private bool _centreText = false;
        private System.ComponentModel.IContainer components = null;

		#endregion

        public L2ListBox()
            : base()
        {
            InitializeComponent();
            // OwnerDrawVariable makes the ListBox raise MeasureItem for each item and leave all
            // item drawing to DrawItem, so both handlers below depend on this setting.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.DrawItem += new DrawItemEventHandler(L2ListBox_DrawItem);
            this.MeasureItem += new MeasureItemEventHandler(L2ListBox_MeasureItem);
            _graphicsManager = GeneralFunctionLibrary.GraphicsManager.Instance;
        }

        #region Public Props
        public bool CentreText
        {
            get { return _centreText; }
            set 
            { 
                _centreText = value;
                // BeginInvoke posts the repaint to the UI thread, so this setter can be called
                // from another thread; it is skipped before the handle exists because BeginInvoke
                // needs one, and the first paint then reads the new value anyway.
                if (this.IsHandleCreated) this.BeginInvoke(new MethodInvoker(() => this.Invalidate()));
            }
        }
        #endregion

        void L2ListBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Every item gets the same 19-pixel height whatever the font, so a large Font may not
            // fit the row.
            e.ItemHeight = 19;
        }

        void L2ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox l = sender as ListBox;
            if (l != null)
            {
                // A zero-height item has nothing visible, so it returns before painting its
                // background.
                if (e.Bounds.Height == 0) return;
                L2ListBox_PaintBackground(e);
                // DrawItem can arrive with Index -1 (e.g. an empty list), and the list may have
                // shrunk; in both cases only the background is painted.
                if (e.Index >= 0 && l.Items.Count > e.Index)
                {
                    string val = l.Items[e.Index].ToString();

                    SizeF szf = e.Graphics.MeasureString(val, this.Font);
                    // For a 19-pixel row and text 14 pixels high: (19 - 14) * 0.5 = 2.5, truncated
                    // to 2; the extra +1 when drawing puts the text 3 pixels below the top.
                    int verticalCentreOffset = (int)((e.Bounds.Height - szf.Height) * 0.5f);

                    int startpos;
                    // With a 100-pixel row and 40-pixel text, centring gives Left + 30; text as
                    // wide as the row or wider falls back to Left + 4, so it is never started left
                    // of the row.
                    if (_centreText == false || (int)szf.Width >= e.Bounds.Width) startpos = e.Bounds.Left + 4; else startpos = e.Bounds.Left + ((e.Bounds.Width - (int)szf.Width) / 2);
                    int horizontalOffset = startpos;

                    // Text is always white, selected or not; only the background changes with
                    // selection.
                    e.Graphics.DrawString(val, this.Font, new SolidBrush(Color.White), horizontalOffset, e.Bounds.Top + verticalCentreOffset + 1);
                }
            }
        }

        void L2ListBox_PaintBackground(DrawItemEventArgs e)
        {
            Rectangle Bounds = e.Bounds;
            // Shrinks the row by 1 pixel on the left and right (width - 2, height unchanged)
            // before filling and outlining.
            Bounds.Inflate(-1, 0);

            Color topCol, midCol, botCol;
            // Selected rows use orange tones; all others use dark greys.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                topCol = Color.FromArgb(224, 128, 64);
                midCol = Color.FromArgb(112, 64, 32);
                botCol = Color.FromArgb(224, 128, 64);
            }
            else
            {
                topCol = Color.FromArgb(34, 34, 34);
                midCol = Color.FromArgb(34, 34, 34);
                botCol = Color.FromArgb(78, 78, 78);
            }

            // Both halves use this truncated value, so a 19-pixel row gives two 9-pixel halves
            // covering 18 rows.
            int topHalfHeight = (int)(Bounds.Height * 0.5);
            Rectangle topHalfRect = new Rectangle(Bounds.Left, Bounds.Top, Bounds.Width, topHalfHeight);
            // Upper half is a vertical gradient from midCol at its top to botCol at its bottom,
            // e.g. (34,34,34) to (78,78,78) when unselected.
            _graphicsManager.RenderBackground(e.Graphics, new System.Drawing.Drawing2D.LinearGradientBrush(topHalfRect, midCol, botCol, System.Drawing.Drawing2D.LinearGradientMode.Vertical), topHalfRect);
            
            Rectangle bottomHalfRect = new Rectangle(Bounds.Left, Bounds.Top + topHalfHeight, Bounds.Width, topHalfHeight);
            // Lower half is a solid fill in topCol.
            _graphicsManager.RenderBackground(e.Graphics, new SolidBrush(topCol), bottomHalfRect);

            SolidBrush brsh = new SolidBrush(Color.DarkGray);
            GeneralFunctionLibrary.GraphicsManager g = GeneralFunctionLibrary.GraphicsManager.Instance;
            // The brush is assigned on the GraphicsManager instance first, because
            // CreatePenWithBrush builds the outline pen from it.
            g.GfxSolidBrush = brsh;
            e.Graphics.DrawRectangle(g.CreatePenWithBrush(), Bounds);
        }

        /// <summary>
        /// Disposing the components container releases anything registered in it before the base
        /// ListBox is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the empty components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
	}
}
