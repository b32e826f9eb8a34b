/*
 * Factory the grid uses to build an L2GridView and its view info when a view named "L2GridView" is
 * requested; this name must match the string L2GridControl passes to CreateView.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;

namespace L2.CommonControls.Grids
{
    public class L2GridInfoRegistrator : GridInfoRegistrator
    {
        public override BaseView CreateView(GridControl grid)
        {
            return new L2GridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            // The cast throws InvalidCastException if any view other than an L2GridView is passed
            // in.
            return new L2GridViewInfo((L2GridView)view);
        }

        public override string ViewName => "L2GridView";
    }
}
