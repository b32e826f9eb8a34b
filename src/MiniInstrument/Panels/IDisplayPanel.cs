/*
 * Describes a panel by height, child controls and position, updated with an untyped object.
 */
using System.Collections;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface IDisplayPanel
	{
		int PanelHeight { get; }

		IList PanelControls { get; }

		PanelPositions Position { get; }

		void Update(object o);
	}
}
