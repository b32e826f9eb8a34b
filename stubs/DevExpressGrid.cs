// Plain stand-in for the DevExpress grid (GridControl, GridView, GridColumn and their options and
// events), a third-party UI library that isn't served: the grid shows its DataSource in a
// DataGridView, with the view's columns, visibility, captions, display texts and custom-drawn
// colours, and edits the cells of the columns that allow it; it gives the selected rows and the
// cell under the mouse, and its mouse presses and context menu are the grid's; the other options
// are kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    public enum Trimming
    {
        Default,
        None,
        Character,
        EllipsisCharacter
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>How a column formats its values for display (the grid applies it).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool HighPriority { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            using (var brush = new SolidBrush(BackColor == Color.Empty ? Color.Black : BackColor))
                cache.Graphics.FillRectangle(brush, bounds);
        }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter
                | (TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left)
                | (TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
            TextRenderer.DrawText(cache.Graphics, text, Font, bounds, ForeColor == Color.Empty ? Color.White : ForeColor, flags);
        }
    }

    /// <summary>Mouse data of a view's mouse event.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta)
        {
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>The graphics a custom draw paints on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        public void DrawRectangle(Pen pen, Rectangle bounds)
        {
            Graphics.DrawRectangle(pen, bounds);
        }

        public void FillRectangle(Brush brush, Rectangle bounds)
        {
            Graphics.FillRectangle(brush, bounds);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds)
        {
            Graphics.DrawString(text, font, brush, bounds);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    public partial class UserLookAndFeel
    {
        public UserLookAndFeel()
        {
        }

        /// <summary>The look of the whole application.</summary>
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public string SkinName { get; private set; }

        public LookAndFeelStyle Style { get; set; }

        public void SetSkinStyle(string skinName)
        {
            // In this stub the name is only stored, and no control is restyled; DevExpress
            // switches the look to that skin and repaints the controls that use it.
            SkinName = skinName;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The stand-in edits a column's cells in place only when AllowEdit is set and ReadOnly is not.</summary>
    public class OptionsColumn
    {
        public bool FixedWidth { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        private bool _visible = true;

        /// <summary>A change shows at once in the grid of the column's view.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (View != null && View.GridControl != null) View.GridControl.ApplyColumns();
            }
        }
        /// <summary>The column's place among the shown columns (kept; the stand-in shows the data source's order).</summary>
        public int VisibleIndex { get; set; }
        /// <summary>The view the column belongs to.</summary>
        public BaseView View { get; internal set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public string ToolTip { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public string CustomizationCaption { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this[fieldName];
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    public enum ScrollVisibility
    {
        Auto,
        Always,
        Never
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>Something about to be painted, in the colours of Appearance.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public AppearanceObject Appearance { get; internal set; }
    }

    /// <summary>A cell about to be painted: a handler that paints it itself sets Handled.</summary>
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        /// <summary>The text shown in the cell; a handler may replace it.</summary>
        public string DisplayText { get; set; }
        /// <summary>The cell's value in the data source.</summary>
        public object CellValue { get; set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; internal set; }
        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class BaseView : Component
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus
    }

    /// <summary>A click on a cell of a data row; Clicks is 2 for a double-click.</summary>
    public class RowCellClickEventArgs : EventArgs
    {
        public MouseButtons Button { get; internal set; }
        public int Clicks { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class GridViewInfoOptions
    {
        public bool AllowColoring { get; set; }
        /// <summary>The header text to show in place of the column's (null: the column's).</summary>
        public string Caption { get; set; }
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public GridViewInfoOptions Info { get; } = new GridViewInfoOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool RowAutoHeight { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    /// <summary>The grid's view: its columns (one per field of the data source) and options.</summary>
    public partial class GridView : BaseView, ISupportInitialize
    {
        public GridView()
        {
        }

        public GridView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }

        /// <summary>The name the grid's registrators know the view by.</summary>
        protected virtual string ViewName
        {
            get { return "GridView"; }
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public int FixedLineWidth { get; set; }
        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FocusedRowHandle { get; set; }
        public GridColumn FocusedColumn { get; set; }
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        /// <summary>The editor of the cell being edited, or null.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get; internal set; }

        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;

        /// <summary>Writes the edited value to the data source.</summary>
        public void PostEditor()
        {
            if (GridControl != null) GridControl.CommitEdit();
        }

        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, e);
            return !e.Cancel;
        }

        internal void RaiseShownEditor()
        {
            if (ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }

        internal void RaiseHiddenEditor()
        {
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
        }

        /// <summary>The view is read-only: it never edits a cell.</summary>
        public bool IsEditing
        {
            // This stub always gives false, even while ActiveEditor is set during a cell edit,
            // unlike DevExpress, where IsEditing is true while a cell editor is open.
            get { return false; }
        }

        public int DataRowCount
        {
            get { return List == null ? 0 : List.Count; }
        }

        private System.Collections.IList List
        {
            get { return GridControl == null ? null : ListBindingHelper.GetList(GridControl.DataSource) as System.Collections.IList; }
        }

        public event EventHandler Layout;
        public event MouseEventHandler MouseWheel;
        public event EventHandler DoubleClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>The row's object of the data source, or null.</summary>
        public object GetRow(int rowHandle)
        {
            return List != null && rowHandle >= 0 && rowHandle < List.Count ? List[rowHandle] : null;
        }

        /// <summary>Writes the value to the field of the row in the data source, if the view has the column and the value differs.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            // Only rows of a DataView (DataRowView) are written in this stub, and a field the view
            // has no column for is skipped; DevExpress writes through its data controller to the
            // row objects of any bound list.
            var row = GetRow(rowHandle) as DataRowView;
            if (row == null || Columns[fieldName] == null || Equals(row[fieldName], value ?? DBNull.Value)) return;
            row[fieldName] = value ?? DBNull.Value;
        }

        /// <summary>The handles of the rows that have a selected cell, in order.</summary>
        public int[] GetSelectedRows()
        {
            return GridControl == null ? new int[0] : GridControl.SelectedRowHandles();
        }

        public ViewInfo.GridViewInfo GetViewInfo()
        {
            return new ViewInfo.GridViewInfo(this);
        }

        /// <summary>What lies at the point of the grid: the row and the column.</summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl == null ? new ViewInfo.GridHitInfo { RowHandle = -1 } : GridControl.HitInfo(point);
        }

        internal void RaiseLayout()
        {
            if (Layout != null) Layout(this, EventArgs.Empty);
        }

        internal void RaiseMouseWheel(MouseEventArgs e)
        {
            if (MouseWheel != null) MouseWheel(this, e);
        }

        internal void RaiseDoubleClick(MouseEventArgs e)
        {
            if (DoubleClick != null) DoubleClick(this, new DXMouseEventArgs(e.Button, 2, e.X, e.Y, e.Delta));
        }

        internal void RaiseRowCellClick(RowCellClickEventArgs e)
        {
            if (RowCellClick != null) RowCellClick(this, e);
        }

        internal bool RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            if (CustomDrawCell == null) return false;
            CustomDrawCell(this, e);
            return e.Handled;
        }

        public List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).ToList(); }
        }

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub and in GridControl below, unlike
        /// DevExpress, where changes made between them are held back until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Adds a column for each field (each browsable property of a list's items) of the data source that has none.</summary>
        internal void PopulateColumns(object dataSource)
        {
            foreach (PropertyDescriptor field in ListBindingHelper.GetListItemProperties(dataSource))
            {
                if (field.IsBrowsable && Columns[field.Name] == null)
                    Columns.Add(new GridColumn { FieldName = field.Name, Name = "col" + field.Name });
            }
            foreach (GridColumn column in Columns) column.View = this;
        }

        internal string DisplayText(GridColumn column, object value, string text)
        {
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs { Column = column, Value = value, DisplayText = text };
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        internal ColumnHeaderCustomDrawEventArgs HeaderAppearance(GridColumn column)
        {
            var e = new ColumnHeaderCustomDrawEventArgs { Column = column };
            if (CustomDrawColumnHeader != null) CustomDrawColumnHeader(this, e);
            return e;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies at a point of a grid.</summary>
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
    }

    /// <summary>A cell of a data row as the view shows it.</summary>
    public class GridCellInfo
    {
        public GridColumn Column { get; internal set; }
    }

    /// <summary>What the view shows where.</summary>
    public partial class GridViewInfo
    {
        /// <summary>The cell at the hit point, or null when the point is on no cell.</summary>
        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo)
        {
            return hitInfo.InRowCell && hitInfo.RowHandle >= 0 ? new GridCellInfo { Column = hitInfo.Column } : null;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class ViewCollection : List<BaseView>
    {
    }

    /// <summary>The grid: shows its DataSource through its main view in a DataGridView.</summary>
    public partial class GridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            RowHeadersVisible = false,
            BackgroundColor = Color.Black,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private object _dataSource;

        public GridControl()
        {
            Controls.Add(_grid);
            MainView = CreateDefaultView();
            _grid.SelectionChanged += (sender, e) => { if (MainView is GridView) ((GridView)MainView).RaiseSelectionChanged(); };
            _grid.CellFormatting += GridCellFormatting;
            _grid.CellPainting += GridCellPainting;
            _grid.CellMouseClick += (sender, e) => RowCellClicked(e, 1);
            _grid.CellMouseDoubleClick += (sender, e) => RowCellClicked(e, 2);
            _grid.MouseDoubleClick += (sender, e) => { if (MainView is GridView) ((GridView)MainView).RaiseDoubleClick(e); };
            _grid.MouseWheel += (sender, e) => { if (MainView is GridView) ((GridView)MainView).RaiseMouseWheel(e); };
            _grid.CellBeginEdit += GridCellBeginEdit;
            _grid.CellEndEdit += GridCellEndEdit;
            _grid.CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (_grid.IsCurrentCellDirty) EditValueChanged();
            };
            // A click on a check box changes its value at once (under Mono without marking the cell dirty).
            _grid.CellContentClick += (sender, e) =>
            {
                if (_grid.CurrentCell is DataGridViewCheckBoxCell) EditValueChanged();
            };
            _grid.CellToolTipTextNeeded += GridCellToolTipTextNeeded;
            // A press on the rows is the grid's, and so is its context menu.
            _grid.MouseDown += (sender, e) => OnMouseDown(e);
            _grid.SizeChanged += (sender, e) => ShareWidth();
            _grid.MouseMove += (sender, e) => OnMouseMove(e);
            _grid.MouseUp += (sender, e) => OnMouseUp(e);
            // Drags over the rows are the grid's.
            _grid.DragEnter += (sender, e) => OnDragEnter(e);
            _grid.DragOver += (sender, e) => OnDragOver(e);
            _grid.DragDrop += (sender, e) => OnDragDrop(e);
            _grid.DataBindingComplete += (sender, e) =>
            {
                ApplyColumns();
                if (MainView is GridView) ((GridView)MainView).RaiseLayout();
            };
        }

        private BaseView _mainView;

        /// <summary>The view that shows the data; a view without a grid becomes this grid's.</summary>
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null && value.GridControl == null) value.GridControl = this;
            }
        }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public ToolTipController ToolTipController { get; set; }

        public event EventHandler DataSourceChanged;

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                var view = MainView as GridView;
                // This stub adds a column for every field that has none, even when the view
                // already has columns; DevExpress creates columns automatically only for a view
                // that has none.
                if (view != null && value != null) view.PopulateColumns(value);
                _grid.DataSource = value;
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
                ApplyColumns();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = _grid.AllowDrop = value; }
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            _grid.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        internal int[] SelectedRowHandles()
        {
            return _grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Concat(_grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)).Distinct().OrderBy(i => i).ToArray();
        }

        /// <summary>Shows the view's columns as the view says: visibility and header colours.</summary>
        internal void ApplyColumns()
        {
            var view = MainView as GridView;
            if (view == null) return;
            _grid.ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
            _grid.ReadOnly = !view.Columns.Any(Editable);
            foreach (DataGridViewColumn shown in _grid.Columns)
            {
                GridColumn column = view.Columns[shown.DataPropertyName];
                if (column == null) continue;
                shown.Visible = column.Visible;
                shown.ReadOnly = !Editable(column);
                shown.FillWeight = Math.Max(column.Width, 1);
                shown.ToolTipText = column.ToolTip;
                ColumnHeaderCustomDrawEventArgs drawn = view.HeaderAppearance(column);
                if (drawn.Info.Caption != null) shown.HeaderText = drawn.Info.Caption;
                AppearanceObject header = drawn.Appearance;
                if (header.ForeColor != Color.Empty) shown.HeaderCell.Style.ForeColor = header.ForeColor;
                if (header.BackColor != Color.Empty) shown.HeaderCell.Style.BackColor = header.BackColor;
            }
            ShareWidth();
        }

        /// <summary>The shown columns share the grid's width by their widths (Mono's fill mode counts hidden columns too).</summary>
        private void ShareWidth()
        {
            List<DataGridViewColumn> shown = _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            float total = shown.Sum(c => c.FillWeight);
            int width = _grid.ClientSize.Width - 2;
            if (total <= 0 || width <= 0) return;
            foreach (DataGridViewColumn column in shown)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.Width = Math.Max(column.MinimumWidth, (int)(width * column.FillWeight / total));
            }
        }

        private bool Editable(GridColumn column)
        {
            var view = MainView as GridView;
            return view != null && view.OptionsBehavior.Editable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        private void EditValueChanged()
        {
            var view = MainView as GridView;
            if (view != null && view.ActiveEditor != null) view.ActiveEditor.RaiseEditValueChanged();
        }

        internal void CommitEdit()
        {
            _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>A cell edit starts only when the view's ShowingEditor handlers allow it; the view's editor is then active.</summary>
        private void GridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var view = MainView as GridView;
            if (view == null) return;
            view.FocusedRowHandle = e.RowIndex;
            view.FocusedColumn = view.Columns[_grid.Columns[e.ColumnIndex].DataPropertyName];
            if (!view.RaiseShowingEditor())
            {
                e.Cancel = true;
                return;
            }
            view.ActiveEditor = new DevExpress.XtraEditors.BaseEdit();
            view.RaiseShownEditor();
        }

        private void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var view = MainView as GridView;
            if (view == null || view.ActiveEditor == null) return;
            view.RaiseHiddenEditor();
            view.ActiveEditor = null;
        }

        /// <summary>A cell's tooltip is the one the ToolTipController's GetActiveObjectInfo handlers give.</summary>
        private void GridCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (ToolTipController == null || e.RowIndex < 0) return;
            ToolTipControlInfo info = ToolTipController.ActiveObjectInfo(this);
            if (info != null) e.ToolTipText = info.Text;
        }

        /// <summary>What lies at the point: the row and the column of the data.</summary>
        internal Views.Grid.ViewInfo.GridHitInfo HitInfo(Point point)
        {
            DataGridView.HitTestInfo hit = _grid.HitTest(point.X, point.Y);
            var view = MainView as GridView;
            GridColumn column = view == null || hit.ColumnIndex < 0 ? null : view.Columns[_grid.Columns[hit.ColumnIndex].DataPropertyName];
            return new Views.Grid.ViewInfo.GridHitInfo
            {
                RowHandle = hit.RowIndex,
                Column = column,
                InRow = hit.RowIndex >= 0,
                InRowCell = hit.Type == DataGridViewHitTestType.Cell
            };
        }

        private void RowCellClicked(DataGridViewCellMouseEventArgs e, int clicks)
        {
            var view = MainView as GridView;
            if (view == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            view.RaiseRowCellClick(new RowCellClickEventArgs
            {
                Button = e.Button,
                Clicks = clicks,
                RowHandle = e.RowIndex,
                Column = view.Columns[_grid.Columns[e.ColumnIndex].DataPropertyName]
            });
        }

        /// <summary>A cell the view's CustomDrawCell handlers paint themselves is not painted again.</summary>
        private void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var view = MainView as GridView;
            if (view == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = view.Columns[_grid.Columns[e.ColumnIndex].DataPropertyName];
            if (column == null) return;
            var args = new RowCellCustomDrawEventArgs
            {
                RowHandle = e.RowIndex,
                Column = column,
                Bounds = e.CellBounds,
                DisplayText = Convert.ToString(e.FormattedValue),
                CellValue = e.Value is DBNull ? null : e.Value,
                Appearance = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font },
                Cache = new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics)
            };
            e.Handled = view.RaiseCustomDrawCell(args);
            if (e.Handled) return;
            if (args.Appearance.BackColor != e.CellStyle.BackColor && args.Appearance.BackColor != Color.Empty) e.CellStyle.BackColor = args.Appearance.BackColor;
            if (args.Appearance.ForeColor != e.CellStyle.ForeColor && args.Appearance.ForeColor != Color.Empty) e.CellStyle.ForeColor = args.Appearance.ForeColor;
            // A text the handlers gave is painted in place of the formatted value.
            if (args.DisplayText != Convert.ToString(e.FormattedValue))
            {
                e.PaintBackground(e.CellBounds, false);
                TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
                e.Handled = true;
            }
        }

        private void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var view = MainView as GridView;
            if (view == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = view.Columns[_grid.Columns[e.ColumnIndex].DataPropertyName];
            if (column == null) return;

            if (view.Appearance.Row.BackColor != Color.Empty) e.CellStyle.BackColor = view.Appearance.Row.BackColor;
            if (view.Appearance.Row.ForeColor != Color.Empty) e.CellStyle.ForeColor = view.Appearance.Row.ForeColor;
            // The even and odd row colours are applied here whenever they are set, unlike
            // DevExpress, which uses them only when OptionsView.EnableAppearanceEvenRow or
            // EnableAppearanceOddRow is true.
            AppearanceObject row = e.RowIndex % 2 == 0 ? view.Appearance.EvenRow : view.Appearance.OddRow;
            if (row.BackColor != Color.Empty) e.CellStyle.BackColor = row.BackColor;
            if (row.ForeColor != Color.Empty) e.CellStyle.ForeColor = row.ForeColor;
            if (column.AppearanceCell.ForeColor != Color.Empty) e.CellStyle.ForeColor = column.AppearanceCell.ForeColor;

            // This stub applies DisplayFormat only when FormatType is Numeric and the value is
            // IFormattable; DateTime and Custom formats fall back to plain Convert.ToString,
            // whereas DevExpress applies them all.
            string formatted = column.DisplayFormat.FormatType == FormatType.Numeric && e.Value is IFormattable
                ? ((IFormattable)e.Value).ToString(column.DisplayFormat.FormatString, null) : Convert.ToString(e.Value);
            string text = view.DisplayText(column, e.Value, formatted);
            if (text != Convert.ToString(e.Value))
            {
                e.Value = text;
                e.FormattingApplied = true;
            }
        }
    }
}
