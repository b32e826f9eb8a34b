using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager.Orders;
using L2.CommonControls.Algos.AlgoSectionControl;

namespace L2.CommonControls
{
    /// <summary>
    /// The order report of a ticket: a header that shows the state of the connected order and,
    /// below it while expanded, the details the server sent back for it. Expanding or contracting
    /// grows or shrinks the control by ExpansionSize.
    /// </summary>
    public class OrderReportControl : UserControl
    {
        private const int HeaderHeight = 22;
        private const int ReportHeight = 170;

        private ActiveOrderReportSectionCtrl _sectionControl;
        private OrderReportDetailsControl _detailsControl;

        public OrderReportControl()
        {
            InitializeComponent();
            _sectionControl.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
            _detailsControl.Visible = false;
            _sectionControl.ExpansionChanged += SectionControlExpansionChanged;
            _sectionControl.OrderStateChanged += state => _detailsControl.OrderState = state;
        }

        /// <summary>The header; callers set its title and borders.</summary>
        [Browsable(false)]
        public ActiveOrderReportSectionCtrl SectionControl
        {
            get { return _sectionControl; }
        }

        [Browsable(false)]
        public EOrderState OrderState
        {
            get { return _sectionControl.OrderState; }
            set { _sectionControl.OrderState = value; }
        }

        [Browsable(false)]
        public L2.CommonControls.SectionControl.State ExpandState
        {
            get { return _sectionControl.ExpandState; }
        }

        /// <summary>How much the control grows when the report is expanded.</summary>
        [Browsable(false)]
        public int ExpansionSize
        {
            get { return ReportHeight; }
        }

        /// <summary>The height of the report under the header, while it shows.</summary>
        [Browsable(false)]
        public int ReportPanelHeight
        {
            get { return ReportHeight; }
        }

        [Category("Behavior")]
        public bool isOTC { get; set; }

        /// <summary>The order the report follows (the last one connected), or null once it is disconnected.</summary>
        [Browsable(false)]
        public L2Order LastOrder { get; private set; }

        /// <summary>Follows the order's status until DisconnectOrder; the header and the details both follow it.</summary>
        public void ConnectOrder(L2Order order)
        {
            if (order == null) return;
            LastOrder = order;
            _sectionControl.ConnectOrder(order);
            _detailsControl.ConnectOrder(order);
        }

        public void DisconnectOrder(L2Order order)
        {
            if (order == null) return;
            if (order == LastOrder) LastOrder = null;
            _sectionControl.DisconnectOrder(order);
            _detailsControl.DisconnectOrder(order);
        }

        /// <summary>Contracts the report to its header.</summary>
        public void HideReport()
        {
            _sectionControl.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
        }

        private void SectionControlExpansionChanged(object sender, SectionClickedEventArgs e)
        {
            _detailsControl.Visible = e.Expanded;
            Height = HeaderHeight + (e.Expanded ? ReportHeight : 0);
        }

        private void InitializeComponent()
        {
            this._sectionControl = new L2.CommonControls.ActiveOrderReportSectionCtrl();
            this._detailsControl = new L2.CommonControls.OrderReportDetailsControl();
            this.SuspendLayout();
            // 
            // _sectionControl
            // 
            this._sectionControl.BordersToPaint = BaseControl.EBorders.NONE;
            this._sectionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._sectionControl.Location = new System.Drawing.Point(0, 0);
            this._sectionControl.Name = "_sectionControl";
            this._sectionControl.ShowArrow = true;
            this._sectionControl.Size = new System.Drawing.Size(373, HeaderHeight);
            this._sectionControl.TabIndex = 0;
            // 
            // _detailsControl
            // 
            this._detailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._detailsControl.Location = new System.Drawing.Point(0, HeaderHeight);
            this._detailsControl.Name = "_detailsControl";
            this._detailsControl.Size = new System.Drawing.Size(373, ReportHeight);
            this._detailsControl.TabIndex = 1;
            // 
            // OrderReportControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this._detailsControl);
            this.Controls.Add(this._sectionControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OrderReportControl";
            this.Size = new System.Drawing.Size(373, HeaderHeight);
            this.ResumeLayout(false);
        }
    }
}
