/*
 * Keeps bet-input orders in a stacked list and shows them in a DevExpress grid, bound to a
 * DataView sorted by IndexNum over the presenter's StackerDataSet. OnLoad must run before anything
 * else uses the form: it gets the shared StackedOrdersHandler, subscribes to cap-check responses,
 * creates the presenter and binds the grid. Orders arrive through AddOrder, are removed from the
 * context menu and then renumbered, and any row change re-evaluates which optional columns are
 * shown. Proceed either starts cap sending on the handler (multiple accounts) or shows the single
 * confirm dialog. The nested factory keeps at most one Stacker and one confirm dialog in static
 * fields and clears each field when that form is disposed.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;
using L2.Business;
using L2.Business.OrderManager;
using L2.CommonControls.BetInput.Stacker;
using L2.CommonControls.Properties;
using System.Threading;

namespace L2.CommonControls.BetInput.Stacker
{
    public partial class Stacker : SnapableForm, IL2DotNetLauncherPlugin2, IL2DotNetLauncherPlugin, IStackerView
    {
        /// <summary>
        /// Background colours for the B/S cell, chosen by GetSideNameBgColor; any value other than
        /// the two symbols gets the third colour.
        /// </summary>
        private readonly Color _buySideColor = Color.CornflowerBlue;
        private readonly Color _sellSideColor = Color.Tomato;
        private readonly Color _unknownSideColor = Color.LightGreen;
        #region Private fields

        /// <summary>
        /// Compared with the B/S cell value in GetSideNameBgColor to pick the side colour.
        /// </summary>
        private const string BuySymbol = "B";
        private const string SellSymbol = "S";

        /// <summary>
        /// Set from StackedOrdersHandler.Instance in OnLoad; Dispose unsubscribes from it and
        /// releases the instance reference.
        /// </summary>
        private IStackedOrdersHandler _ordersHandler;
        /// <summary>
        /// Grid data source, sorted ascending by IndexNum so display order follows the numbering
        /// rather than table order.
        /// </summary>
        private DataView _stackedDataView;
        /// <summary>
        /// The same object as the presenter's StackerDataSet, assigned once in InitializeData.
        /// </summary>
        private StackerDataSet _stackedDataset;
        /// <summary>
        /// Captured in OnLoad; OnCapCheckResponse posts its error dialog through it instead of
        /// showing it on the thread that raised the event.
        /// </summary>
        private SynchronizationContext _syncContext;

        /// <summary>
        /// Written only by the PersistantObjectData getter; DataID passes it to GetMyDataId, which
        /// ignores it.
        /// </summary>
        private string _persistantObjectData;
        private string _uniqueId;

        #endregion Private fields

        /// <summary>
        /// Adds the order as a stacked row unless the cap check confirmation is currently shown.
        /// </summary>
        /// <param name="order">Order item to be stacked.</param>
        public void AddOrder(L2Order_BetInput order)
        {
            // Orders are dropped while a confirm dialog exists, from the moment the factory
            // creates it until it is disposed. The _presenter used below is only set in OnLoad.
            if (order != null && !Factory.IsStackerConfirmCapCheckShown())
            {
                // Reads the index before the add and compares it with the index the add returns;
                // the presenter is told about the order and Proceed is enabled only when the two
                // differ.
                var row = new StackedOrdersRowBuilder(_presenter.StackerDataSet.StackedOrders, order);
                var current = row.GetCurrentIndex();
                var added = row.AddStackedOrdersRow();
                if (added != current)
                {
                    _presenter.OnAddOrder(order, added);
                    stackerActionPanel.ProceedEnabled = true;
                }
            }
        }

        /// <summary>
        /// Shows the column as soon as one row matches and stops looking. It hides the column when
        /// no row matches, including when the table is empty.
        /// </summary>
        private void IfConditionShowOrHideColumn(Predicate<StackerDataSet.StackedOrdersRow> showCondition, string column)
        {
            foreach (DataRow row in _stackedDataset.StackedOrders.Rows)
            {
                if (showCondition(row as StackerDataSet.StackedOrdersRow))
                {
                    View.Columns[column].Visible = true;
                    return;
                }
            }
            View.Columns[column].Visible = false;
        }

        /// <summary>
        /// Dynamically shows or hides a column depending on if it should have any visible value in it
        /// </summary>
        private void ConfigureColumnsDependingOnContents()
        {
            // TrailingStop is a string: "1.5" shows the column, but "0", "-2", "" or text that
            // doesn't parse all count as empty.
            IfConditionShowOrHideColumn(row =>
            {
                double number;
                //show column only if there is some value other than 0 (to avoid empty column - 0 == empty column)
                return double.TryParse(row.TrailingStop, out number) && number > 0;
            }, _stackedDataset.StackedOrders.TrailingStopColumn.ColumnName);

            // Attached Positions is shown only if at least one row has a non-empty Positions
            // string.
            IfConditionShowOrHideColumn(row => row.Positions != string.Empty, _stackedDataset.StackedOrders.PositionsColumn.ColumnName);
        }

        /// <summary>
        /// Returns a string containing the index for display in the grid.
        /// </summary>
        private string FormatIndexForDisplay(int index)
        {
            // For example, 3 becomes "3.".
            return string.Format("{0}.", index.ToString());
        }

        /// <summary>
        /// Returns a list of selected DataRows in GridView Grid.
        /// </summary>
        private List<StackerDataSet.StackedOrdersRow> GetSelectedRows()
        {
            // Turns selected grid row handles into typed rows, skipping any handle whose row isn't
            // a DataRowView over a StackedOrdersRow. The result is empty, never null, when nothing
            // is selected.
            var rows = new List<StackerDataSet.StackedOrdersRow>();
            int[] selectedRows = gridView1.GetSelectedRows();
            if (selectedRows.Length != 0)
            {
                foreach (int row in selectedRows)
                {
                    var view = gridView1.GetRow(row) as DataRowView;
                    StackerDataSet.StackedOrdersRow stackerRow = null;
                    if (view != null)
                    {
                        stackerRow = view.Row as StackerDataSet.StackedOrdersRow;
                    }
                    if (stackerRow != null)
                    {
                        rows.Add(stackerRow);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// Renumbers rows 1..count in table order and writes only the rows whose number changed,
        /// since each write raises RowChanged and re-runs the column checks. Example: numbers 1, 2,
        /// 4 become 1, 2, 3, and the third row's display text becomes "3.". CorrectIndexes then
        /// lets the handler correct its own indexes.
        /// </summary>
        private void CorrectRowNumbers()
        {
            int count = _stackedDataset.StackedOrders.Rows.Count;
            for (int i = 1; i <= count; i++)
            {
                var row = _stackedDataset.StackedOrders.Rows[i - 1] as StackerDataSet.StackedOrdersRow;
                if ((row != null) && (row.IndexNum != i))
                {
                    row.IndexNum = i;
                    row.Index = FormatIndexForDisplay(i);
                }
            }
            _ordersHandler.CorrectIndexes();
        }

        /// <summary>
        /// Asks before closing only when rows are stacked and the close is not an application exit;
        /// Cancel keeps the form open. Before OnLoad there is no presenter, so no prompt is shown.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_presenter != null)
            {
                if ((e.CloseReason != CloseReason.ApplicationExitCall)
                    && (_presenter.StackerDataSet.StackedOrders.Count > 0))
                {
                    DialogResult result = MessageBox.Show(this,
                        "Closing the Stacked Trades window will delete currently stacked trades. Click OK to continue.",
                        "L2", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            base.OnFormClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Taken on the thread running OnLoad, which is the UI thread.
            _syncContext = SynchronizationContext.Current;

            // It should increment instance counter.
            _ordersHandler = StackedOrdersHandler.Instance;

            // Subscribe to cap check response.
            _ordersHandler.CapCheckResponse += OnCapCheckResponse;

            // Adding the presenter to components means the form's Dispose disposes it too.
            _presenter = new StackerPresenter();
            components.Add(_presenter);

            // InitializeData must come before InitializeGridColumns: it sets _stackedDataset and
            // the data source, and the grid's columns come from that binding. The CustomDrawCell
            // handler added in InitializeGrids reads _stackedDataset only when a cell is drawn.
            InitializeGrids();
            InitializeData();
            InitializeGridColumns();
        }

        private void InitializeGrids()
        {
            // to be able to check the clicked elements and for various reasons
            gridControl1.MouseDown += Grid_MouseDown;

            // Dark theme: black rows, headers and empty area with white text.
            gridView1.Appearance.Row.BackColor = Color.Black;
            gridView1.Appearance.Row.BorderColor = Color.Black; //DO NOT REMOVE THIS
            gridView1.Appearance.Row.ForeColor = Color.White;
            gridView1.Appearance.HeaderPanel.BackColor = Color.Black;
            gridView1.Appearance.HeaderPanel.ForeColor = Color.White;

            gridView1.Appearance.Empty.BackColor = Color.Black;
            gridView1.Appearance.Row.BorderColor = Color.Black;

            // Multi-select lets Delete remove several rows at once; cells are read-only.
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = true;
            gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.FocusRectStyle = DrawFocusRectStyle.None;
            gridView1.OptionsView.EnableAppearanceEvenRow = true;
            gridView1.OptionsView.EnableAppearanceOddRow = true;

            gridControl1.BackColor = Color.Black;
            gridControl1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (0));

            gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControl1.LookAndFeel.SetSkinStyle("Metropolis Dark"); //this is needed to deal with scroll bars in a way that gives no other problems
            gridView1.OptionsView.ColumnAutoWidth = true;
            // Colours only the B/S column, from its side symbol, and draws its text white.
            gridView1.CustomDrawCell += (sender, e) =>
            {
                if (e.Column.FieldName == _stackedDataset.StackedOrders.BSColumn.ColumnName)
                {
                    string sideName = (string)e.CellValue;
                    Color bgSide = GetSideNameBgColor(sideName);
                    (e as CustomDrawEventArgs).Appearance.ForeColor = Color.White;
                    (e as CustomDrawEventArgs).Appearance.BackColor = bgSide;
                }
            };

            // Right-click opens the Delete menu; Grid_MouseDown enables or disables it first.
            gridControl1.ContextMenuStrip = contextMenuStrip1;
        }

        private void InitializeGridColumns()
        {
            // Captions live on the data columns, so the grid's bound columns show them as headers.
            StackerDataSet.StackedOrdersDataTable table = _stackedDataset.StackedOrders;

            table.BSColumn.Caption = "B/S";
            table.AccountColumn.Caption = "Ac. No.";
            table.IndexColumn.Caption = "";
            table.TrailingStopColumn.Caption = "Trailing Stop";
            table.PositionsColumn.Caption = "Attached Positions";

            SetGridColumnWidths(table.AccountColumn, 60);
            SetGridColumnWidths(table.IndexColumn, 30);
            SetGridColumnWidths(table.BSColumn, 50);
            SetGridColumnWidths(table.MarketColumn, 123);
            SetGridColumnWidths(table.PriceColumn, 60);
            SetGridColumnWidths(table.PromptColumn, 100);
            SetGridColumnWidths(table.SizeColumn, 50);
            SetGridColumnWidths(table.StopColumn, 60);
            SetGridColumnWidths(table.LimitColumn, 60);
            SetGridColumnWidths(table.TrailingStopColumn, 80);
            SetGridColumnWidths(table.PositionsColumn, 90);

            // Column names are matched as strings against the dataset's column names. IndexNum is
            // hidden because it is only the sort key, and Index shows the same number as text.
            View.Columns["Index"].VisibleIndex = 0;
            View.Columns["Account"].VisibleIndex = 1;
            View.Columns["Size"].VisibleIndex = 2;
            View.Columns["Prompt"].VisibleIndex = 3;
            View.Columns["Market"].VisibleIndex = 4;
            View.Columns["Price"].VisibleIndex = 5;
            View.Columns["Stop"].VisibleIndex = 6;
            View.Columns["Limit"].VisibleIndex = 7;
            View.Columns["IndexNum"].Visible = false;

            // Centres only columns visible at this point, so IndexNum, hidden above, is skipped.
            for (int colNum = 0; colNum < gridView1.VisibleColumns.Count; colNum++)
            {
                GridColumn column = gridView1.VisibleColumns[colNum];
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
        }

        /// <summary>
        /// Looks up the grid column by the data column's name.
        /// </summary>
        private void SetGridColumnWidths(DataColumn column, int width)
        {
            View.Columns[column.ColumnName].Width = width;
        }

        private void InitializeData()
        {
            // The guard makes sure RowChanged is subscribed only once, even if InitializeData runs
            // again.
            if (_stackedDataset == null)
            {
                _stackedDataset = _presenter.StackerDataSet;
                _stackedDataset.StackedOrders.RowChanged += StackedOrders_RowChanged;
            }

            StackerDataSet.StackedOrdersDataTable table = _stackedDataset.StackedOrders;

            _stackedDataView = new DataView(table);
            /* NOTE: The reason that the order for the index column is different than the order
               of the data in the data table is because of the Delete() method on GridView.
              This method makes the GridView refresh all rows that were after the deleted one which is unnecessary and
                leads to a visual flicker for the user*/
            _stackedDataView.Sort = string.Format("{0} ASC", table.IndexNumColumn.ColumnName);

            gridControl1.DataSource = _stackedDataView;
        }

        /// <summary>
        /// Any added, changed or deleted row re-checks the visibility of the TrailingStop and
        /// Positions columns.
        /// </summary>
        private void StackedOrders_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            ConfigureColumnsDependingOnContents();
        }

        /// <summary>
        /// "B" gives the buy colour, "S" the sell colour, and anything else (including null) the
        /// unknown colour.
        /// </summary>
        private Color GetSideNameBgColor(string symbol)
        {
            Color bg;
            switch (symbol)
            {
                case BuySymbol:
                    bg = _buySideColor;
                    break;
                case SellSymbol:
                    bg = _sellSideColor;
                    break;
                default:
                    bg = _unknownSideColor;
                    break;
            }
            return bg;
        }

        #region contextMenu and related events



        /// <summary>
        /// BeginInvoke runs the deletion after the menu click has finished. Each row is removed
        /// from the handler by its current IndexNum and then deleted from the table. Renumbering
        /// happens only after the loop, so every RemoveOrder gets the pre-deletion number: deleting
        /// 2 and 4 out of 1 to 5 leaves 1, 3, 5, which become 1, 2, 3.
        /// </summary>
        private void DeleteToolStripMenuItemClick(object sender, EventArgs e)
        {
            List<StackerDataSet.StackedOrdersRow> rows = GetSelectedRows();
            if (rows != null)
            {
                gridControl1.BeginInvoke(new MethodInvoker(() =>
                                                                {
                                                                    rows.ForEach(row =>
                                                                                     {
                                                                                         _ordersHandler.RemoveOrder(
                                                                                             row.IndexNum);
                                                                                         row.Delete();
                                                                                     });
                                                                    // When operation is completed, corrent indexes in DataRows.
                                                                    CorrectRowNumbers();
                                                                    // Refresh columns visibility state.
                                                                    ConfigureColumnsDependingOnContents();
                                                                }));
            }
        }

        /// <summary>
        /// Only right-clicks matter. Delete is enabled when the click lands on a grid cell and
        /// disabled on headers or empty space.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var view = gridView1.GetViewInfo() as GridViewInfo;

                GridHitInfo gridHitInfo = gridView1.CalcHitInfo(e.Location);
                GridCellInfo cellInfo = view.GetGridCellInfo(gridHitInfo);

                if (cellInfo == null || cellInfo.Column == null || cellInfo.Column.View == null)
                    deleteToolStripMenuItem.Enabled = false;
                else
                    deleteToolStripMenuItem.Enabled = true;
            }
        }

        #endregion contextMenu and related events

        #region StackerActionPanel events

        /// <summary>
        /// Close goes through OnFormClosing, so the prompt about stacked trades still applies.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The reset goes through the presenter only after a Yes, and Proceed is disabled
        /// afterwards.
        /// </summary>
        private void OnResetClicked(object sender, EventArgs e)
        {
            DialogResult answer = MessageBox.Show(
                this, Resources.ConfirmResetStackedTrades, Resources.StackedTradesCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                _presenter.OnResetStackedOrders();
                stackerActionPanel.ProceedEnabled = false;
            }
        }

        /// <summary>
        /// With multiple accounts the handler sends caps directly. Otherwise the factory's single
        /// confirm dialog is shown, and AddOrder ignores orders while that dialog exists.
        /// </summary>
        private void OnProceedClicked(object sender, EventArgs e)
        {
            if (_ordersHandler.MultipleAccounts)
            {
                _ordersHandler.BeginSendCaps();
            }
            else
            {
                IStackerConfirmCapCheck2 capCheck2dialog = Factory.GetStackerConfirmCapCheck();
                capCheck2dialog.Show();
            }
        }

        #endregion StackerActionPanel events

        #region OrdersHandler events processing

        /// <summary>
        /// Acts only for a completed, failed multiple-account cap check whose only failure
        /// description is the multiple-accounts code; all other responses are ignored here.
        /// </summary>
        private void OnCapCheckResponse(object sender, CapCheckResponseEventArgs e)
        {
            if (_ordersHandler.MultipleAccounts)
            {
                if (e.Complete)
                {
                    if (e.Status == CapStatus.Failed)
                    {
                        if ((e.Result != null) && (e.Result.FailureDescriptionList != null))
                        {
                            if ((e.Result.FailureDescriptionList.Count == 1) &&
                                (e.Result.FailureDescriptionList[0] == "MULTIPLE_ACCOUNTS_STACK_BET_NOT_ALLOWED"))
                            {
                                _syncContext.Post(ShowMultipleAccountsErrorMessage, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows error (recieved from backend) about multiple accounts usage.
        /// </summary>
        /// <param name="state">Not used.</param>
        private void ShowMultipleAccountsErrorMessage(object state)
        {
            // Shown modally and owned by this form so it is centred over it.
            var mForm = new MessageForm("Order rejected due to multiple accounts.", SystemIcons.Error);
            mForm.Text = "Order rejected";
            mForm.StartPosition = FormStartPosition.CenterParent;
            mForm.SetForegroundWindow();
            mForm.ShowDialog(this);
        }

        #endregion OrdersHandler events processing

        #region IL2DotNetLauncherPlugin

        // IL2DotNetLauncherPlugin2
        string IL2DotNetLauncherPlugin2.PersistantObjectData
        {
            get
            {
                // Each read overwrites the field with the same fixed string.
                _persistantObjectData = "blah";
                return _persistantObjectData;
            }
        }

        /// <summary>
        /// Returns null when there is no managed entry assembly, as when hosted from unmanaged
        /// code.
        /// </summary>
        PluginParameters IL2DotNetLauncherPlugin2.CreatePluginParams(object obj, string additionalParameters)
        {
            if (Assembly.GetEntryAssembly() == null)
                return null;
            else
                return new PluginParameters(additionalParameters);
        }

        void IL2DotNetLauncherPlugin2.UpdateParams(object obj)
        {
            //no need
        }

        /// <summary>
        /// Empty accessors: subscribers are discarded and the event is never raised.
        /// </summary>
        event EventHandler IL2DotNetLauncherPlugin.PluginClosed
        {
            add { }
            remove { }
        }

        // IL2DotNetLauncherPlugin
        string IL2DotNetLauncherPlugin.UniqueID
        {
            get
            {
                return _uniqueId;
            }
            set
            {
                _uniqueId = value;
            }
        }

        /// <summary>
        /// The value is ignored.
        /// </summary>
        PluginParameters IL2DotNetLauncherPlugin.PluginParam
        {
            set { }
        }

        /// <summary>
        /// Always the fixed id from GetMyDataId, whatever _persistantObjectData holds.
        /// </summary>
        string IL2DotNetLauncherPlugin.DataID
        {
            get
            {
                return GetMyDataId(_persistantObjectData);
            }
        }

        /// <summary>
        /// The launcher may restore position and size after a restart and may move the form.
        /// </summary>
        bool IL2DotNetLauncherPlugin.RestoreLocationAfterShutdown
        {
            get
            {
                return true;
            }
        }

        bool IL2DotNetLauncherPlugin.RestoreSizeAfterShutdown
        {
            get
            {
                return true;
            }
        }

        bool IL2DotNetLauncherPlugin.RepositionAllowed
        {
            get
            {
                return true;
            }
        }

        Point IL2DotNetLauncherPlugin.Location
        {
            get { return Location; }
        }

        /// <summary>
        /// The argument is unused; every call returns the same constant.
        /// </summary>
        private static string GetMyDataId(string index)
        {
            return "StackerSolravio";
        }
        #endregion IL2DotNetLauncherPlugin

        private StackerPresenter _presenter;

        /// <summary>
        /// Created on first access to Factory.
        /// </summary>
        private static IStackerFactory _factory;

        /// <summary>
        /// Its fields are static, so all factory instances share one Stacker and one confirm
        /// dialog.
        /// </summary>
        private class StackerFactory : IStackerFactory
        {
            private static Stacker _stacker;
            private static StackerConfirmCapCheck2 _confirmCapCheck2;

            /// <summary>
            /// An existing stacker is returned unchanged, with location and height ignored. A new
            /// one is only created after disposing any leftover confirm dialog, and location and
            /// height are applied only then.
            /// </summary>
            public IStackerView GetStacker(Point? location, int? height)
            {
                if (_stacker == null)
                {
                    if (_confirmCapCheck2 != null)
                    {
                        _confirmCapCheck2.Dispose();
                    }
                    _stacker = new Stacker();
                    _stacker.Disposed += _stacker_Disposed;
                    if (location.HasValue)
                    {
                        _stacker.Location = location.Value;
                    }
                    if (height.HasValue)
                    {
                        _stacker.Height = height.Value;
                    }
                }
                return _stacker;
            }

            /// <summary>
            /// Clearing the field lets the next GetStacker create a fresh form.
            /// </summary>
            private static void _stacker_Disposed(object sender, EventArgs e)
            {
                _stacker = null;
            }

            /// <summary>
            /// Creates the dialog once; later calls return the same instance until it is disposed.
            /// </summary>
            public IStackerConfirmCapCheck2 GetStackerConfirmCapCheck()
            {
                if (_confirmCapCheck2 == null)
                {
                    _confirmCapCheck2 = new StackerConfirmCapCheck2();
                    // Owned by the current Stacker, which may be null if none exists yet. Not under
                    // Mono, which hides an owned form's window once its owner goes (on Proceed).
                    if (Type.GetType("Mono.Runtime") == null) _confirmCapCheck2.Owner = _stacker;
                    _confirmCapCheck2.BtnProceedClick += _confirmCapCheck2_BtnProceedClick;
                    _confirmCapCheck2.Disposed += _confirmCapCheck2_Disposed;
                }
                return _confirmCapCheck2;
            }

            /// <summary>
            /// The owner link is removed before the stacker is disposed, so the dialog is no longer
            /// tied to it. Dispose rather than Close is used, so OnFormClosing's prompt is not
            /// raised. The stacker's Disposed handler then clears _stacker.
            /// </summary>
            private void _confirmCapCheck2_BtnProceedClick(object sender, EventArgs e)
            {
                if (_confirmCapCheck2.Owner == _stacker)
                {
                    _confirmCapCheck2.Owner = null;
                }
                if (_stacker != null)
                {
                    _stacker.Dispose();
                }
            }

            /// <summary>
            /// Clearing the field lets AddOrder accept orders again and lets the next request build
            /// a new dialog.
            /// </summary>
            private static void _confirmCapCheck2_Disposed(object sender, EventArgs e)
            {
                _confirmCapCheck2 = null;
            }

            /// <summary>
            /// "Shown" means the dialog exists, whether or not it is visible.
            /// </summary>
            public bool IsStackerConfirmCapCheckShown()
            {
                return _confirmCapCheck2 != null;
            }
        }

        public static IStackerFactory Factory
        {
            get
            {
                if (_factory == null)
                {
                    _factory = new StackerFactory();
                }
                return _factory;
            }
        }

        /// <summary>
        /// Used by the column helpers to reach the grid view's columns.
        /// </summary>
        protected GridView View
        {
            get
            {
                return gridView1;
            }
        }
        /// <summary>
        /// Explicit interface members that forward to the form's own BringToFront and Show.
        /// </summary>
        void IStackerView.BringToFront()
        {
            BringToFront();
        }

        void IStackerView.Show()
        {
            Show();
        }
    }
}
