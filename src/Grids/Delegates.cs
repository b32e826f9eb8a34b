/*
 * Delegate types for grid events. One receives the grid with Syncfusion cell-style event
 * arguments, and the other receives a sender with group-footer event arguments.
 */
using L2.GeneralFunctionLibrary.EnumTypes;
using System.Windows.Forms;

namespace L2.CommonControls.Grids
{
	public delegate void GridTableCellStyleHandler(L2GridGroupingControlDex grid, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e);

	#region ShowGroupFooterEventHandler stuff
	public delegate void ShowGroupFooterEventHandler(object sender, ShowGroupFooterEventArgs e);
	#endregion
}
