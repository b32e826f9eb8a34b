using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using L2.CommonControls.Algos.AlgoSectionControl;
using L2.CommonControls.Properties;

namespace L2.CommonControls
{
    /// <summary>
    /// The gradient title bar of a collapsible section: the title (with an image before or after
    /// it), a centred title, an arrow and a reset button. A click expands or contracts the section
    /// and raises ExpansionChanged with the new state; the owner shows or hides the body.
    /// </summary>
    public class SectionControl : BaseControl
    {
        public enum State
        {
            Expanded,
            Contracted
        }

        public enum ETitleImagePlacement
        {
            BEFORE_TITLE,
            AFTER_TITLE
        }

        private const int ArrowWidth = 12;

        private State _expandState = State.Expanded;
        private string _title = string.Empty;
        private string _titleCenter = string.Empty;
        private Color _titleColour = Color.White;
        private Color _titleCenterColor = Color.White;
        private Font _titleFont = new Font("Arial", 8.75F, FontStyle.Bold);
        private Image _titleImage;
        private ETitleImagePlacement _titleImagePlacement = ETitleImagePlacement.AFTER_TITLE;
        private bool _showArrow;
        private bool _highlightEnabled;
        private bool _highlighted;
        private bool _expansionAllowed = true;
        private Color _colourOfTopHalfTopGradient = Color.FromArgb(34, 34, 34);
        private Color _colourOfTopHalfBottomGradient = Color.FromArgb(78, 78, 78);
        private Color _colourOfBottomHalf = Color.FromArgb(34, 34, 34);
        private readonly PictureBox _resetButton;

        public SectionControl()
        {
            _resetButton = new PictureBox
            {
                Image = Resources.Reset_Gray,
                SizeMode = PictureBoxSizeMode.CenterImage,
                Size = new Size(20, 16),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                BackColor = Color.Transparent,
                Visible = false
            };
            _resetButton.Click += (sender, e) => { if (ResetClicked != null) ResetClicked(this, EventArgs.Empty); };
            Controls.Add(_resetButton);
        }

        /// <summary>Raised with the new state whenever ExpandState changes.</summary>
        public event SectionClickedDelegate ExpansionChanged;

        public event EventHandler ResetClicked;

        /// <summary>The pointer entered or left the title bar, so a parent can show its own buttons.</summary>
        public event EventHandler NotifyParentMouseEnter;
        public event EventHandler NotifyParentMouseLeave;

        #region Properties

