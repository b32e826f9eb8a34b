/*
 * Exposes a read-only background colour and soft warning message text for a range error.
 */
using System.Drawing;

namespace L2.CommonControls
{
    public interface IRangeError
    {
        Color BackColor { get; }
        string SoftWarnMessage { get; }
    }
}
