/*
 * Lets a caller tell a positions control whether a stop or limit is attached.
 */
namespace L2.CommonControls.MiniPositions
{
    public interface IMiniPositions
    {
        void SetAttachedStopOrLimit(bool stopLimitAttached);
    }
}
