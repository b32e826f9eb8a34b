using System.Windows.Forms;
using Autofac;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Wrapper that allows reuse of existing widget between multiple apps
    /// </summary>
    public class DepthPanelFX : DepthPanel<ActiveDepthDataSetFX, SideGridDexFX>
    {
        /// <summary>
        /// Write-only; only the bid panel receives the control, and the value is dropped while that
        /// panel is null.
        /// </summary>
        public IDragDropAmend AmendControl
        {
            set
            {
                if (bidPanel != null) bidPanel.AmendControl = value;
            }
        }


        public override bool CanAggregate
        {
            get
            {
                return true;
            }
        }

        public override bool Aggregated
        {
            get
            {
                // when calling this getter, it is assumed that both sides of the
                // depth panel (bid/ask) are aggregated - so here we just ask bid
                return bidPanel.Aggregate;
            }
            set
            {
                // set the aggregated method on the shared dataset (which triggers
                // the aggregation to occur on the datasets)
                ActiveDepthDataSet.Aggregate = value;
                // set the aggregated property on both panels so they present
                // the right messages to the user
                bidPanel.Aggregate = value;
            }
        }

    }
}
