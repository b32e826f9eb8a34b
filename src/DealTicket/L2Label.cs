using System.Windows.Forms;
using L2.CommonControls.DealTicket.Interfaces;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// A label a view can take as an IL2Label (for example the back-dated label of BackDatedView).
    /// </summary>
    public class L2Label : Label, IL2Label
    {
    }
}
