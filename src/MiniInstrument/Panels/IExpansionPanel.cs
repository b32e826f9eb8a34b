/*
 * Adds a settable SectionControl expansion state to a sizeable panel.
 */
using System.Windows.Forms;
using SectionControl = L2.CommonControls.SectionControl;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface IExpansionPanel : ISizeablePanel
	{
		SectionControl.State ExpansionState { get; set; }
	}
}
