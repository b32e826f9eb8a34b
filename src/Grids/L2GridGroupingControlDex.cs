using DevExpress.XtraGrid;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// The DevExpress grid of each half of L2DualGridGroupingControlDex; its owner gives it the
    /// view and styles the view through L2GridGroupingCommonStyles.
    /// </summary>
    public class L2GridGroupingControlDex : GridControl
    {
    }
}
