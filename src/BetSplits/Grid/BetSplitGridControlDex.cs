/*
 * Lets the user divide one position into numbered splits in an editable grid and reports every
 * edit to a controller. When the window handle is created, the control binds a sorted view of the
 * split table, replays a position or remaining size that arrived earlier, and adds the blank rows.
 * Only after that does it listen for cell changes. Each change is first normalised, then the
 * position's defaults fill a fresh row, and the whole row is sent to the controller. The
 * controller answers through the remaining-size and validity methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using L2.Business;
using L2.CommonControls.VisualStyle.PreDefinedColours;

namespace L2.CommonControls.BetSplits.Grid
{
    /// <summary>
    /// DevExpress grid that splits one position into up to 300 deals; row edits go to the controller,
    /// which reports remaining size and validity back through SplitRemainingChanged and
    /// UpdateValidity.
    /// </summary>
    public class BetSplitGridControlDex : UserControl, IBetSplitGridControl
    {
        public delegate void SplitValidityChangedDel(bool isValid);
        public event SplitValidityChangedDel SplitValidityChanged;
        /// <summary>
        /// The loop runs while i is below this value, which gives rows numbered 1 to 300.
        /// </summary>
        private const int NumOfInitialRows = 301;
        private readonly BetSplitDataSet _betSplitDataSet = new BetSplitDataSet();
        private readonly BetSplitGridController _controller = new BetSplitGridController();
        /// <summary>
        /// Display/value pairs used both to match typed stop types and to store their codes.
        /// </summary>
        private readonly StopTypeDataSet.StopTypeDataTable _stopTypes = new StopTypeDataSet.StopTypeDataTable();
        /// <summary>
        /// Holds a position set before the handle existed; OnHandleCreated applies it.
        /// </summary>
        private PositionDefinition _cachePosition;
        private bool? _isGuaranteedStop;
        private PositionDefinition _position;
        /// <summary>
        /// Only a value above zero is replayed; the label starts at "0".
        /// </summary>
        private double _whatsLeftCached;
        /// <summary>
        /// Re-entrancy guard: the row setters inside TableColumnChanged raise ColumnChanged again,
        /// and this flag makes those nested calls return at once.
        /// </summary>
        private bool _applyingDefaults;

        public BetSplitGridControlDex()
        {
            InitializeComponent();
            // The controller needs this back-reference to call SplitRemainingChanged and
            // UpdateValidity.
            _controller.Control = this;
            // Empty, "N" and "G" are the only stop types; the displayed "NG" is stored as "N".
            _stopTypes.AddStopTypeRow("", "");
            // Matching compares against both columns, ignoring case, so typing "NG", "ng" or "n"
            // stores "N".
            _stopTypes.AddStopTypeRow("NG", "N");
            _stopTypes.AddStopTypeRow("G", "G");
        }

        public PositionDefinition Position
        {
            set
            {
                // Without a handle, the position is only remembered; a second set before the
                // handle exists replaces it.
                if (IsHandleCreated)
                {
                    ProcessPosition(value);
                }
                else
                {
                    _cachePosition = value;
                }
            }
        }

        /// <summary>
        /// These strings are parsed in TableColumnChanged when a row gets its first edit.
        /// </summary>
        public void SetNewRowStopLimit(string stopDisplay, string limitDisplay)
        {
            _controller.NewRowStopPrice = stopDisplay;
            _controller.NewRowLimitPrice = limitDisplay;
        }

        public Dictionary<int, SplitDetails> CurrentSplits
        {
            get { return _controller.CurrentSplits; }
        }

        private void ProcessPosition(PositionDefinition pos)
        {
            // TableColumnChanged reads _position, so an edit before any position is set has no
            // stop type to take.
            _position = pos;
            _controller.Position = pos;
        }

        /// <summary>
        /// The result is cached once a position is known; a position with a guaranteed stop keeps
        /// it on every split.
        /// </summary>
        private bool IsGuaranteedStop
        {
            get
            {
                if (!_isGuaranteedStop.HasValue)
                {
                    PositionDefinition position = _controller.Position;
                    // A missing position returns false without caching, so the check runs again on
                    // the next call.
                    if (position == null)
                    {
                        return false;
                    }
                    _isGuaranteedStop = position.StopType == "G";
                }
                return _isGuaranteedStop.Value;
            }
        }

        /// <summary>
        /// The data source is bound first, cached values are replayed, then the 300 rows are added.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            BetSplitDataSet.BetSplitDataTableDataTable table = _betSplitDataSet.BetSplitDataTable;
            var view = new DataView(table);
            // Sorting on the int key shows rows as 1, 2, … 300, not in the text order of Index
            // ("1.", "10.", "100.").
            view.Sort = string.Format("{0} ASC", table.inv_IndexColumn.ColumnName);
            gridControl.DataSource = view;

            // This replay runs before the rows exist and before the change handlers are hooked.
            DoCachedThings();

            for (int i = 1; i < NumOfInitialRows; i++)
            {
                table.AddBetSplitDataTableRow(string.Format("{0}.", i), i, string.Empty, string.Empty, string.Empty, string.Empty, true);
            }
            // Hooked after the rows are added, so that only edits reach the controller.
            table.ColumnChanging += TableColumnChanging;
            table.ColumnChanged += TableColumnChanged;
        }

        private void DoCachedThings()
        {
            if (_whatsLeftCached > 0)
            {
                SplitRemainingChanged(_whatsLeftCached);
            }
            if (_cachePosition != null)
            {
                ProcessPosition(_cachePosition);
            }
        }

        /// <summary>
        /// A stop or limit that is not a positive number is cleared, a valid one is kept in the
        /// invariant culture; a stop type is kept as its code, anything else as none.
        /// </summary>
        private void TableColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            BetSplitDataSet.BetSplitDataTableDataTable table = _betSplitDataSet.BetSplitDataTable;
            // TryParse uses the current culture. Text that fails to parse leaves 0, which clears
            // the cell: "abc" and "-5" both become "", while "1.5" is stored as "1.5". A DBNull
            // value is not a string, so it clears the cell too.
            if (e.Column == table.StopColumn || e.Column == table.LimitColumn)
            {
                double newValue;
                double.TryParse(e.ProposedValue as string, out newValue);
                e.ProposedValue = Double.IsNaN(newValue) || newValue <= 0 ? string.Empty : newValue.ToString(CultureInfo.InvariantCulture);
            }
            else if (e.Column == table.StopTypeColumn)
            {
                // A missing value is treated as empty and surrounding spaces are ignored.
                string stopType = (e.ProposedValue as string ?? string.Empty).Trim();
                DataRow found = null;
                // The loop does not stop early; if several rows match, the last one wins.
                foreach (DataRow row in _stopTypes.Rows)
                {
                    if (string.Compare((string)row[_stopTypes.DisplayColumn], stopType, StringComparison.CurrentCultureIgnoreCase) == 0
                        || string.Compare((string)row[_stopTypes.ValueColumn], stopType, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        found = row;
                    }
                }
                e.ProposedValue = found == null ? string.Empty : (string)found[_stopTypes.ValueColumn];
            }
        }

        /// <summary>
        /// On a row's first edit the position's stop, stop type and limit fill every column but the
        /// one just edited; a stop takes the position's stop type (none without a stop). Every edit
        /// then pushes the whole row to the controller.
        /// </summary>
        private void TableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (_applyingDefaults)
            {
                return;
            }
            var row = (BetSplitDataSet.BetSplitDataTableRow)e.Row;
            BetSplitDataSet.BetSplitDataTableDataTable table = _betSplitDataSet.BetSplitDataTable;
            _applyingDefaults = true;
            try
            {
                double price;
                // For example, with NewRowStopPrice "100", typing a size on a fresh row sets Stop
                // to "100". A stop the user typed is never overwritten.
                if (row.NewRow && e.Column != table.StopColumn && double.TryParse(_controller.NewRowStopPrice, out price) && price > 0)
                {
                    row.Stop = price.ToString(CultureInfo.InvariantCulture);
                }
                // Values set in this block still pass through TableColumnChanging, which the flag
                // does not guard. An empty Stop gives an empty type. Otherwise the row takes the
                // position's type if the position has one, and keeps its own if not.
                if (e.Column == table.StopColumn || (row.NewRow && e.Column != table.StopTypeColumn))
                {
                    row.StopType = row.Stop.Length == 0 ? string.Empty
                        : string.IsNullOrEmpty(_position.StopType) ? row.StopType : _position.StopType;
                }
                if (row.NewRow && e.Column != table.LimitColumn && double.TryParse(_controller.NewRowLimitPrice, out price) && price > 0)
                {
                    row.Limit = price.ToString(CultureInfo.InvariantCulture);
                }
                // Clearing the flag means defaults fill each row only once.
                row.NewRow = false;
            }
            finally
            {
                // The flag is reset in finally, so later edits are not ignored after a setter
                // throws.
                _applyingDefaults = false;
            }

            // A row with no stop type of its own is reported with the position's.
            string stopType = string.IsNullOrEmpty(row.StopType) ? _position.StopType : row.StopType;
            // Every edit sends the whole row, identified by its split number.
            _controller.SplitChanged(row.inv_Index, row.Size, row.Stop, stopType, row.Limit);
        }

        /// <summary>The stop type of a position with a guaranteed stop can't be changed.</summary>
        private void GridViewShowingEditor(object sender, CancelEventArgs e)
        {
            // The editor is blocked only on the stop-type column, and only for a guaranteed-stop
            // position.
            e.Cancel = gridView.FocusedColumn == colStopType && IsGuaranteedStop;
        }

        #region Remaining size on label and validity warning

        public void SplitRemainingChanged(double whatsLeft)
        {
            if (IsHandleCreated)
            {
                // BeginInvoke posts the label update to the UI thread, so it runs after this
                // method returns.
                BeginInvoke((MethodInvoker)delegate { lblRemaining.Text = whatsLeft.ToString(); });
            }
            else
            {
                _whatsLeftCached = whatsLeft;
            }
        }

        /// <summary>
        /// The event is raised on the caller's thread; the warning shows only when the split is
        /// invalid and the splits add up to more than the position.
        /// </summary>
        public void UpdateValidity(bool isValid)
        {
            if (SplitValidityChanged != null)
            {
                SplitValidityChanged(isValid);
            }
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    // For example, a position of 10 split into 12 leaves -2 and shows the warning.
                    // An invalid split that still leaves a remainder of 0 or more clears it.
                    if (!isValid && _controller.GetSizeRemaining < 0)
                    {
                        toolTip1.SetToolTip(lblRemaining, "Size of new deals is greater than size of existing deal.");
                        lblRemaining.BackColor = L2ScreenColours.L2ErrorBackground;
                    }
                    else
                    {
                        lblRemaining.BackColor = Color.Transparent;
                        // RemoveAll drops every tooltip this ToolTip holds, not only the one on
                        // lblRemaining.
                        toolTip1.RemoveAll();
                    }
                });
            }
        }

        #endregion

        #region Component Designer generated code

        private ToolTip toolTip1;
        private Label lblRemaining;
        private Label label1;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn colIndex;
        private GridColumn colInvIndex;
        private GridColumn colSize;
        private GridColumn colStop;
        private GridColumn colStopType;
        private GridColumn colLimit;
        private GridColumn colNewRow;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so the tooltip is disposed here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: inv_Index and NewRow are hidden, user sorting is off, and ShowingEditor
        /// is wired to GridViewShowingEditor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblRemaining = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStop = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStopType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewRow = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRemaining
            // 
            this.lblRemaining.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRemaining.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRemaining.Location = new System.Drawing.Point(85, 229);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(61, 18);
            this.lblRemaining.TabIndex = 3;
            this.lblRemaining.Text = "0";
            this.lblRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 231);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Split remaining:";
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gridControl.Location = new System.Drawing.Point(3, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(394, 222);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIndex,
            this.colInvIndex,
            this.colSize,
            this.colStop,
            this.colStopType,
            this.colLimit,
            this.colNewRow});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridViewShowingEditor);
            // 
            // colIndex
            // 
            this.colIndex.FieldName = "Index";
            this.colIndex.Name = "colIndex";
            this.colIndex.Width = 30;
            // 
            // colInvIndex
            // 
            this.colInvIndex.FieldName = "inv_Index";
            this.colInvIndex.Name = "colInvIndex";
            this.colInvIndex.Visible = false;
            // 
            // colSize
            // 
            this.colSize.FieldName = "Size";
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = true;
            this.colSize.Width = 50;
            // 
            // colStop
            // 
            this.colStop.FieldName = "Stop";
            this.colStop.Name = "colStop";
            this.colStop.OptionsColumn.AllowEdit = true;
            this.colStop.Width = 50;
            // 
            // colStopType
            // 
            this.colStopType.FieldName = "StopType";
            this.colStopType.Name = "colStopType";
            this.colStopType.OptionsColumn.AllowEdit = true;
            this.colStopType.ToolTip = "Stop type: NG or G";
            this.colStopType.Width = 60;
            // 
            // colLimit
            // 
            this.colLimit.FieldName = "Limit";
            this.colLimit.Name = "colLimit";
            this.colLimit.OptionsColumn.AllowEdit = true;
            this.colLimit.Width = 60;
            // 
            // colNewRow
            // 
            this.colNewRow.FieldName = "NewRow";
            this.colNewRow.Name = "colNewRow";
            this.colNewRow.Visible = false;
            // 
            // BetSplitGridControlDex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblRemaining);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridControl);
            this.Name = "BetSplitGridControlDex";
            this.Size = new System.Drawing.Size(400, 249);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
