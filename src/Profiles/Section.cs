using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Profiles
{
    /// <summary>
    /// A panel with a titled header strip: the title in the header, the caption as its tooltip,
    /// a gradient or plain background, and an optional help icon at the right of the header.
    /// </summary>
    public class Section : UserControl
    {
        protected const int HeaderHeight = 22;

        private string _title = string.Empty;
        private string _caption = string.Empty;
        private bool _gradBackground = true;
        private PictureBox _helpIcon;
        private ToolTip _toolTip;
        private GraphicsManager _graphicsManager = GraphicsManager.Instance;

        public Section()
        {
            _toolTip = new ToolTip();
            _helpIcon = new PictureBox
            {
                Image = Properties.Resources.Profile_Help,
                SizeMode = PictureBoxSizeMode.CenterImage,
                Size = new Size(HeaderHeight, HeaderHeight),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                BackColor = Color.Transparent
            };
            Controls.Add(_helpIcon);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        [Category("Appearance")]
        public string Title
        {
            get { return _title; }
            set { _title = value ?? string.Empty; Invalidate(); }
        }

        [Category("Appearance")]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; _toolTip.SetToolTip(this, _caption); }
        }

        [Category("Appearance")]
        public bool GradBackground
        {
            get { return _gradBackground; }
            set { _gradBackground = value; Invalidate(); }
        }

        [Category("Appearance")]
        public bool HelpButtonVisible
        {
            get { return _helpIcon.Visible; }
            set { _helpIcon.Visible = value; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            _helpIcon.Location = new Point(Width - HeaderHeight - 2, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Width == 0 || Height == 0) return;

            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            _graphicsManager.RenderBackground(e.Graphics, ClientRectangle, Color.Black, Color.FromArgb(61, 61, 61), 0f, _gradBackground);
            _graphicsManager.RenderBackground(e.Graphics, header, Color.FromArgb(78, 78, 78), Color.FromArgb(34, 34, 34), 0f, true);
            using (var font = new Font(Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, _title, font, new Rectangle(6, 0, Width - 12, HeaderHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>The section at the top of a pane, its header above the pane's content.</summary>
    public class TopSection : Section
    {
    }
}
