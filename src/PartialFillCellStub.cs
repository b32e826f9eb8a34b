/*
 * Static Syncfusion grid cell model identified by NAME; the grid constructor turns floating off,
 * and the protected constructor supports deserialization.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace L2.CommonControls
{
	public class PartialFillCellStub : GridStaticCellModel 
   {
      public const string NAME = "PartialFillCell";

      protected PartialFillCellStub(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }

      public PartialFillCellStub(GridModel grid) : base(grid)
      {
         AllowFloating = false;
      }
   }
}
