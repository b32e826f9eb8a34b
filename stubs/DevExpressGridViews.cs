// Plain stand-in for more of the DevExpress grid, a third-party UI library that isn't served: view
// registrators (GridInfoRegistrator, InfoCollection) by which a grid makes its default view by
// name, the view info of rows and group footers (the stand-in grid shows no groups, so it lays out
// no footers), row selection (SelectionChanged, select/unselect a range, done on the grid's
// DataGridView), the repository items of cell editors (combo box with its item drawing, button
// edit, text edit image) and the data-update format rules. The other settings are kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    /// <summary>A change of the selected rows: Add/Remove of ControllerRow, or Refresh of all.</summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>What a view shows where.</summary>
    public class BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Makes a view and its view info for the view name.</summary>
    public class GridInfoRegistrator
    {
        public virtual BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public virtual BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new Views.Grid.ViewInfo.GridViewInfo((GridView)view);
        }

        public virtual string ViewName => "GridView";
    }

    /// <summary>The registrators of the views a grid can make.</summary>
    public class InfoCollection : List<GridInfoRegistrator>
    {
        public GridInfoRegistrator this[string viewName]
        {
            get { return this.LastOrDefault(r => r.ViewName == viewName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A row as the view lays it out.</summary>
    public class GridRow
    {
        public int RowHandle;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowFooterInfo
    {
        public int RowHandle;
        public int Level;
        public Rectangle Bounds;
        public Rectangle IndicatorRect;
    }

    public class GridRowFooterInfoCollection : List<GridRowFooterInfo>
    {
        public int RowFootersHeight { get; set; }
        public int RowFooterCount { get; set; }
        public Rectangle Bounds { get; set; }
    }

    /// <summary>The layout of a row: its bounds, level and the group footers below it.</summary>
    public class GridRowInfo
    {
        public int RowHandle;
        public int Level;
        public bool IsGroupRow;
        public Rectangle Bounds;
        public Rectangle TotalBounds;
        public Rectangle DataBounds;
        public Rectangle IndentRect;
        public Rectangle IndicatorRect;
        public Rectangle RowSeparatorBounds;
        public GridRowFooterInfoCollection RowFooters { get; } = new GridRowFooterInfoCollection();
        public void AddRowLineInfo(int x, int y, int width, int height, AppearanceObject appearance)
        {
        }
    }

    public class GridViewPaintAppearances
    {
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
    }

    /// <summary>The view info's layout of group footers; the stand-in grid shows no groups, so a row has none.</summary>
    public partial class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView view)
        {
            View = view;
        }

        public GridView View { get; private set; }
        public GridViewPaintAppearances PaintAppearance { get; } = new GridViewPaintAppearances();
        public int LevelIndent => 18;
        public int GroupFooterHeight => 20;
        public bool IsRightToLeft => View.GridControl != null && View.GridControl.RightToLeft == RightToLeft.Yes;

        /// <summary>The number of group footers below a row: none without groups.</summary>
        public virtual int GetRowFooterCount(int rowHandle, int rowVisibleIndex, bool isExpanded)
        {
            return 0;
        }

        protected virtual void CalcRowFooterInfo(GridRowInfo ri, GridRow row, GridRow nextRow)
        {
        }

        protected bool IsShowCurrentRowFooter(GridRowInfo ri)
        {
            return ri.IsGroupRow;
        }

        protected void CalcRowCellsFooterInfo(GridRowFooterInfo footer, GridRowInfo ri)
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum ButtonPredefines
    {
        Ellipsis,
        Glyph
    }

    public class EditorButton
    {
        public bool Enabled { get; set; } = true;
        public ButtonPredefines Kind { get; set; }
        public Image Image { get; set; }
    }

    public class ComboBoxItemCollection : List<object>
    {
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>An item of a combo box's list about to be painted: a handler that paints it sets Handled.</summary>
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(object item, Rectangle bounds, GraphicsCache cache, AppearanceObject appearance)
        {
            Item = item;
            Bounds = bounds;
            Cache = cache;
            Appearance = appearance;
        }

        public object Item { get; private set; }
        public Rectangle Bounds { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public enum FormatConditionDataUpdateTrigger
    {
        ValueChanged,
        ValueIncreased,
        ValueDecreased
    }

    /// <summary>Highlights a cell for HighlightTime ms when its value updates.</summary>
    public class FormatConditionRuleDataUpdate
    {
        public int HighlightTime { get; set; }
        public string PredefinedName { get; set; }
        public FormatConditionDataUpdateTrigger Trigger { get; set; }
        public DefaultBoolean AllowAnimation { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>A drop-down list editor; DrawItem handlers paint its items (PaintItem paints one as the list would).</summary>
    public class RepositoryItemComboBox : RepositoryItem
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public bool Sorted { get; set; }

        public event DevExpress.XtraEditors.ListBoxDrawItemEventHandler DrawItem;

        /// <summary>Paints the item on the graphics: the DrawItem handlers, else its text.</summary>
        public void PaintItem(Graphics graphics, object item, Rectangle bounds)
        {
            var e = new DevExpress.XtraEditors.ListBoxDrawItemEventArgs(item, bounds, new GraphicsCache(graphics), new AppearanceObject { BackColor = Appearance.BackColor, ForeColor = Appearance.ForeColor });
            if (DrawItem != null) DrawItem(this, e);
            if (e.Handled) return;
            e.Appearance.DrawBackground(e.Cache, bounds);
            e.Appearance.DrawString(e.Cache, Convert.ToString(item), bounds);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public TextEditStyles TextEditStyle { get; set; }
        public List<EditorButton> Buttons { get; } = new List<EditorButton> { new EditorButton() };
    }

    public class ContextImageOptions
    {
        public Image Image { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>A rule of the view's conditional formatting for a column.</summary>
    public class GridFormatRule
    {
        public Columns.GridColumn Column { get; set; }
        public string Name { get; set; }
        public DevExpress.XtraEditors.FormatConditionRuleDataUpdate Rule { get; set; }
    }

    public class GridFormatRuleCollection : List<GridFormatRule>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Row selection, mouse events, groups (none in the stand-in grid) and format rules of the view.</summary>
    public partial class GridView
    {
        private int _selectionLock;
        private bool _selectionChanged;

        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;

        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        /// <summary>The stand-in grid does not group, so no row is a group row.</summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        /// <summary>Without groups a row has no parent: the invalid handle.</summary>
        public int GetParentRowHandle(int rowHandle)
        {
            return int.MinValue;
        }

        public int GetRowLevel(int rowHandle)
        {
            return 0;
        }

        /// <summary>Holds SelectionChanged until EndSelection, which raises one Refresh if the selection changed.</summary>
        public void BeginSelection()
        {
            _selectionLock++;
        }

        public void EndSelection()
        {
            if (_selectionLock > 0 && --_selectionLock == 0 && _selectionChanged) RaiseSelectionChanged();
        }

        public void ClearSelection()
        {
            if (GridControl != null) GridControl.SelectRows(0, DataRowCount - 1, false);
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            if (GridControl != null) GridControl.SelectRows(Math.Min(startRowHandle, endRowHandle), Math.Max(startRowHandle, endRowHandle), true);
        }

        public void UnselectRow(int rowHandle)
        {
            if (GridControl != null) GridControl.SelectRows(rowHandle, rowHandle, false);
        }

        internal void RaiseSelectionChanged()
        {
            _selectionChanged = _selectionLock > 0;
            if (_selectionLock == 0 && SelectionChanged != null) SelectionChanged(this, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, int.MinValue));
        }

        internal void RaiseMouse(MouseEventHandler handler, MouseEventArgs e)
        {
            if (handler != null) handler(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e) => RaiseMouse(MouseDown, e);
        internal void RaiseMouseMove(MouseEventArgs e) => RaiseMouse(MouseMove, e);
        internal void RaiseMouseUp(MouseEventArgs e) => RaiseMouse(MouseUp, e);
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>The grid's default view made by name through the registrators, its mouse events passed to the view, and row selection.</summary>
    public partial class GridControl
    {
        private Registrator.InfoCollection _availableViews;

        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        /// <summary>The view the registrator of that name makes, or null.</summary>
        public BaseView CreateView(string viewName)
        {
            if (_availableViews == null)
            {
                _availableViews = new Registrator.InfoCollection();
                RegisterAvailableViewsCore(_availableViews);
            }
            Registrator.GridInfoRegistrator registrator = _availableViews[viewName];
            return registrator == null ? null : registrator.CreateView(this);
        }

        protected virtual void RegisterAvailableViewsCore(Registrator.InfoCollection collection)
        {
            collection.Add(new Registrator.GridInfoRegistrator());
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (MainView is GridView) ((GridView)MainView).RaiseMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (MainView is GridView) ((GridView)MainView).RaiseMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (MainView is GridView) ((GridView)MainView).RaiseMouseUp(e);
        }

        /// <summary>Selects or unselects the rows from first to last of the DataGridView.</summary>
        internal void SelectRows(int first, int last, bool selected)
        {
            for (int i = Math.Max(first, 0); i <= last && i < _grid.Rows.Count; i++)
            {
                foreach (DataGridViewCell cell in _grid.Rows[i].Cells) cell.Selected = selected;
            }
        }
    }
}
