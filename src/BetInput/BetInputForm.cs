using System.Windows.Forms;

namespace L2.CommonControls.BetInput
{
    /// <summary>
    /// The bet-input ticket's window; account panels hosted on it take the bet-input colours.
    /// </summary>
    public class BetInputForm : Form
    {
        public BetInputForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BetInputForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "BetInputForm";
            this.Text = "Bet Input";
            this.ResumeLayout(false);
        }
    }
}
