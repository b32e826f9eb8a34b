using System.Windows.Forms;

using Autofac;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Wrapper that allows reuse of existing widget between multiple apps
    /// </summary>
    public class DepthPanelEquitySmall : DepthPanel<ActiveDepthDataSetEquity, SideGridDexEquitySmall>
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
    }
}
