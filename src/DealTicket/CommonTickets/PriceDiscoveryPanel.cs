/*
 * A panel holding one bold white check box labelled for not contributing to price discovery. The
 * box itself is exposed so a controller can bind to it.
 */
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>The box that marks a trade as not contributing to price discovery.</summary>
    public class PriceDiscoveryPanel : UserControl
    {
        private CheckBox checkBox;

        public PriceDiscoveryPanel()
        {
            InitializeComponent();
        }

        public CheckBox CheckBox
        {
            get { return checkBox; }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // checkBox
            //
            this.checkBox.AutoSize = true;
            this.checkBox.BackColor = System.Drawing.Color.Transparent;
            this.checkBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.checkBox.ForeColor = System.Drawing.Color.White;
            this.checkBox.Location = new System.Drawing.Point(3, 4);
            this.checkBox.Name = "checkBox";
            this.checkBox.TabIndex = 0;
            this.checkBox.Text = "Not Contributing To Price Discovery";
            //
            // PriceDiscoveryPanel
            //
            this.Controls.Add(this.checkBox);
            this.Name = "PriceDiscoveryPanel";
            this.Size = new System.Drawing.Size(377, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
