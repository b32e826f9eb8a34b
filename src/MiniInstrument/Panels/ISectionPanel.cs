/*
 * A sizeable, expandable panel that also exposes its section header control.
 */
namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface ISectionPanel : IExpansionPanel, ISizeablePanel
	{
		SectionControl PanelHeader { get; }
	}
}
