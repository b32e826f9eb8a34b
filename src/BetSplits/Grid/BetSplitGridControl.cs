/*
 * A WinForms user control that edits how a position is split into up to 300 parts, each with a
 * size, stop, stop type and limit. Grid edits are normalised in the value-changing handler, given
 * new-row defaults in the value-changed handler, and then passed to the controller through
 * SplitChanged. Grid setup only happens in OnHandleCreated. A position or remaining size supplied
 * before the handle exists is cached and replayed there. The stop type column is an unbound grid
 * field whose value is read from and written to the data table row found by inv_Index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace L2.CommonControls.BetSplits.Grid
{
    public class BetSplitGridControl : UserControl, IBetSplitGridControl, IBetSplitGridControlTestAccess
    {
        public delegate void SplitValidityChangedDel(bool isValid);
        public event SplitValidityChangedDel SplitValidityChanged;
        /// <summary>
        /// The loop in AddInitialData stops before this value, so 301 produces 300 rows, numbered 1
        /// to 300.
        /// </summary>
        private const int NumOfInitialRows = 301;
        private readonly BetSplitDataSet _betSplitDataSet = new BetSplitDataSet();
        private readonly BetSplitGridController _controller = new BetSplitGridController();
        /// <summary>
        /// Sorted by inv_Index ascending and bound as the grid's data source, so every grid record
        /// wraps a DataRowView over a BetSplitDataTableRow.
        /// </summary>
        private DataView _betSplitDataView;
        /// <summary>
        /// Holds a position set before the handle existed; DoCachedThings passes it to
        /// ProcessPosition once the grid is built.
        /// </summary>
        private PositionDefinition _cachePosition;
        /// <summary>
        /// Stays null until IsGuaranteedStop first finds a non-null controller position; after that
        /// the computed answer is reused.
        /// </summary>
        private bool? _isGuaranteedStop;
        private PositionDefinition _position;
        /// <summary>
        /// Holds a remaining size reported before the handle existed; DoCachedThings replays it
        /// only when it is greater than zero.
        /// </summary>
        private double _whatsLeftCached;

        public BetSplitGridControl()
        {
            InitializeComponent();
            // Gives the controller a reference back to this control.
            _controller.Control = this;
        }

        public PositionDefinition Position
        {
            set
            {
                // Before the handle exists the grid is not initialised, so the value is only
                // stored and applied later from OnHandleCreated.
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
            _position = pos;
            _controller.Position = pos;
        }

        private bool IsGuaranteedStop
        {
            get
            {
                // With no controller position it returns false without caching, so a later call
                // can still compute the real answer.
                if (!_isGuaranteedStop.HasValue)
                {
                    PositionDefinition position = _controller.Position;
                    if (position != null)
                    {
                        _isGuaranteedStop = position.StopType == "G";
                    }
                    else
                    {
                        return false;
                    }
                }

                return _isGuaranteedStop.Value;
            }
        }

        /// <summary>
        /// The order matters. Events and base styles come first, then the data view and the unbound
        /// stop type field. Column descriptors are configured only after the data source is bound.
        /// Cached values are replayed next, and the 300 blank rows are added last.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            InitializeGrids();

            InitializeData();

            InitializeGridColumns();

            DoCachedThings();

            AddInitialData();
        }

        private string FormatIndexForDisplay(int index)
        {
            // For example, index 7 gives "7.".
            return string.Format("{0}.", index.ToString());
        }

        private void AddInitialData()
        {
            for (int i = 1; i < NumOfInitialRows; i++)
            {
                _betSplitDataSet.BetSplitDataTable.AddBetSplitDataTableRow(FormatIndexForDisplay(i), i,
                                                                           string.Empty,
                                                                           string.Empty, string.Empty, string.Empty,
                                                                           true);
            }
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

        private void InitializeGrids()
        {
            _grid.RecordValueChanging += GridRecordValueChanging;
            _grid.RecordValueChanged += GridRecordValueChanged;
            _grid.QueryCellStyleInfo += GridQueryCellStyleInfo;
            _grid.SaveValue += GridOnSaveValue;
            _grid.QueryValue += GridOnQueryValue;

            _grid.BeginInit();
            BetSplitGridGridGroupingStyles.SetBaseGridStyles(_grid);
            _grid.EndInit();
        }

        /// <summary>
        /// Supplies the unbound stop type field. It reads the record's inv_Index and returns
        /// StopType from the matching data table row.
        /// </summary>
        private void GridOnQueryValue(object sender, FieldValueEventArgs e)
        {
            if (e.Field.Name == _betSplitDataSet.BetSplitDataTable.StopTypeColumn.ColumnName)
            {
                int index = (int) e.Record.GetValue(_betSplitDataSet.BetSplitDataTable.inv_IndexColumn.ColumnName);
                string stopType = _betSplitDataSet.BetSplitDataTable.FindByinv_Index(index).StopType;
                e.Value = stopType;
            }
        }

        /// <summary>
        /// The reverse of GridOnQueryValue: a value edited in the unbound stop type field is stored
        /// on the data table row with the same inv_Index.
        /// </summary>
        private void GridOnSaveValue(object sender, FieldValueEventArgs e)
        {
            if (e.Field.Name == _betSplitDataSet.BetSplitDataTable.StopTypeColumn.ColumnName)
            {
                int index = (int) e.Record.GetValue(_betSplitDataSet.BetSplitDataTable.inv_IndexColumn.ColumnName);
                _betSplitDataSet.BetSplitDataTable.FindByinv_Index(index).StopType = (string) e.Value;
            }
        }

        private void GridRecordValueChanging(object sender, RecordValueChangingEventArgs e)
        {
            BetSplitDataSet.BetSplitDataTableRow editingBetSplitDataRow = GetBetSplitDataRow(e.Record);
            BetSplitDataSet.BetSplitDataTableDataTable table = (BetSplitDataSet.BetSplitDataTableDataTable) editingBetSplitDataRow.Table;

            // Failed parses return 0, so `<= 0` rejects both unparseable text and non-positive
            // prices. The NaN check catches text that parses to NaN.
            if (e.Column == table.StopColumn.ColumnName)
            {
                double newValue = ParsePriceColumn((string) e.NewValue);
                if (Double.IsNaN(newValue) || newValue <= 0)
                {
                    // Remove value in grid if parsing fails.
                    e.NewValue = string.Empty;
                    // Clearing the stop also clears its stop type, so a row never keeps a type
                    // without a stop.
                    e.Record.SetValue(table.StopTypeColumn.ColumnName, string.Empty);
                }
                else
                {
                    // Format grid value to remove any unwanted characters.
                    e.NewValue = newValue.ToString(CultureInfo.InvariantCulture); 

                    string valueInGrid = (string) e.Record.GetValue(table.StopTypeColumn.ColumnName);
                    // The position's stop type overrides whatever the row already shows; only when
                    // the position has none is the grid's value kept.
                    string newGridStopTypeValue = string.IsNullOrEmpty(_position.StopType) ? valueInGrid : _position.StopType;
                    e.Record.SetValue(table.StopTypeColumn.ColumnName, newGridStopTypeValue);
                }
            }
            else if (e.Column == table.LimitColumn.ColumnName)
            {
                double newValue = ParsePriceColumn((string) e.NewValue);
                if (Double.IsNaN(newValue) || newValue <= 0)
                {
                    // Remove value in grid if parsing fails.
                    e.NewValue = string.Empty;
                }
                else
                {
                    // Format grid value to remove any unwanted characters.
                    e.NewValue = newValue.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The cast depends on the grid being bound to _betSplitDataView; any other data source
        /// would make GetData return a different type.
        /// </summary>
        private static BetSplitDataSet.BetSplitDataTableRow GetBetSplitDataRow(Record record)
        {
            DataRowView row = (DataRowView)record.GetData();
            var editingBetSplitDataRow = (BetSplitDataSet.BetSplitDataTableRow)row.Row;
            return editingBetSplitDataRow;
        }

        private void GridRecordValueChanged(object sender, RecordValueChangedEventArgs e)
        {
            BetSplitDataSet.BetSplitDataTableRow editingBetSplitDataRow = GetBetSplitDataRow(e.Record);
            BetSplitDataSet.BetSplitDataTableDataTable table = (BetSplitDataSet.BetSplitDataTableDataTable) editingBetSplitDataRow.Table;

            double splittingPrice;
            // NewRowStopPrice is parsed with the current culture. A default stop is written only
            // on a row's first edit and only when it is positive. It is skipped when the user is
            // editing the stop column itself, so their value is not overwritten.
            var stopPrice = double.TryParse(_controller.NewRowStopPrice, out splittingPrice);
            if (stopPrice &&
                editingBetSplitDataRow.NewRow &&
                splittingPrice > 0 &&
                e.Column != table.StopColumn.ColumnName)
            {
                e.Record.SetValue(table.StopColumn.ColumnName,
                                  splittingPrice.ToString(CultureInfo.InvariantCulture));
            }
            if (editingBetSplitDataRow.NewRow &&
                e.Column != table.StopTypeColumn.ColumnName)
            {
                // On a row's first edit the stop type is seeded from the position, unless the edit
                // was to the stop type column.
                e.Record.SetValue(table.StopTypeColumn.ColumnName,
                                  _position.StopType);
            }

            double limitPrice;
            var limitP = double.TryParse(_controller.NewRowLimitPrice, out limitPrice);
            if (limitP &&
                editingBetSplitDataRow.NewRow &&
                limitPrice > 0 &&
                e.Column != table.LimitColumn.ColumnName)
            {
                e.Record.SetValue(table.LimitColumn.ColumnName,
                                  limitPrice.ToString(CultureInfo.InvariantCulture));
            }

            if (editingBetSplitDataRow.NewRow) //Set new row column to false if it is a new row
            {
                // Clearing the flag means the defaults above are applied once per row, on its
                // first edit only.
                e.Record.SetValue(table.NewRowColumn.ColumnName, false);
            }

            string size = (string) e.Record.GetValue(table.SizeColumn.ColumnName);
            string stop = (string) e.Record.GetValue(table.StopColumn.ColumnName);
            string stopType = (string) e.Record.GetValue(table.StopTypeColumn.ColumnName);
            // An empty row stop type falls back to the position's, so the controller always
            // receives a stop type when the position has one.
            if (string.IsNullOrEmpty(stopType)) 
                stopType = _position.StopType;
            string limit = (string) e.Record.GetValue(table.LimitColumn.ColumnName);
            _controller.SplitChanged(editingBetSplitDataRow.inv_Index, size, stop,stopType, limit);
        }

        /// <summary>
        /// Double.TryParse leaves 0 on failure, so callers read 0 as "no valid price".
        /// </summary>
        private double ParsePriceColumn(string column)
        {
            double outValue;
            Double.TryParse(column, out outValue);
            return outValue;
        }
       
        private void InitializeGridColumns()
        {
            BetSplitDataSet.BetSplitDataTableDataTable table = _betSplitDataSet.BetSplitDataTable;

            _grid.NestedTableGroupOptions.ShowGroupFooter = true;
            _grid.TopLevelGroupOptions.ShowCaption = false;
            _grid.TableOptions.RecordRowHeight = 16;
            _grid.TableOptions.CaptionRowHeight = 16;
            _grid.TableOptions.ColumnHeaderRowHeight = 18;

            GridColumnDescriptorCollection templateColumns = _grid.TableDescriptor.Columns;
            templateColumns[table.IndexColumn.ColumnName].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            templateColumns[table.SizeColumn.ColumnName].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            templateColumns[table.StopColumn.ColumnName].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            templateColumns[table.LimitColumn.ColumnName].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
            // The stop type combo box uses a three-entry table whose first entry is empty, so a
            // row can be left without a stop type. Exclusive drop-down style limits input to those
            // entries.
            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;

            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.VerticalAlignment = GridVerticalAlignment.Middle;
            templateColumns[table.StopTypeColumn.ColumnName].HeaderText = "Stop Type";
            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.CellType = "ComboBox";

            var dropDownDataTable = new StopTypeDataSet.StopTypeDataTable();
            dropDownDataTable.AddStopTypeRow("", "");
            dropDownDataTable.AddStopTypeRow("NG", "N");
            dropDownDataTable.AddStopTypeRow("G", "G");

            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.DataSource = dropDownDataTable;
            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.DisplayMember = "Display";
            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.ValueMember = "Value";
            templateColumns[table.StopTypeColumn.ColumnName].Appearance.AnyRecordFieldCell.DropDownStyle = GridDropDownStyle.Exclusive;

            // These are base widths before scaling. A column set more than once ends with its last
            // width, so StopType ends at 60.
            SetGridColumnWidths(_grid, table.IndexColumn.ColumnName, 30);
            SetGridColumnWidths(_grid, table.SizeColumn.ColumnName, 50);
            SetGridColumnWidths(_grid, table.StopColumn.ColumnName, 50);
            SetGridColumnWidths(_grid, table.StopTypeColumn.ColumnName, 30);
            SetGridColumnWidths(_grid, table.LimitColumn.ColumnName, 60);
            SetGridColumnWidths(_grid, table.StopTypeColumn.ColumnName, 60);
        }

        private void SetGridColumnWidths(L2GridGroupingControl grid, string columnName, int width)
        {
            // Scaling is relative to a 1280-pixel-wide primary screen and only enlarges columns.
            // For example, at 1920 the factor is 1.5 and 50 becomes 75; at 1366 it is about 1.067
            // and 50 floors to 53. Screens 1280 wide or narrower keep the base width.
            double scaleFactor = Screen.PrimaryScreen.Bounds.Width / 1280.0;
            foreach (GridColumnDescriptor c in grid.TableDescriptor.Columns)
            {
                if (c.Name == columnName)
                {
                    if (scaleFactor > 1.0)
                    {
                        // math floor because we should NOT EVER scale it bigger than it needs to be
                        c.Width = (int) Math.Floor(width*scaleFactor);
                    }
                    else
                    {
                        c.Width = width;
                    }
                }
            }
        }

        private void InitializeData()
        {
            // UpdateBlock suspends grid updates and layout while the data source and fields are
            // replaced, then resumes them when the block ends.
            using (new UpdateBlock(this))
            {
                if (_grid == null) _grid = new L2GridGroupingControl();

                BetSplitDataSet.BetSplitDataTableDataTable table = _betSplitDataSet.BetSplitDataTable;

                // initialise data view sorted ascending
                _betSplitDataView = new DataView(table);
                _betSplitDataView.Sort = string.Format("{0} ASC", table.inv_IndexColumn.ColumnName);
                _grid.DataSource = _betSplitDataView;

                // The unbound field shares the stop type column's name, so GridOnQueryValue and
                // GridOnSaveValue recognise it by e.Field.Name. Setting ReadOnly false lets the
                // grid send edits to GridOnSaveValue.
                var unboundField = new FieldDescriptor(table.StopTypeColumn.ColumnName); //added field
                unboundField.ReadOnly = false;
                _grid.TableDescriptor.UnboundFields.Add(unboundField);

                InitializeGridColumnOrderAndVisibility();
            }
        }

        private void InitializeGridColumnOrderAndVisibility()
        {
            BetSplitDataSet.BetSplitDataTableDataTable table = _betSplitDataSet.BetSplitDataTable;

            table.IndexColumn.Caption = string.Empty;
            table.SizeColumn.Caption = "Size";
            table.StopColumn.Caption = "Stop";
            table.StopTypeColumn.Caption = "Type";
            table.LimitColumn.Caption = "Limit";

            GridVisibleColumnDescriptorCollection visibleColumns = _grid.TableDescriptor.VisibleColumns;
            // Clearing first means only these five columns show, in this order; any other table
            // columns stay hidden.
            visibleColumns.Clear();
            visibleColumns.Add(table.IndexColumn.ColumnName);
            visibleColumns.Add(table.SizeColumn.ColumnName);
            visibleColumns.Add(table.StopColumn.ColumnName);
            visibleColumns.Add(table.StopTypeColumn.ColumnName);
            visibleColumns.Add(table.LimitColumn.ColumnName);
        }

        private void GridQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            bool t1 = e.TableCellIdentity.TableCellType != GridTableCellType.RecordFieldCell;
            bool t2 = e.TableCellIdentity.TableCellType != GridTableCellType.AlternateRecordFieldCell;

            // Only record cells, normal or alternate, that have a column are styled; headers,
            // captions and footers pass through unchanged.
            if (t1 && t2 || e.TableCellIdentity.Column == null) return;

            string stopTypeFieldName = _betSplitDataSet.BetSplitDataTable.StopTypeColumn.ColumnName;
            if (e.TableCellIdentity.Column.Name != stopTypeFieldName) return;
            // When the position's stop type is "G", every row's stop type cell is greyed out and
            // cannot be edited.
            if (!IsGuaranteedStop) return;

            e.Style.ReadOnly = true;
            e.Style.BackColor = Color.LightGray;
            e.Style.Enabled = false;
        }

        #region Remaining size on label and validity warning

        public void SplitRemainingChanged(double whatsLeft)
        {
            // BeginInvoke lets this be called from any thread, because the label is updated on the
            // UI thread. Before the handle exists the value is kept in _whatsLeftCached instead.
            if (IsHandleCreated) this.BeginInvoke((MethodInvoker) delegate
                                                                      {
                                                                          lblRemaining.Text = whatsLeft.ToString();
                                                                      });

            else _whatsLeftCached = whatsLeft;
        }

        public void UpdateValidity(bool isValid)
        {
            // The event is raised at once on the calling thread, before any UI change. Subscribers
            // that touch controls must marshal themselves.
            if (SplitValidityChanged != null)
            {
                SplitValidityChanged(isValid);
            }
            // Without a handle the label is not updated and nothing is cached, unlike
            // SplitRemainingChanged.
            if (IsHandleCreated) this.BeginInvoke((MethodInvoker) delegate
                                                                      {
                                                                          // The warning only appears when the split is invalid
                                                                          // and the remaining size is below zero. Any other
                                                                          // result resets the label's colour and removes all
                                                                          // tooltips.
                                                                          if (!isValid && _controller.GetSizeRemaining < 0)
                                                                          {
                                                                              toolTip1.SetToolTip(lblRemaining,
                                                                                                  "Size of new deals is greater than size of existing deal.");
                                                                              lblRemaining.BackColor =
                                                                                  L2ScreenColours.
                                                                                      L2ErrorBackground;
                                                                          }
                                                                          else
                                                                          {
                                                                              lblRemaining.BackColor =
                                                                                  Color.Transparent;
                                                                              toolTip1.RemoveAll();
                                                                          }
                                                                      });
        }

        #endregion

        #region Component Designer generated code

        private ToolTip toolTip1;
        private Label lblRemaining;
        private Label label1;
        private L2GridGroupingControl _grid;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblRemaining = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._grid = new L2GridGroupingControl();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRemaining
            // 
            this.lblRemaining.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblRemaining.BorderStyle = BorderStyle.Fixed3D;
            this.lblRemaining.Location = new System.Drawing.Point(79, 186);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(61, 18);
            this.lblRemaining.TabIndex = 3;
            this.lblRemaining.Text = "0";
            this.lblRemaining.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Split remaining:";
            // 
            // _grid
            // 
            this._grid.AllowRowResize = true;
            this._grid.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)));
            this._grid.BackColor = System.Drawing.SystemColors.Window;
            this._grid.Location = new System.Drawing.Point(3, 0);
            this._grid.Name = "_grid";
            this._grid.Size = new System.Drawing.Size(394, 175);
            this._grid.TabIndex = 0;
            this._grid.TableDescriptor.ForceEmptyColumns = true;
            this._grid.TableDescriptor.ForceEmptyRelations = true;
            this._grid.TableDescriptor.ForceEmptyVisibleColumns = true;
            this._grid.TableOptions.AllowSortColumns = false;
            this._grid.Text = "l2GridGroupingControl1";
            this._grid.VersionInfo = "9.7.28.2207";
            // 
            // BetSplitGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblRemaining);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._grid);
            this.Name = "BetSplitGridControl";
            this.Size = new System.Drawing.Size(400, 206);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Test access

        /// <summary>
        /// Explicit implementation, so the backing data set is reachable only through
        /// IBetSplitGridControlTestAccess and not as a public member of the control.
        /// </summary>
        BetSplitDataSet IBetSplitGridControlTestAccess.DataSource
        {
            get { return _betSplitDataSet; }
        }

        #endregion

        #region UpdateBlock

        /// <summary>
        /// Uses the <see langword="using"/>-block pattern to suspend layout and begin update on the grid.
        /// Used within a <see langword="using"/>-block.
        /// </summary>
        private class UpdateBlock : IDisposable
        {
            /// <summary>
            /// The control whose _grid is suspended; the grid must already exist when the block is
            /// constructed.
            /// </summary>
            private readonly BetSplitGridControl _x;

            public UpdateBlock(BetSplitGridControl x1)
            {
                _x = x1;
                _x._grid.BeginUpdate();
                _x._grid.SuspendLayout();
            }

            public void Dispose()
            {
                // Undoes the constructor's BeginUpdate and SuspendLayout, ending the update and
                // then resuming layout with an immediate layout pass.
                _x._grid.EndUpdate(false);
                _x._grid.ResumeLayout(true);
            }
        }

        #endregion
    }
}
