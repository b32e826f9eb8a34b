namespace L2.CommonControls.RSP
{
    partial class RSPLevel2DepthDex
    {
        private System.ComponentModel.IContainer components = null;

        public DevExpress.XtraGrid.GridControl gridControlLeft;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewLeft;
        public DevExpress.XtraGrid.GridControl gridControlRight;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewRight;
        public DevExpress.XtraGrid.GridControl Grid
        {
            get
            {
                return gridControlLeft;
            }
        }
        public DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        public SplitterContainer.L2SplitContainerControl splitContainerControl1;

        private void InitializeComponent()
        {
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.splitContainerControl1 = new L2.CommonControls.SplitterContainer.L2SplitContainerControl();
            this.gridControlLeft = new DevExpress.XtraGrid.GridControl();
            this.gridViewLeft = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlRight = new DevExpress.XtraGrid.GridControl();
            this.gridViewRight = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();

            // xtraScrollableControl1
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Controls.Add(this.splitContainerControl1);

            // splitContainerControl1 container
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainerControl1.AutoSize = false;
            this.splitContainerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.splitContainerControl1.Panel1.Controls.Add(this.gridControlLeft);
            this.splitContainerControl1.Panel2.Controls.Add(this.gridControlRight);
            this.splitContainerControl1.SplitterPosition = 100;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = true;

            // gridControlLeft
            this.gridControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlLeft.MainView = this.gridViewLeft;
            this.gridControlLeft.Name = "gridControlLeft";
            this.gridControlLeft.TabIndex = 0;
            this.gridControlLeft.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewLeft });

            // gridViewLeft
            this.gridViewLeft.GridControl = this.gridControlLeft;
            this.gridViewLeft.Name = "gridViewLeft";
            this.gridViewLeft.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;

            // gridControlRight
            this.gridControlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlRight.MainView = this.gridViewRight;
            this.gridControlRight.Name = "gridControlRight";
            this.gridControlRight.TabIndex = 0;
            this.gridControlRight.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewRight });

            // gridViewRight
            this.gridViewRight.GridControl = this.gridControlRight;
            this.gridViewRight.Name = "gridViewRight";
            this.gridViewRight.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;

            // RSPLevel2DepthDex
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(xtraScrollableControl1);
            this.Name = "RSPLevel2DepthDex";
            this.Size = new System.Drawing.Size(418, 189);

            ((System.ComponentModel.ISupportInitialize)(gridControlLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            xtraScrollableControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        public event L2.GeneralFunctionLibrary.Delegates.OnDoubleClickedPriceControl OnDoubleClickedControl;
    }
}
