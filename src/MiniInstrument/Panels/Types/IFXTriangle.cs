/*
 * Contract for showing an instrument's spread from ask and bid prices in a label, given whether
 * the handle exists.
 */
using System.Windows.Forms;
using L2.Business;
using L2.Business.Pricing.Common;

namespace L2.CommonControls.MiniInstrument.Panels.Types
{
	public interface IFXTriangle
	{
		void UpdateSpread(bool isHandleCreated, InstrumentDefinitionClass instrument, Label label, double ask,
		                  double bid);
	}
}
