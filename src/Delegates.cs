/*
 * Declares shared delegate types for UI callbacks. Most take no arguments and return nothing, so a
 * handler learns only that the event happened.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using L2.CommonControls.Algos.AlgoSectionControl;

namespace L2.CommonControls
{
    public delegate void ButtonClickedDelegate();

    public delegate void FloatingSelectionPanelSelectedDelegate(string itemSelected);

    public delegate void GridTableCellStyleHandler(L2GridGroupingControlEx grid, GridTableCellStyleInfoEventArgs e);

    /// <summary>
    /// Unlike the other delegates, this one returns a DialogResult, so the caller can act on the
    /// user's choice.
    /// </summary>
    public delegate DialogResult MessageBoxPopup();

    public delegate void MouseEnterBuyDelegate();

    public delegate void MouseEnterSellDelegate();

    public delegate void MouseLeaveBuyDelegate();

    public delegate void MouseLeaveSellDelegate();

    public delegate void SectionClickedDelegate(object sender, SectionClickedEventArgs e);

    public delegate void TransactionDelegate();

    public delegate void TriangleClickedDelegate();
}
