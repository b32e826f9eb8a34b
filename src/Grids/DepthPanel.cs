using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// A market depth panel: the side grid bidPanel shows the merged book of the depth data set
    /// (bids and asks side by side) of the instrument, and follows the level-two feed.
    /// </summary>
    public class DepthPanel<TData, TSide> : UserControl
        where TData : ActiveDepthDataSet, new()
        where TSide : SideGridDex, new()
    {
        #region Fields

        protected TSide bidPanel;
        private readonly TData _activeDepthDataSet = new TData();
        private InstrumentDefinitionClass _instrument;
        private IContainer components = null;

        #endregion

        #region Constructors

        public DepthPanel()
        {
            InitializeComponent();
            _activeDepthDataSet.HostControl = this;
            bidPanel.DataSource = _activeDepthDataSet.WholeDepth;
            bidPanel.Side = Side.Bid;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The depth data set both sides are merged in.
        /// </summary>
        [Browsable(false)]
        public TData ActiveDepthDataSet
        {
            get { return _activeDepthDataSet; }
        }

        public virtual bool CanAggregate
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the levels are shown aggregated; only a panel that can aggregate keeps it.
        /// </summary>
        public virtual bool Aggregated
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// The instrument whose book is shown: the grid takes it for prices and amends, and the data
        /// set subscribes to its level-two feed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                bidPanel.SetSymbol(value);
                _activeDepthDataSet.Subscribe(value);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _activeDepthDataSet.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.bidPanel = new TSide();
            this.SuspendLayout();
            // 
            // bidPanel
            // 
            this.bidPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bidPanel.Location = new System.Drawing.Point(0, 0);
            this.bidPanel.Name = "bidPanel";
            this.bidPanel.Size = new System.Drawing.Size(380, 200);
            this.bidPanel.TabIndex = 0;
            // 
            // DepthPanel
            // 
            this.Controls.Add(this.bidPanel);
            this.Name = "DepthPanel";
            this.Size = new System.Drawing.Size(380, 200);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
