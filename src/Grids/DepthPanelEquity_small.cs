using Syncfusion.Windows.Forms.Grid.Grouping;
using L2.CommonControls.Properties;
using Syncfusion.Grouping;

namespace L2.CommonControls.Grids
{
  using L2.Business;

    public class DepthPanelEquity_small : DepthPanel<ActiveDepthDataSetEquity, SideGridEquity_small>
	{

      new public IDragDropAmend AmendControl
      {
         set
         {
            // Only the bid panel receives the amend control in this small layout.
            if (this.bidPanel != null) this.bidPanel.AmendControl = value; // the panels have pointers to the Amend object - so no need for us to do anything
         }
      }

  }
}
