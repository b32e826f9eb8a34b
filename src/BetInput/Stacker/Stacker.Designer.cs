using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using L2.CommonControls.BetInput.Stacker;

namespace L2.CommonControls.BetInput.Stacker
{
    partial class Stacker
    {
        private IContainer components = null;

        public Stacker()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }

                // Unregister event handler.
                if (_ordersHandler != null) _ordersHandler.CapCheckResponse -= OnCapCheckResponse;
                // It should decrement instance counter.
                _ordersHandler?.ReleaseInstanceReference();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            stackerActionPanel = new StackerActionPanel();
            contextMenuStrip1 = new ContextMenuStrip(components);
            deleteToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(gridControl1)).BeginInit();
            ((ISupportInitialize)(gridView1)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // gridControl1
            // 
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.Location = new Point(0, 0);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(834, 581);
            gridControl1.TabIndex = 13;
            gridControl1.ViewCollection.AddRange(new BaseView[] {
            gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            // 
            // stackerActionPanel
            // 
            stackerActionPanel.Dock = DockStyle.Bottom;
            stackerActionPanel.Location = new Point(0, 577);
            stackerActionPanel.Name = "stackerActionPanel";
            stackerActionPanel.Size = new Size(834, 46);
            stackerActionPanel.TabIndex = 12;
            stackerActionPanel.ProceedClicked += OnProceedClicked;
            stackerActionPanel.ResetClicked += OnResetClicked;
            stackerActionPanel.CancelClicked += OnCancelClicked;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            deleteToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(108, 26);
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new Size(107, 22);
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += DeleteToolStripMenuItemClick;
            // 
            // Stacker
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new Size(834, 623);
            Controls.Add(gridControl1);
            Controls.Add(this.stackerActionPanel);
            Name = "Stacker";
            StartPosition = FormStartPosition.Manual;
            Text = "Stacker";
            ((ISupportInitialize)(gridControl1)).EndInit();
            ((ISupportInitialize)(gridView1)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
        private GridControl gridControl1;
        private GridView gridView1;
        private StackerActionPanel stackerActionPanel;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteToolStripMenuItem;
    }
}
