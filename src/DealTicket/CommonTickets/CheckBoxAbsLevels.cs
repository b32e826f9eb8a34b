using System.Windows.Forms;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The tick box that switches a ticket's stop and limit from distances to absolute levels.
    /// </summary>
    public class CheckBoxAbsLevels : CheckBox
    {
    }
}
