/*
 * Exposes mouse events for beginning and continuing to move a panel.
 */
using System;
using System.Windows.Forms;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface IPanelMoveEvents
	{
		event EventHandler<MouseEventArgs> BeginMove;
		event EventHandler<MouseEventArgs> UpdateMove;
	}
}
