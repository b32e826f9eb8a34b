/*
 * Image-skinned button drawn entirely in its Paint handler. Mouse and keyboard handlers move a
 * three-state field between Normal, Highlit and Depressed and then invalidate. Paint picks the
 * matching image, or the disabled one, stretches it over the control, and overlays a centred
 * label, an optional icon, a focus border and a drop-down arrow. Clicks from the mouse, the
 * keyboard and PerformClick all raise Click, whose handler forwards to the GBClick delegates.
 * IButtonControl is implemented with a stored DialogResult and a PerformClick that uses the same
 * Click path.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using L2.CommonControls.Properties;

namespace L2.CommonControls
{
    public class GraphicsButton : UserControl, IButtonControl
    {
        #region Button State Enumeration
        private enum ButtonState
        {
            Normal,
            Highlit,
            Depressed
        }
        #endregion

        #region Events
        /// <summary>
        /// Public delegate field rather than an event; handlers are invoked asynchronously, queued
        /// to the UI thread after the click.
        /// </summary>
        public System.EventHandler GBClick;
        #endregion

        #region Private Data Members

        /// <summary>
        /// Only the event handlers change this field, and paint only reads it. Disabled is not a
        /// state here: paint checks Enabled directly.
        /// </summary>
        private ButtonState m_buttonState;

        /// <summary>
        /// The normal image is also used when the control is disabled and no disabled image is set.
        /// If the image chosen for the current state is null, paint draws a red cross instead.
        /// </summary>
        protected Image m_normalImage;
        protected Image m_highlitImage;
        protected Image m_depressedImage;
        protected Image m_disabledImage;
        protected Icon m_Icon;

        private Font m_buttonTextFont;
        private Color m_textColor;
        /// <summary>
        /// Brush in m_textColor, replaced through CreateNewTextBrush whenever LabelColor changes.
        /// </summary>
        private Brush m_textBrush;
        private string m_buttonText = string.Empty;

        protected bool m_DrawFocusRectangle = true;
        /// <summary>
        /// When false, Space, Return and Escape neither press nor click the button.
        /// </summary>
        private bool m_AllowKeyboard = true;

        private bool _drawDropDownArrow;
        /// <summary>
        /// Pen for the drop-down arrow, obtained from the shared GraphicsManager.
        /// </summary>
        private Pen _arrowPen;

        private System.Windows.Forms.DialogResult _dialogResult;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction and Clean Up

        /// <summary>
        /// Defaults are black label text in 8.25 pt Arial and the Normal state.
        /// </summary>
        public GraphicsButton()
        {
            InitializeComponent();

            m_textColor = Color.Black;
            m_textBrush = new SolidBrush(m_textColor);
            m_buttonTextFont = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            m_buttonState = ButtonState.Normal;
            _arrowPen = L2.GeneralFunctionLibrary.GraphicsManager.Instance.CreatePen(Color.Black, 0);
        }

        /// <summary>
        /// Disposes the label font and text brush, while images, icon and pen are only dropped. The
        /// font disposed is whichever was last assigned through LabelFont, so a caller's font is
        /// disposed along with the button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (m_buttonTextFont != null)
                    m_buttonTextFont.Dispose();

                if (m_textBrush != null)
                    m_textBrush.Dispose();

                _arrowPen = null;

                m_Icon = null;
                m_depressedImage = null;
                m_disabledImage = null;
                m_highlitImage = null;
                m_normalImage = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The image setters do not invalidate, so a new image appears at the next repaint. Icon,
        /// label and the drawing flags do invalidate.
        /// </summary>
        public Image Normal
        {
            get { return m_normalImage; }
            set { m_normalImage = value; }
        }

        public Image Highlit
        {
            get { return m_highlitImage; }
            set { m_highlitImage = value; }
        }

        public Image Depressed
        {
            get { return m_depressedImage; }
            set{ m_depressedImage = value; }
        }

        public Image Disabled
        {
            get { return m_disabledImage; }
            set { m_disabledImage = value; }
        }

        public Icon Icon
        {
            get { return m_Icon; }
            set 
            { 
                m_Icon = value;
                Invalidate();
            }
        }

        public string LabelText
        {
            get
            {
                return m_buttonText;
            }
            set
            {
                m_buttonText = value;
                Invalidate();
            }
        }

        public Font LabelFont
        {
            get
            {
                return m_buttonTextFont;
            }
            set
            {
                // The previous font is replaced without being disposed.
                m_buttonTextFont = value;
                Invalidate();
            }
        }

        public Color LabelColor
        {
            get
            {
                return m_textColor;
            }
            set
            {
                m_textColor = value;
                // A brush in the new colour is in place before the repaint this triggers.
                CreateNewTextBrush(value);
                Invalidate();
            }
        }

        private void CreateNewTextBrush(Color value)
        {
            // The old brush is disposed first, so only one text brush is live.
            if (m_textBrush != null)
                m_textBrush.Dispose();
            m_textBrush = new SolidBrush(value);
        }

        public virtual bool DrawFocusRectangle
        {
            get
            {
                return m_DrawFocusRectangle;
            }
            set
            {
                m_DrawFocusRectangle = value;
                Invalidate();
            }
        }

        public bool DrawDropDownArrow
        {
            get
            {
                return _drawDropDownArrow;
            }
            set
            {
                _drawDropDownArrow = value;
                Invalidate();
            }
        }

        public bool AllowKeyboard
        {
            get
            {
                return m_AllowKeyboard;
            }
            set
            {
                // No repaint here, because the flag affects key handling only.
                m_AllowKeyboard = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// BeginInvoke returns at once, so handlers run later on the UI thread and cannot rely on
        /// the button's current state.
        /// </summary>
        private void GraphicsButton_Click(object sender, System.EventArgs e)
        {
            if (GBClick != null && Enabled && Visible)
            {
                foreach (System.EventHandler thisEvent in GBClick.GetInvocationList())
                {
                    BeginInvoke(thisEvent, sender, e);
                }
            }
        }
        
        private void GraphicsButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Space, Return and Escape all press the button. The click waits for the matching key
            // up.
            if (m_AllowKeyboard && (e.KeyCode == System.Windows.Forms.Keys.Space ||
                                    e.KeyCode == System.Windows.Forms.Keys.Return ||
                                    e.KeyCode == System.Windows.Forms.Keys.Escape)
                )
            {
                this.m_buttonState = ButtonState.Depressed;
                Invalidate();
            }
        }

        private void GraphicsButton_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (m_AllowKeyboard && (e.KeyCode == System.Windows.Forms.Keys.Space ||
                                    e.KeyCode == System.Windows.Forms.Keys.Return ||
                                    e.KeyCode == System.Windows.Forms.Keys.Escape)
                )
            {
                // Clicks only if the button is still depressed, enabled and visible. Example:
                // Space down sets Depressed, then Space up calls OnClick, which raises Click,
                // GraphicsButton_Click queues the GBClick handlers, and the state returns to
                // Normal.
                if (this.m_buttonState == ButtonState.Depressed && this.Enabled && this.Visible)
                    this.OnClick(e);
                this.m_buttonState = ButtonState.Normal;
                Invalidate();
            }
        }

        private void GraphicsButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any mouse button shows the pressed image. The click itself comes from the base Click
            // event wired in InitializeComponent.
            this.m_buttonState = ButtonState.Depressed;
            Invalidate();
        }

        private void GraphicsButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Returns to Highlit rather than Normal. Only MouseLeave resets the state to Normal.
            this.m_buttonState = ButtonState.Highlit;
            Invalidate();
        }

        private void GraphicsButton_MouseEnter(object sender, System.EventArgs e)
        {
            this.m_buttonState = ButtonState.Highlit;
            Invalidate();
        }

        private void GraphicsButton_MouseLeave(object sender, System.EventArgs e)
        {
            this.m_buttonState = ButtonState.Normal;
            Invalidate();
        }

        private void GraphicsButton_Enter(object sender, System.EventArgs e)
        {
            // Focus changes only repaint, which shows or hides the focus border.
            Invalidate();
        }

        private void GraphicsButton_Leave(object sender, System.EventArgs e)
        {
            Invalidate();
        }

        protected void GraphicsButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Image theImage = this.m_normalImage;

            // When enabled, Highlit and Depressed use their own images and Normal the normal
            // image. When disabled, the disabled image is used if set, and otherwise the normal
            // image.
            if (this.Enabled)
            {
                if (this.m_buttonState == ButtonState.Highlit)
                    theImage = m_highlitImage;
                else if (m_buttonState == ButtonState.Depressed)
                    theImage = m_depressedImage;
            }
            else
            {
                if (m_disabledImage != null)
                {
                    theImage = m_disabledImage;
                }
            }

            if (theImage != null)
            {
                // draw button.
                System.Drawing.Graphics g = e.Graphics;
                Rectangle imageBounds = new Rectangle(0, 0, this.Width, this.Height);
                // The whole source image is stretched to the control's size, so the images need
                // not match it.
                g.DrawImage(theImage, imageBounds, 0, 0, theImage.Width, theImage.Height, GraphicsUnit.Pixel);

                // draw text
                RectangleF textBounds = CalcRectangleOfLabel(g);
                // Without a font or Graphics only the image is drawn, with no label, icon, focus
                // border or arrow.
                if (textBounds == RectangleF.Empty)
                    return;

                if (this.Enabled)
                {
                    if (m_textBrush == null)
                        this.CreateNewTextBrush(m_textColor);
                    g.DrawString(m_buttonText, m_buttonTextFont, m_textBrush, textBounds.Location);
                }
                else
                {
                    // Halves each RGB channel of the label colour, fully opaque. White (255, 255,
                    // 255) becomes (127, 127, 127).
                    using (Brush disabledBrush = new SolidBrush(Color.FromArgb(m_textColor.R / 2, m_textColor.G / 2, m_textColor.B / 2)))
                    {
                        g.DrawString(m_buttonText, m_buttonTextFont, disabledBrush, textBounds.Location);
                    }
                }

                if (m_Icon != null)
                {
                    // The icon sits at the right end of the label bounds, which already include
                    // its width, and is centred vertically on the control.
                    g.DrawIcon(m_Icon, (int)textBounds.Right - m_Icon.Width, (this.Height - m_Icon.Height) / 2);
                }


                if ((ContainsFocus == true) && (m_DrawFocusRectangle == true))
                {
                    // Uses whichever border bitmap is closer in width to the button, makes black
                    // transparent and stretches it over the client area. Example: for a 120-wide
                    // button and bitmaps 131 and 90 wide, the offsets are 11 and 30, so the first
                    // is used.
                    using (Bitmap focusBorder = Resources.submit_button_focus_border)
                    using (Bitmap focusBorder2 = Resources.submit_button_focus_border_short)
                    {
                    int fbOffset = System.Math.Abs(focusBorder.Width - this.Width);
                    int fb2Offset = System.Math.Abs(focusBorder2.Width - this.Width);
                    Bitmap focusRect = fb2Offset < fbOffset ? focusBorder2 : focusBorder;
                    focusRect.MakeTransparent(Color.Black);
                    g.DrawImage(focusRect, this.ClientRectangle);
                    }
                }

                if (_drawDropDownArrow)
                {
                    // Three lines form a downward triangle 6 px wide and 3 px deep near the right
                    // edge, moved one pixel right while depressed. With Height 111, centreY is 54.
                    int x = this.m_buttonState == ButtonState.Depressed ? this.Width - 14 : this.Width - 15;
                    int centreY = (this.Height / 2) - 1;
                    g.DrawLine(_arrowPen, x, centreY, x + 6, centreY);
                    g.DrawLine(_arrowPen, x, centreY, x + 3, centreY + 3);
                    g.DrawLine(_arrowPen, x + 3, centreY + 3, x + 6,centreY);
                }
            }
            else
            {
                // No image exists for the current state, so a red cross marks the control.
                e.Graphics.DrawLine(Pens.Red, 0, 0, Width, Height);
                e.Graphics.DrawLine(Pens.Red, 0, Height, Width, 0);
            }
        }

        /// <summary>
        /// The width is the measured text plus the icon width, so text and icon are centred
        /// together. Example: Width 131, text 60 wide and a 16 px icon give bounds 76 wide at X
        /// 27.5, and the icon is drawn at (int)103.5 - 16 = 87.
        /// </summary>
        private RectangleF CalcRectangleOfLabel(Graphics theGraphics)
        {
            if (theGraphics == null)
                return RectangleF.Empty;

            if (m_buttonTextFont == null)
                return RectangleF.Empty;

            RectangleF textBounds;
            textBounds = new RectangleF();
           
            textBounds.Size = theGraphics.MeasureString(m_buttonText, m_buttonTextFont);

            if (m_Icon != null)
            {
                textBounds.Width += m_Icon.Width;
            }

            textBounds.X = (float)((Width - textBounds.Width) * .5);
            textBounds.Y = (float)((Height - textBounds.Height) * .5);

            return textBounds;
        }
        #endregion

        #region IButtonControl Members
        /// <summary>
        /// Stored only, since nothing in this class reads it.
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                _dialogResult = value;
            }
        }

        public void NotifyDefault(bool value)
        {
            // not in use.
        }

        public void PerformClick()
        {
            // Does nothing when the control cannot be selected, such as when hidden or disabled.
            // Otherwise it raises Click like a mouse click.
            if (CanSelect)
                this.OnClick(System.EventArgs.Empty);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Wires every handler above. AutoScaleMode None keeps the size independent of font
        /// scaling.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // GraphicsButton
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            DoubleBuffered = true;
            Name = "GraphicsButton";
            Size = new Size(131, 111);
            Enter += new System.EventHandler(GraphicsButton_Enter);
            Click += new System.EventHandler(GraphicsButton_Click);
            MouseDown += new MouseEventHandler(GraphicsButton_MouseDown);
            Leave += new System.EventHandler(GraphicsButton_Leave);
            MouseEnter += new System.EventHandler(GraphicsButton_MouseEnter);
            KeyUp += new KeyEventHandler(GraphicsButton_KeyUp);
            Paint += new PaintEventHandler(GraphicsButton_Paint);
            MouseLeave += new System.EventHandler(GraphicsButton_MouseLeave);
            MouseUp += new MouseEventHandler(GraphicsButton_MouseUp);
            KeyDown += new KeyEventHandler(GraphicsButton_KeyDown);
            ResumeLayout(false);
        }
        #endregion
    }
}
