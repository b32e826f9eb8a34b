// Plain stand-in for the in-place editors of the DevExpress grid (BaseEdit, the check and text
// repository items and their styles), its menu options and column filter options, and for
// DevExpress' ToolTipController, a third-party UI library that isn't served: the grid stand-in
// edits a cell in its DataGridView, with the view's editor active meanwhile, and shows the tooltip
// the controller's handlers give for a cell.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>The editor of a grid cell being edited.</summary>
    public class BaseEdit
    {
        /// <summary>Raised each time the user changes the value in the editor.</summary>
        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard
    }

    /// <summary>How a check box shows a null value.</summary>
    public enum StyleIndeterminate
    {
        Unchecked,
        Checked,
        Inactive
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of the editors of a grid's cells; the stand-in keeps them.</summary>
    public class RepositoryItem : IDisposable
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void Dispose()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public bool AllowGrayed { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public DevExpress.XtraEditors.Controls.CheckStyles CheckStyle { get; set; }
        public DevExpress.XtraEditors.Controls.StyleIndeterminate NullStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public bool ReadOnly { get; set; }
        public ContextImageOptions ContextImageOptions { get; } = new ContextImageOptions();
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Which context menus the view offers; the stand-in's grid offers none.</summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableGroupRowMenu { get; set; } = true;
        public bool ShowFooterItem { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowConditionalFormattingItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }
}

namespace DevExpress.Utils
{
    /// <summary>What a tooltip shows: the object it belongs to and its text.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; private set; }
        public string Text { get; private set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        internal ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl)
        {
            SelectedControl = selectedControl;
        }

        public Control SelectedControl { get; private set; }

        /// <summary>Set by a handler to the tooltip to show; none when left null.</summary>
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its handlers which tooltip to show over a control.</summary>
    public class ToolTipController
    {
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>The tooltip the handlers give for the control, or null.</summary>
        internal ToolTipControlInfo ActiveObjectInfo(Control control)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control);
            if (GetActiveObjectInfo != null) GetActiveObjectInfo(this, e);
            return e.Info;
        }
    }
}
