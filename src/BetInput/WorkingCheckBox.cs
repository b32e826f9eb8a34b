/*
 * A check box subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace L2.CommonControls.BetInput
{
    public class WorkingCheckBox : CheckBox
    {
        #region Constructors

        public WorkingCheckBox()
        {
        }

        #endregion
    }
}
