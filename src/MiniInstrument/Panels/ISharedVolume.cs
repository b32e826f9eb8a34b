/*
 * Shares a volume with its scale and formatter, each a generic type, plus an update event that
 * carries all three together.
 */
using L2.GeneralFunctionLibrary.Delegates;

namespace L2.CommonControls.MiniInstrument.Panels
{
	public interface ISharedVolume<TVolume, TVolumeScale, TVolumeFormatter>
	{
		event ThreeParamsDelegate<TVolume, TVolumeScale, TVolumeFormatter> VolumeUpdateEvent;
		TVolume Volume { get; }
		TVolumeScale VolumeScale { get; }
		TVolumeFormatter VolumeFormatter { get; }
	}
}
