using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

namespace L2.CommonControls.SplitterContainer
{
    /// <summary>
    /// Split container whose divider thickness comes from SplitterSize instead of the skin default,
    /// via a custom view info.
    /// </summary>
    public class L2SplitContainerControl : SplitContainerControl
    {
        public L2SplitContainerControl() : base()
        {
        }

        /// <summary>
        /// Swapping the view info is what makes SplitterSize take effect; the base info would
        /// ignore it.
        /// </summary>
        protected override SplitContainerViewInfo CreateContainerInfo()
        {
            return new L2SplitContainerViewInfo(this);
        }

        private int _splitterSize = 8;

        /// <summary>
        /// Gets or sets the width or height (in pixels) of the splitter.
        /// </summary>
        /// <value>The width or height (in pixels) of the splitter.</value>
        /// <remarks>The default is 8 pixels.</remarks>
        public int SplitterSize
        {
            get { return _splitterSize; }
            set
            {
                // No range check: zero or negative values are passed straight to the view info.
                _splitterSize = value;
                // Refresh view info before layout so the new thickness is used when panels are
                // re-measured.
                OnPropertiesChanged();
                PerformLayout();
            }
        }

        public override int SplitterPosition { get => base.SplitterPosition; set => base.SplitterPosition = value; }
    }
}
