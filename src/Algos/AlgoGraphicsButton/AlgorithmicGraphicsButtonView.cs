/*
 * A double-buffered user control that stretches one of four images over its whole area and centres
 * a text label on top. Mouse and keyboard handlers set a private state field, and every state
 * change or property change calls Invalidate so the paint handler redraws with the matching image.
 * A mouse Click while enabled and visible raises Clicked. Pressing Space, Return or Escape and
 * then releasing it also raises Clicked. The handlers are wired in InitializeComponent, which the
 * constructor calls before it sets the label defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls.Algos.AlgoGraphicsButton
{
    public class AlgorithmicGraphicsButtonView : UserControl, IButtonControl
    {

        #region "General Data"

        /// <summary>
        /// Shown in the Normal state, and also while disabled when no disabled image is set; if the
        /// image chosen for the current state is null, the paint handler draws a red cross instead.
        /// </summary>
        private Image _normalImage;
        private Image _highlitImage;
        private Image _depressedImage;
        private Image _disabledImage;

        /// <summary>
        /// Read by the paint handler to pick an image, and by the key-up handler to decide whether
        /// a key press still counts as a click.
        /// </summary>
        private GraphicsButtonState _graphicsButtonState = GraphicsButtonState.Normal;

        private Font _labelFont;
        private Color _labelColor;
        private string _labelText = string.Empty;
        /// <summary>
        /// Built from _labelColor by the constructor and the LabelColor setter, and used as-is
        /// whenever the control is enabled.
        /// </summary>
        private Brush _brush;

        private DialogResult _dialogResult = new DialogResult();

        /// <summary>
        /// When false, both key handlers return at once, so keys neither change the image nor raise
        /// Clicked.
        /// </summary>
        private bool _allowKeyboard = true;

        #endregion

        #region "Event Handling"

        public event EventHandler Clicked;

        /// <summary>
        /// Raises Clicked with this control as sender; does nothing when no handler is attached.
        /// </summary>
        private void OnClicked(EventArgs e)
        {
            if (Clicked != null)
                Clicked(this, e);
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Each image, label and font setter calls Invalidate so the next paint picks up the new
        /// value without waiting for a state change.
        /// </summary>
        public Image NormalImage
        {
            get { return _normalImage; }
            set
            {
                _normalImage = value;
                this.Invalidate();
            }
        }

        public Image HighlightImage
        {
            get { return _highlitImage; }
            set
            {
                _highlitImage = value;
                this.Invalidate();
            }
        }

        public Image DepressedImage
        {
            get { return _depressedImage; }
            set
            {
                _depressedImage = value;
                this.Invalidate();
            }
        }

        public Image DisabledImage
        {
            get { return _disabledImage; }
            set
            {
                _disabledImage = value;
                this.Invalidate();
            }
        }

        public string LabelText
        {
            get { return _labelText; }
            set
            {
                _labelText = value;
                this.Invalidate();
            }
        }

        public Font LabelFont
        {
            get { return _labelFont; }
            set
            {
                _labelFont = value;
                this.Invalidate();
            }
        }

        public Color LabelColor
        {
            get { return _labelColor; }
            set
            {
                _labelColor = value;
                // The brush is rebuilt here because the paint handler draws enabled labels with
                // _brush, not with _labelColor.
                _brush = new SolidBrush(value);
                this.Invalidate();
            }
        }

        public bool AllowKeyboard
        {
            get { return _allowKeyboard; }
            // No Invalidate is needed because this flag only affects key handling, not drawing.
            set { _allowKeyboard = value; }
        }

        #endregion

        #region "Constructor"

        public AlgorithmicGraphicsButtonView()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The label defaults to black 8.25-point Arial; the brush must be created after the
            // colour so the two match.
            _labelColor = Color.Black;
            _brush = new SolidBrush(_labelColor);
            _labelFont = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This is the mouse path to Clicked; the Enabled and Visible check matches the key-up
        /// handler.
        /// </summary>
        private void GraphicsButtonOnClick(object sender, EventArgs e)
        {
            if (Enabled && Visible)
            {
                OnClicked(EventArgs.Empty);
            }
        }

        private void GraphicsButtonOnKeyDown(object sender, KeyEventArgs e)
        {
            if (!_allowKeyboard) return;

            // Key-down only shows the depressed image; the click is deferred to key-up so holding
            // the key does not fire repeatedly.
            if ((e.KeyCode == Keys.Space || e.KeyCode == Keys.Return) ||
                 e.KeyCode == Keys.Escape)
            {
                _graphicsButtonState = GraphicsButtonState.Depressed;
                this.Invalidate();
            }
        }

        private void GraphicsButtonOnKeyUp(object sender, KeyEventArgs e)
        {
            if (!_allowKeyboard) return;

            if ((e.KeyCode == Keys.Space || e.KeyCode == Keys.Return) ||
                 e.KeyCode == Keys.Escape)
            {
                // A mouse leave between key-down and key-up resets the state to Normal and cancels
                // the click. For example, press Space, move the pointer off, then release Space,
                // and no Clicked is raised.
                if (_graphicsButtonState == GraphicsButtonState.Depressed &&
                     Enabled && Visible)
                {
                    OnClicked(EventArgs.Empty);
                }
                // The state returns to Normal after any of the three keys is released, whether or
                // not a click fired.
                _graphicsButtonState = GraphicsButtonState.Normal;
                this.Invalidate();
            }
        }

        private void GraphicsButtonOnMouseDown(object sender, MouseEventArgs e)
        {
            _graphicsButtonState = GraphicsButtonState.Depressed;
            this.Invalidate();
        }

        private void GraphicsButtonOnMouseUp(object sender, MouseEventArgs e)
        {
            // After release the highlight image is shown; the click itself arrives separately
            // through GraphicsButtonOnClick.
            _graphicsButtonState = GraphicsButtonState.Highlight;
            this.Invalidate();
        }

        private void GraphicsButtonOnMouseEnter(object sender, EventArgs e)
        {
            _graphicsButtonState = GraphicsButtonState.Highlight;
            this.Invalidate();
        }

        private void GraphicsButtonOnMouseLeave(object sender, EventArgs e)
        {
            _graphicsButtonState = GraphicsButtonState.Normal;
            this.Invalidate();
        }

        /// <summary>
        /// Focus changes only trigger a repaint; the paint handler does not read focus.
        /// </summary>
        private void GraphicsButtonOnEnter(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void GraphicsButtonOnLeave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void GraphicsButtonOnPaint(object sender, PaintEventArgs e)
        {
            // Starts from the normal image. Enabled Highlight or Depressed replace it even with
            // null, while the disabled image replaces it only when non-null.
            Image displayedImage = _normalImage;

            if (Enabled)
            {
                if (_graphicsButtonState == GraphicsButtonState.Highlight)
                {
                    displayedImage = _highlitImage;
                }
                else if (_graphicsButtonState == GraphicsButtonState.Depressed)
                {
                    displayedImage = _depressedImage;
                }
            }
            else
            {
                if (_disabledImage != null)
                    displayedImage = _disabledImage;
            }

            if (displayedImage != null)
            {
                Graphics theGraphics = e.Graphics;

                // The source image is scaled to the full control size, so its aspect ratio is not
                // kept.
                var theRectangle = new Rectangle(0, 0, Width, Height);
                theGraphics.DrawImage(displayedImage, theRectangle, 0, 0, displayedImage.Width,
                                 displayedImage.Height, GraphicsUnit.Pixel);

                RectangleF theLabelRectangle = GetRectangleOfLabel(theGraphics);
                // The rectangle is empty when the graphics or the font is null, and then the label
                // is skipped but the image stays drawn.
                if (theLabelRectangle == RectangleF.Empty) return;

                Brush theLabelBrush = _brush;
                if (!Enabled)
                {
                    // The disabled label colour halves each channel. For example, (200,100,50)
                    // becomes (100,50,25), drawn fully opaque.
                    theLabelBrush = new SolidBrush(Color.FromArgb(_labelColor.R / 2, _labelColor.G / 2,
                            _labelColor.B / 2));
                }
                // Only the top-left corner of the centred rectangle is used, so the text is not
                // clipped to the control.
                theGraphics.DrawString(_labelText, _labelFont, theLabelBrush, theLabelRectangle.Location);
            }
            else
            {
                // Two diagonals form a red cross to mark a state that has no image.
                e.Graphics.DrawLine(Pens.Red, 0, 0, Width, Height);
                e.Graphics.DrawLine(Pens.Red, 0, Height, Width, 0);
            }
        }

        /// <summary>
        /// Centres the measured text. For a 131×111 control and text measuring 40×13, X =
        /// (131−40)×0.5 = 45.5 and Y = (111−13)×0.5 = 49.
        /// </summary>
        private RectangleF GetRectangleOfLabel(Graphics theGraphics)
        {
            if (theGraphics == null) return RectangleF.Empty;
            if (_labelFont == null) return RectangleF.Empty;

            var theLabelRectangle = new RectangleF();
            {
                theLabelRectangle.Size = theGraphics.MeasureString(_labelText, _labelFont);
                theLabelRectangle.X = (float)((Width - theLabelRectangle.Width) * 0.5);
                theLabelRectangle.Y = (float)((Height - theLabelRectangle.Height) * 0.5);
            }
            return theLabelRectangle;
        }

        #endregion

        #region IButtonControl Members

        /// <summary>
        /// Only stored and returned; nothing in this class acts on it.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        public void NotifyDefault(bool value)
        {
        }

        /// <summary>
        /// The programmatic click is gated on CanSelect, which also needs the control to be visible
        /// and enabled, rather than on the Enabled and Visible check used by the mouse and key
        /// paths.
        /// </summary>
        public void PerformClick()
        {
            if (CanSelect)
            {
                OnClicked(EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer components container; the label font and brushes are not released
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // Required by the Windows.Forms Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Turns on double buffering so the stretched image and label are drawn without flicker,
        /// and attaches every handler above to the control's own events.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "AlgorithmicGraphicsButtonView";
            this.Size = new System.Drawing.Size(131, 111);
            this.Click += new System.EventHandler(this.GraphicsButtonOnClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicsButtonOnPaint);
            this.Enter += new System.EventHandler(this.GraphicsButtonOnEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphicsButtonOnKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GraphicsButtonOnKeyUp);
            this.Leave += new System.EventHandler(this.GraphicsButtonOnLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicsButtonOnMouseDown);
            this.MouseEnter += new System.EventHandler(this.GraphicsButtonOnMouseEnter);
            this.MouseLeave += new System.EventHandler(this.GraphicsButtonOnMouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicsButtonOnMouseUp);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
