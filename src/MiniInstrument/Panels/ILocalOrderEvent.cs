/*
 * Exposes an event raised with a sender and an L2Order.
 */
using L2.Business;
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface ILocalOrderEvent
	{
		event TwoParamsDelegate<object, L2Order> OnLocalOrder;
	}
}
