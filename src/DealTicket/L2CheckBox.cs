using System.Windows.Forms;
using L2.CommonControls.DealTicket.Interfaces;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// A check box a view can take as an IL2CheckBox (for example the back-dated box of BackDatedView).
    /// </summary>
    public class L2CheckBox : CheckBox, IL2CheckBox
    {
    }
}
