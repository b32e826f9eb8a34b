/*
 * Marks a component that exposes a settable instrument definition.
 */
using L2.Business;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface IHasInstrument
	{
		InstrumentDefinitionClass Instrument { get; set; }
	}
}
