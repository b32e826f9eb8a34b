// Stand-in for what the equities (DMA) deal tickets use of the core function library of the
// dealing programs (Core.GeneralFunctionLibrary): its delegate types.
namespace Core.GeneralFunctionLibrary
{
    public delegate void BoolDelegate(bool value);
}
