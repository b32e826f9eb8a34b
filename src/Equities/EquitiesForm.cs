using System.Windows.Forms;

namespace L2.CommonControls.Equities
{
    /// <summary>
    /// The equities dealing window. A price selector placed in it marks the prices it sets as
    /// entered on the equities ticket (IsInEquitiesForm on the order type).
    /// </summary>
    public class EquitiesForm : Form
    {
    }
}
