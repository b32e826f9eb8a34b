/*
 * The window shows the model's top and bottom views in two read-only grids, one above the other.
 * The constructor fills the data set from the database before binding the grids, hooking the
 * service's broadcasts and asking for a snapshot. Model changes go through InvokeOnControlThread
 * into a queue and run in batches. On close the window unhooks the broadcasts, stops the queue
 * and, under the model's write lock, writes every row back to freshly dropped tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using L2.Business.Hedging;

namespace L2.CommonControls.Hedging
{
    /// <summary>
    /// The hedge-from-exposure blotter: the pending hedge orders advised from client exposure on
    /// top, all others below. It loads the stored orders, follows the gateway's broadcasts through
    /// its model, runs the model's changes in batches on its own thread, and stores the orders again
    /// when it closes.
    /// </summary>
    public class ExposureHedgeViewDex : Form
    {
        private readonly ExposureHedgeModelDex _model;
        private readonly ExposureHedgeViewUpdateQueue _updateQueue;
        private readonly ExposureHedgeViewUpdater _updater;
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer;
        private DataGridView gridPending;
        private DataGridView gridOther;

        public ExposureHedgeViewDex()
        {
            InitializeComponent();
            // The updater gets BeginViewUpdate and EndViewUpdate as callbacks; these suspend and
            // resume layout on both grids.
            _updater = new ExposureHedgeViewUpdater(this, BeginViewUpdate, EndViewUpdate);
            _updateQueue = new ExposureHedgeViewUpdateQueue(this);
            _model = new ExposureHedgeModelDex(this);
            // The adapter is only needed for the load and is disposed right after it.
            using (var dbAdapter = new ExposureHedgeModelDBAdapter())
            {
                dbAdapter.Fill(DataSet);
            }
            gridPending.DataSource = _model.TopView;
            gridOther.DataSource = _model.BottomView;
            ExposureHedgeService.Instance.AdvisedHedgeOrderUpdate += OnAdvisedHedgeOrderUpdate;
            ExposureHedgeService.Instance.AdvisedHedgeOrderLockedOrRejected += OnAdvisedHedgeOrderLockedOrRejected;
            // Asked for only once both handlers are hooked, so that the snapshot's broadcasts
            // reach them.
            ExposureHedgeService.Instance.RequestSnapshot();
        }

        public ExposureHedgeModelDex Model
        {
            get { return _model; }
        }

        private HedgingFromExposureDataSet DataSet
        {
            // The data set that owns the model's table; the cast fails if it is any other type.
            get { return (HedgingFromExposureDataSet)_model.DataTable.DataSet; }
        }

        /// <summary>Queues a change of the model; it runs with the next batch on this window's thread.</summary>
        public void InvokeOnControlThread(MethodInvoker action)
        {
            // The action is not run here; it waits in the queue until its batch runs.
            _updateQueue.Enqueue(() => _updater.Update(action));
        }

        public void BeginViewUpdate()
        {
            gridPending.SuspendLayout();
            gridOther.SuspendLayout();
        }

        public void EndViewUpdate()
        {
            gridPending.ResumeLayout();
            gridOther.ResumeLayout();
        }

        private void OnAdvisedHedgeOrderUpdate(object sender, AdvisedHedgeOrderUpdateBroadcastEventArgs e)
        {
            // A gateway broadcast takes its sending time as the last update too.
            _model.AddOrUpdateRow(new ExposureHedgeDataRowUpdate(e.ExposureId)
            {
                UpdatePriority = ExposureHedgeUpdatePriority.ExposureHedgeGateway,
                Status = e.OrderStatus,
                Symbol = e.Symbol,
                Side = e.Side,
                Size = e.Size,
                Price = e.Price,
                Account = e.Account,
                Currency = e.Currency,
                OrdType = e.OrdType,
                TimeInForce = e.TimeInForce,
                AssetClass = e.AssetClass,
                SendingTime = e.SendingTime,
                LastUpdate = e.SendingTime
            });
        }

        private void OnAdvisedHedgeOrderLockedOrRejected(object sender, AdvisedHedgeOrderUpdateBroadcastEventArgs e)
        {
            _model.DoDelete(e);
        }

        /// <summary>Writes the orders as they stand now over the stored ones.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unhooking and stopping the queue first means no broadcast or batch changes the rows
            // while they are written.
            ExposureHedgeService.Instance.AdvisedHedgeOrderUpdate -= OnAdvisedHedgeOrderUpdate;
            ExposureHedgeService.Instance.AdvisedHedgeOrderLockedOrRejected -= OnAdvisedHedgeOrderLockedOrRejected;
            _updateQueue.Dispose();
            using (_model.AcquireWriteLock())
            {
                foreach (DataTable table in DataSet.Tables)
                {
                    // The rows are copied to a list because accepting a deleted row takes it out
                    // of the collection, which would break the loop.
                    foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                    {
                        // Deleted rows are dropped; unchanged rows are marked Added, so Update
                        // inserts them into the emptied tables.
                        if (row.RowState == DataRowState.Deleted) row.AcceptChanges();
                        else if (row.RowState == DataRowState.Unchanged) row.SetAdded();
                    }
                }
                // The stored tables are dropped and written again in full from the data set.
                ExposureHedgeModelDBAdapter.DropTables();
                using (var dbAdapter = new ExposureHedgeModelDBAdapter())
                {
                    dbAdapter.Update(DataSet);
                }
            }
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.gridPending = new System.Windows.Forms.DataGridView();
            this.gridOther = new System.Windows.Forms.DataGridView();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.gridPending);
            this.splitContainer.Panel2.Controls.Add(this.gridOther);
            this.splitContainer.Size = new System.Drawing.Size(784, 461);
            this.splitContainer.SplitterDistance = 200;
            // 
            // gridPending
            // 
            this.gridPending.AllowUserToAddRows = false;
            this.gridPending.AllowUserToDeleteRows = false;
            this.gridPending.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPending.Name = "gridPending";
            this.gridPending.ReadOnly = true;
            // 
            // gridOther
            // 
            this.gridOther.AllowUserToAddRows = false;
            this.gridOther.AllowUserToDeleteRows = false;
            this.gridOther.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOther.Name = "gridOther";
            this.gridOther.ReadOnly = true;
            // 
            // ExposureHedgeViewDex
            // 
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.splitContainer);
            this.Name = "ExposureHedgeViewDex";
            this.Text = "Hedge From Exposure";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
