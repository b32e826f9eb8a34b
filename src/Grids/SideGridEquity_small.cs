/*
 * A narrower equity side grid whose only change is how SizeCols shares the table width among the
 * four volume and price columns.
 */
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Grids
{
  public class SideGridEquity_small : SideGridEquity
  {


    protected override void SizeCols()
    {
      int buttonWidth = this.TableDescriptor.Columns[Common.BID_AMEND_COL_NAME].Width / 2;
      // Width left after a 10-pixel margin and the amend and delete columns is divided by 3.8;
      // e.g. 390 left gives 102.6, so bid volume 107, each price 92 and ask volume 97.
      double width = this.TableControl.Width - 10 - (this.TableDescriptor.Columns[Common.BID_AMEND_COL_NAME].Width + this.TableDescriptor.Columns[Common.DELETE_COL_NAME].Width + this.TableDescriptor.Columns[Common.ASK_AMEND_COL_NAME].Width);
      width = width / 3.8;
      this.TableDescriptor.Columns[Common.BID_VOL_COL_NAME].Width = (int)width + 5;
      this.TableDescriptor.Columns[Common.BID_PRICE_COL_NAME].Width = (int)(width * .9);
      this.TableDescriptor.Columns[Common.ASK_PRICE_COL_NAME].Width = (int)(width * .9);
      this.TableDescriptor.Columns[Common.ASK_VOL_COL_NAME].Width = (int)width - 5 ;
    }


    public SideGridEquity_small()
    {
      
    }
  }

}
