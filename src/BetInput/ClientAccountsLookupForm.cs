/*
 * Builds the designer layout, then forces both panels to be created at construction, before the
 * form is first shown.
 */
using System.Windows.Forms;

namespace L2.CommonControls.BetInput
{
    public partial class ClientAccountsLookupForm : Form
    {
        public ClientAccountsLookupForm()
        {
            InitializeComponent();
            accountInfoPanel.CreateControl();
            powerOfAttorneyPanel.CreateControl();
        }
    }
}
