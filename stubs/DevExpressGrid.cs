// Plain stand-in for the DevExpress grid (GridControl, GridView, GridColumn and their options and
// events), a third-party UI library that isn't served: the grid shows its DataSource in a
// DataGridView, with the view's columns, visibility and display texts; the other options are kept.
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

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.LookAndFeel
{
    public partial class UserLookAndFeel
    {
        public UserLookAndFeel()
        {
        }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public string SkinName { get; private set; }

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; } = true;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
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

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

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

    public class GridViewInfoOptions
    {
        public bool AllowColoring { get; set; }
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
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    /// <summary>The grid's view: its columns (one per field of the data source) and options.</summary>
    public class GridView : BaseView, ISupportInitialize
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).ToList(); }
        }

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Adds a column for each field of the data source that has none.</summary>
        internal void PopulateColumns(DataTable table)
        {
            foreach (DataColumn field in table.Columns)
            {
                if (Columns[field.ColumnName] == null)
                    Columns.Add(new GridColumn { FieldName = field.ColumnName, Name = "col" + field.ColumnName });
            }
        }

        internal string DisplayText(GridColumn column, object value, string text)
        {
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs { Column = column, Value = value, DisplayText = text };
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        internal AppearanceObject HeaderAppearance(GridColumn column)
        {
            var e = new ColumnHeaderCustomDrawEventArgs { Column = column };
            if (CustomDrawColumnHeader != null) CustomDrawColumnHeader(this, e);
            return e.Appearance;
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class ViewCollection : List<BaseView>
    {
    }

    /// <summary>The grid: shows its DataSource through its main view in a DataGridView.</summary>
    public class GridControl : UserControl, ISupportInitialize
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
            _grid.CellFormatting += GridCellFormatting;
            _grid.DataBindingComplete += (sender, e) => ApplyColumns();
        }

        public BaseView MainView { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                var view = MainView as GridView;
                var table = value as DataTable;
                if (view != null && table != null) view.PopulateColumns(table);
                _grid.DataSource = value;
                ApplyColumns();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Shows the view's columns as the view says: visibility and header colours.</summary>
        private void ApplyColumns()
        {
            var view = MainView as GridView;
            if (view == null) return;
            foreach (DataGridViewColumn shown in _grid.Columns)
            {
                GridColumn column = view.Columns[shown.DataPropertyName];
                if (column == null) continue;
                shown.Visible = column.Visible;
                AppearanceObject header = view.HeaderAppearance(column);
                if (header.ForeColor != Color.Empty) shown.HeaderCell.Style.ForeColor = header.ForeColor;
                if (header.BackColor != Color.Empty) shown.HeaderCell.Style.BackColor = header.BackColor;
            }
        }

        private void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var view = MainView as GridView;
            if (view == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = view.Columns[_grid.Columns[e.ColumnIndex].DataPropertyName];
            if (column == null) return;

            AppearanceObject row = e.RowIndex % 2 == 0 ? view.Appearance.EvenRow : view.Appearance.OddRow;
            if (row.BackColor != Color.Empty) e.CellStyle.BackColor = row.BackColor;
            if (row.ForeColor != Color.Empty) e.CellStyle.ForeColor = row.ForeColor;
            if (column.AppearanceCell.ForeColor != Color.Empty) e.CellStyle.ForeColor = column.AppearanceCell.ForeColor;

            string text = view.DisplayText(column, e.Value, Convert.ToString(e.Value));
            if (text != Convert.ToString(e.Value))
            {
                e.Value = text;
                e.FormattingApplied = true;
            }
        }
    }
}
