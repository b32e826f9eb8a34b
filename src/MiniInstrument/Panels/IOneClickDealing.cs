/*
 * Internal contract pairing a settable one-click dealing switch with a read-only permission flag.
 */
namespace L2.CommonControls.MiniInstrument.Panels
{
	internal interface IOneClickDealing
	{
		bool EnableOneClickDealing { get; set; }

		bool OneClickDealingAllowed { get; }
	}
}
