/*
 * Marks a component that exposes a settable order.
 */
using L2.Business.OrderManager;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface IHasOrder
	{
		IOrder Order { get; set; }
	}
}
