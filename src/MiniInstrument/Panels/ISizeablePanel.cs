/*
 * A panel resizable by a delta, with a height-changed event.
 */
using System.Windows.Forms;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface ISizeablePanel
	{
		bool ResizePanel(int Delta);
		bool ResizeEnabled { get; }
		event MethodInvoker PanelHeightChangedEvent;
	}
}
