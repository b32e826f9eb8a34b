// Plain stand-ins for the DevExpress editors' scrollable container and split container
// (XtraScrollableControl, SplitContainerControl and its view info), a third-party UI library
// that isn't served: a plain panel, and two panels side by side (or one above the other)
// split at SplitterPosition by a splitter as thick as the view info says.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    /// <summary>The scrolling container: a plain panel.</summary>
    public class XtraScrollableControl : Panel
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class SplitContainerControl : Panel, ISupportInitialize
    {
        private int _splitterPosition = 100;
        private bool _horizontal = true;
        private SplitContainerViewInfo _viewInfo;

        public SplitContainerControl()
        {
            Panel1 = new Panel();
            Panel2 = new Panel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
        }

        public Panel Panel1 { get; private set; }
        public Panel Panel2 { get; private set; }
        public SplitFixedPanel FixedPanel { get; set; }
        public bool IsSplitterFixed { get; set; }

        /// <summary>Panel1's width (height when not Horizontal).</summary>
        public virtual int SplitterPosition
        {
            get { return _splitterPosition; }
            set { _splitterPosition = value; PerformLayout(); }
        }

        /// <summary>The panels stand side by side.</summary>
        public bool Horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; PerformLayout(); }
        }

        private SplitContainerViewInfo ViewInfo
        {
            get { return _viewInfo ?? (_viewInfo = CreateContainerInfo()); }
        }

        protected virtual SplitContainerViewInfo CreateContainerInfo()
        {
            return new SplitContainerViewInfo(this);
        }

        /// <summary>A property that changes the layout has changed.</summary>
        protected void OnPropertiesChanged()
        {
            Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Panel1 == null) return;
            int splitter = ViewInfo.SplitterSize;
            if (_horizontal)
            {
                int first = FixedPanel == SplitFixedPanel.None ? (Width - splitter) / 2 : _splitterPosition;
                Panel1.Bounds = new Rectangle(0, 0, first, Height);
                Panel2.Bounds = new Rectangle(first + splitter, 0, Width - first - splitter, Height);
            }
            else
            {
                int first = FixedPanel == SplitFixedPanel.None ? (Height - splitter) / 2 : _splitterPosition;
                Panel1.Bounds = new Rectangle(0, 0, Width, first);
                Panel2.Bounds = new Rectangle(0, first + splitter, Width, Height - first - splitter);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>The split container's measures.</summary>
    public class SplitContainerViewInfo
    {
        public SplitContainerViewInfo(SplitContainerControl container)
        {
            Container = container;
        }

        public SplitContainerControl Container { get; private set; }

        public int SplitterSize
        {
            get { return GetSplitterSize(); }
        }

        protected virtual int GetSplitterSize()
        {
            return 8;
        }
    }
}
