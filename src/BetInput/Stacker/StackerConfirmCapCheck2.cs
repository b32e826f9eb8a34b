/*
 * The constructor takes a counted reference to the shared batch handler and subscribes to its two
 * events, and OnLoad copies the batch into a local table with an added State column. Proceed
 * starts one cap check, whose answers are gathered in _capFailures until the answer marked
 * Complete decides between showing the failures and calling SendOrders. Order states then fill the
 * State cells by index. Events from other threads are moved onto the form's thread by RunOnForm,
 * and Dispose unsubscribes before giving back the reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using L2.Business;
using L2.Business.OrderManager;
using L2.CommonControls.Properties;

namespace L2.CommonControls.BetInput.Stacker
{
    /// <summary>
    /// Confirms the sending of the stacked orders of one account: it lists the batch, and Proceed
    /// (raised as BtnProceedClick, on which the Stacker window goes) has the caps checked; when the
    /// check passes the orders are sent and each row shows its order's state, when it fails the
    /// server's text shows and nothing is sent. It holds a reference to the batch while it lives.
    /// </summary>
    public class StackerConfirmCapCheck2 : Form, IStackerConfirmCapCheck2
    {
        private const string StateColumn = "State";

        private Label labelMessage;
        private DataGridView gridOrders;
        private Panel pnlButtons;
        private GraphicsButton btnCancel;
        private GraphicsButton btnProceed;

        private System.ComponentModel.IContainer components = null;

        private IStackedOrdersHandler _ordersHandler;
        /// <summary>
        /// A table of its own, not shared with the Stacker; the row builder numbers its rows 1, 2,
        /// 3..., so order index n lands in row n-1.
        /// </summary>
        private readonly StackerDataSet.StackedOrdersDataTable _orders = new StackerDataSet().StackedOrders;
        /// <summary>
        /// Failure texts of every answer of the one check; Proceed is never enabled again here, so
        /// no second check can mix its texts in.
        /// </summary>
        private readonly List<string> _capFailures = new List<string>();

        public event EventHandler BtnProceedClick;

        public StackerConfirmCapCheck2()
        {
            InitializeComponent();
            _ordersHandler = StackedOrdersHandler.Instance;
            _ordersHandler.CapCheckResponse += OnCapCheckResponse;
            _ordersHandler.OrderStateChanged += OnOrderStateChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (L2Order_BetInput order in _ordersHandler.GetOrders())
            {
                new StackedOrdersRowBuilder(_orders, order).AddStackedOrdersRow();
            }
            // Added after the rows, so each State starts empty, and before the grid binds, so
            // OnOrderStateChanged has a cell to write.
            _orders.Columns.Add(StateColumn, typeof(string));
            gridOrders.DataSource = _orders;
            gridOrders.Columns[_orders.IndexNumColumn.ColumnName].Visible = false;
            labelMessage.Text = string.Format("Proceed with the {0} stacked trade(s)?", _orders.Count);
        }

        private void BtnProceedOnClick(object sender, EventArgs e)
        {
            // Disabled first, so a second click cannot start another check while answers arrive.
            btnProceed.Enabled = false;
            if (BtnProceedClick != null)
            {
                BtnProceedClick(this, EventArgs.Empty);
            }
            labelMessage.Text = "Checking caps...";
            _ordersHandler.BeginSendCaps();
        }

        private void BtnCancelOnClick(object sender, EventArgs e)
        {
            Close();
        }

        #region OrdersHandler events processing

        private void OnCapCheckResponse(object sender, CapCheckResponseEventArgs e)
        {
            RunOnForm(() =>
                {
                    if (e.Status == CapStatus.Failed && e.Result != null && e.Result.FailureDescriptionList != null)
                    {
                        _capFailures.AddRange(e.Result.FailureDescriptionList);
                    }
                    // Earlier answers only collect texts; the outcome waits for the last one.
                    if (!e.Complete)
                    {
                        return;
                    }
                    btnCancel.LabelText = "Close";
                    if (_capFailures.Count > 0)
                    {
                        labelMessage.Text = "Refused by the cap check: " + string.Join(" ", _capFailures) + ". No trade was sent.";
                    }
                    else
                    {
                        labelMessage.Text = "Cap check passed. Trades sent.";
                        // SendOrders raises a state for each order as it is placed, on this same
                        // thread, so those reach OnOrderStateChanged and run at once without
                        // queuing; later updates come from the servers' threads.
                        _ordersHandler.SendOrders();
                    }
                });
        }

        private void OnOrderStateChanged(object sender, OrderStateChangedEventArgs e)
        {
            RunOnForm(() =>
                {
                    // Index is the order's key in the batch; the rows were built in key order, so
                    // key n is row n-1 while the keys run 1, 2, 3..., and other keys are dropped.
                    if (e.Index > 0 && e.Index <= _orders.Count)
                    {
                        _orders.Rows[e.Index - 1][StateColumn] = e.Reason == null ? e.State.ToString() : string.Format("{0}: {1}", e.State, e.Reason);
                    }
                });
        }

        /// <summary>
        /// The handler answers on the servers' threads; the form is changed on its own.
        /// </summary>
        private void RunOnForm(MethodInvoker action)
        {
            // BeginInvoke needs a window handle, so answers arriving before the form is shown or
            // after it is closed are dropped.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        #endregion OrdersHandler events processing

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Set to null below, so a second Dispose neither unsubscribes nor releases the
                // reference again; the last release disposes the batch.
                if (_ordersHandler != null)
                {
                    _ordersHandler.CapCheckResponse -= OnCapCheckResponse;
                    _ordersHandler.OrderStateChanged -= OnOrderStateChanged;
                    _ordersHandler.ReleaseInstanceReference();
                    _ordersHandler = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.gridOrders = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new L2.CommonControls.GraphicsButton();
            this.btnProceed = new L2.CommonControls.GraphicsButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrders)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMessage.ForeColor = System.Drawing.Color.White;
            this.labelMessage.Location = new System.Drawing.Point(0, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Padding = new System.Windows.Forms.Padding(6);
            this.labelMessage.Size = new System.Drawing.Size(600, 44);
            this.labelMessage.TabIndex = 0;
            // 
            // gridOrders
            // 
            this.gridOrders.AllowUserToAddRows = false;
            this.gridOrders.AllowUserToDeleteRows = false;
            this.gridOrders.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridOrders.BackgroundColor = System.Drawing.Color.Black;
            this.gridOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOrders.Location = new System.Drawing.Point(0, 44);
            this.gridOrders.Name = "gridOrders";
            this.gridOrders.ReadOnly = true;
            this.gridOrders.RowHeadersVisible = false;
            this.gridOrders.Size = new System.Drawing.Size(600, 150);
            this.gridOrders.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnProceed);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 194);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(600, 42);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.AllowKeyboard = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnCancel.DrawFocusRectangle = false;
            this.btnCancel.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnCancel.LabelColor = System.Drawing.Color.White;
            this.btnCancel.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(462, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnCancel.Size = new System.Drawing.Size(62, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelOnClick);
            // 
            // btnProceed
            // 
            this.btnProceed.AllowKeyboard = true;
            this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProceed.Depressed = global::L2.CommonControls.Properties.Resources.Procee_ButtonGrey_Down;
            this.btnProceed.DrawFocusRectangle = false;
            this.btnProceed.Highlit = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_Lit;
            this.btnProceed.LabelColor = System.Drawing.Color.White;
            this.btnProceed.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProceed.LabelText = "Proceed";
            this.btnProceed.Location = new System.Drawing.Point(530, 6);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Normal = global::L2.CommonControls.Properties.Resources.Procee_ButtonGreyUp_UnLit;
            this.btnProceed.Size = new System.Drawing.Size(62, 30);
            this.btnProceed.TabIndex = 0;
            this.btnProceed.Click += new System.EventHandler(this.BtnProceedOnClick);
            // 
            // StackerConfirmCapCheck2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(600, 236);
            this.Controls.Add(this.gridOrders);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.labelMessage);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StackerConfirmCapCheck2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.StackedTradesCaption;
            ((System.ComponentModel.ISupportInitialize)(this.gridOrders)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
