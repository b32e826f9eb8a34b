/*
 * Contract for a container that attaches and detaches display panels.
 */
namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface IAttachPanel
	{
		void Attach(IDisplayPanel panel);
		void Detach(IDisplayPanel panel);
	}
}
