using System.Diagnostics.CodeAnalysis;

namespace L2.CommonControls.DepthYellowStrip.YellowStripSelector
{
    /// <summary>
    /// Lazily obtained yellow strip; IsCreated reports whether it exists yet.
    /// </summary>
    public interface IYellowStripSelector
    {
        bool IsCreated { get; }

        /// <summary>
        /// Returns true if it could obtain the DepthYellowStrip
        /// otherwise false and the "out" parameter will be null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#", Justification = "Approved framework exception")]
        bool TryGetYellowStrip(out DepthYellowStripBase resObj);
    }
}
