/*
 * A fixed-size panel holding one bold white check box, labelled "Directed Order" by default, which
 * callers can reach whole or through its text.
 */
using System.Windows.Forms;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The "Directed Order" box of an action bar; DirectedOrdersController writes it to the order.
    /// </summary>
    public class DirectedOrderPanel : UserControl
    {
        private CheckBox checkBox;

        public DirectedOrderPanel()
        {
            InitializeComponent();
        }

        public CheckBox CheckBox
        {
            get { return checkBox; }
        }

        /// <summary>
        /// Reads and writes the box's label directly, so a caller can rename it after construction.
        /// </summary>
        public string CheckBoxText
        {
            get { return checkBox.Text; }
            set { checkBox.Text = value; }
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
            this.checkBox.Text = "Directed Order";
            // 
            // DirectedOrderPanel
            // 
            this.Controls.Add(this.checkBox);
            this.Name = "DirectedOrderPanel";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
