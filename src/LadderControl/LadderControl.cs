/*
 * Callback type reporting a selected ladder item as a string.
 */
using System.Windows.Forms;

namespace L2.CommonControls.LadderControl
{
	public delegate void LadderItemSelectedDelegate(string theItem);
}
