/*
 * Static Syncfusion grid cell model registered under NAME, with floating of cell content into
 * neighbouring cells turned off.
 */
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace L2.CommonControls
{
	public class ParentSymbolCellStub : GridStaticCellModel 
   {
      public const string NAME = "ParentSymbolCell";

      protected ParentSymbolCellStub(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }

      public ParentSymbolCellStub(GridModel grid) : base(grid)
      {
         AllowFloating = false;
      }
   }
}
