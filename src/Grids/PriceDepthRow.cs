/*
 * Shared constants: the value -5 as both an int and a string, plus the marker string "x".
 */
namespace L2.CommonControls.Grids {
	public class PriceDepthRow {
		public const int EmptyRowNumVal = -5;
		public const string EmptyRowStrVal = "-5";
		public const string Marker = "x";
	}
}