        [Category("Appearance")]
        public string Title
        {
            get { return _title; }
            set { _title = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>Text shown in the middle of the bar.</summary>
        [Category("Appearance")]
        public string TitleCenter
        {
            get { return _titleCenter; }
            set { _titleCenter = value ?? string.Empty; Invalidate(); }
        }

        [Category("Appearance")]
        public Color TitleColour
        {
            get { return _titleColour; }
            set { _titleColour = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Color TitleCenterColor
        {
            get { return _titleCenterColor; }
            set { _titleCenterColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Font TitleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Image TitleImage
        {
            get { return _titleImage; }
            set { _titleImage = value; Invalidate(); }
        }

        [Category("Appearance")]
        public ETitleImagePlacement TitleImagePlacement
        {
            get { return _titleImagePlacement; }
            set { _titleImagePlacement = value; Invalidate(); }
        }

        [Category("Appearance")]
        public bool ShowArrow
        {
            get { return _showArrow; }
            set { _showArrow = value; Invalidate(); }
        }

        /// <summary>The bar lightens while the pointer is over it.</summary>
        [Category("Behavior")]
        public bool HighlightEnabled
        {
            get { return _highlightEnabled; }
            set { _highlightEnabled = value; Invalidate(); }
        }

        [Category("Behavior")]
        public bool ResetButtonVisible
        {
            get { return _resetButton.Visible; }
            set { _resetButton.Visible = value; }
        }

        [Category("Behavior")]
        public bool InstitutionalMode { get; set; }

        /// <summary>Whether a click may expand or contract the section.</summary>
        [Category("Behavior")]
        public virtual bool ExpansionAllowed
        {
            get { return _expansionAllowed; }
            set { _expansionAllowed = value; }
        }

        [Category("Behavior")]
        public State ExpandState
        {
            get { return _expandState; }
            set
            {
                if (_expandState == value) return;
                _expandState = value;
                Invalidate();
                if (ExpansionChanged != null) ExpansionChanged(this, new SectionClickedEventArgs(value == State.Expanded));
            }
        }

        [Category("Appearance")]
        public Color ColourOfTopHalfTopGradient
        {
            get { return _colourOfTopHalfTopGradient; }
            set { _colourOfTopHalfTopGradient = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Color ColourOfTopHalfBottomGradient
        {
            get { return _colourOfTopHalfBottomGradient; }
            set { _colourOfTopHalfBottomGradient = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Color ColourOfBottomHalf
        {
            get { return _colourOfBottomHalf; }
            set { _colourOfBottomHalf = value; Invalidate(); }
        }

        #endregion

        #region Mouse

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ExpansionAllowed)
            {
                ExpandState = _expandState == State.Expanded ? State.Contracted : State.Expanded;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _highlighted = true;
            if (_highlightEnabled) Invalidate();
            if (NotifyParentMouseEnter != null) NotifyParentMouseEnter(this, e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _highlighted = false;
            if (_highlightEnabled) Invalidate();
            if (NotifyParentMouseLeave != null) NotifyParentMouseLeave(this, e);
        }

        #endregion

        #region Painting

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            _resetButton.Location = new Point(Width - _resetButton.Width - 2, (Height - _resetButton.Height) / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Width <= 0 || Height <= 0) return;

            Graphics g = e.Graphics;
            bool lit = _highlightEnabled && _highlighted;
            int half = Height / 2;
            Rectangle top = new Rectangle(0, 0, Width, Math.Max(half, 1));
            using (var topBrush = new LinearGradientBrush(top, Lighter(_colourOfTopHalfTopGradient, lit), Lighter(_colourOfTopHalfBottomGradient, lit), LinearGradientMode.Vertical))
                g.FillRectangle(topBrush, top);
            using (var bottomBrush = new SolidBrush(Lighter(_colourOfBottomHalf, lit)))
                g.FillRectangle(bottomBrush, 0, half, Width, Height - half);

            int x = 4;
            if (_showArrow)
            {
                DrawArrow(g, new Rectangle(x, 0, ArrowWidth, Height));
                x += ArrowWidth + 2;
            }

            if (_titleImage != null && _titleImagePlacement == ETitleImagePlacement.BEFORE_TITLE)
            {
                g.DrawImage(_titleImage, x, (Height - _titleImage.Height) / 2);
                x += _titleImage.Width + 2;
            }

            Size titleSize = TextRenderer.MeasureText(g, _title, _titleFont);
            TextRenderer.DrawText(g, _title, _titleFont, new Rectangle(x, 0, Math.Max(Width - x, 0), Height), _titleColour,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            x += titleSize.Width;

            if (_titleImage != null && _titleImagePlacement == ETitleImagePlacement.AFTER_TITLE)
                g.DrawImage(_titleImage, x + 2, (Height - _titleImage.Height) / 2);

            if (_titleCenter.Length > 0)
                TextRenderer.DrawText(g, _titleCenter, _titleFont, ClientRectangle, _titleCenterColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

            PaintBorders(g);
        }

        /// <summary>Points down while expanded and right while contracted.</summary>
        private void DrawArrow(Graphics g, Rectangle area)
        {
            int cx = area.Left + area.Width / 2;
            int cy = area.Top + area.Height / 2;
            Point[] arrow = _expandState == State.Expanded
                ? new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) }
                : new[] { new Point(cx - 2, cy - 4), new Point(cx - 2, cy + 4), new Point(cx + 3, cy) };
            using (var brush = new SolidBrush(_titleColour))
                g.FillPolygon(brush, arrow);
        }

        private static Color Lighter(Color colour, bool lit)
        {
            return lit ? ControlPaint.Light(colour, 0.3f) : colour;
        }

        #endregion
    }
}
