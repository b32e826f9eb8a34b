/*
 * Callback type reporting a selected ladder value as a decimal.
 */
using System.Windows.Forms;

namespace L2.CommonControls.Ladder
{
	public delegate void LadderItemSelectedDelegate(decimal selectedValue);
}
