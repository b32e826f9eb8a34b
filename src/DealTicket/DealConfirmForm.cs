/*
 * A confirmation form that hands its list view to DealConfirmBase for the order's fields. Accept
 * and Decline report the user's choice through FireDealAcceptedOrDeclined, and the base class
 * handles the rest.
 */
using System;
using System.Windows.Forms;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// The deal confirmation a ticket host shows before an order goes: the order's fields listed by
    /// DealConfirmBase, with Accept and Decline.
    /// </summary>
    public class DealConfirmForm : DealConfirmBase
    {
        public DealConfirmForm()
        {
            InitializeComponent();
            // The base class fills this list view with the order's fields.
            DisplayList = listViewOrder;
            Text = Translator.Instance.GetWord("DealConfirmation");
            buttonAccept.Text = Translator.Instance.GetWord("Accept");
            buttonDecline.Text = Translator.Instance.GetWord("Decline");
        }

        /// <summary>
        /// Only Accept is disabled, so the user can still decline.
        /// </summary>
        public override void DeactivateSubmitButton()
        {
            buttonAccept.Enabled = false;
        }

        private void ButtonAcceptClick(object sender, EventArgs e)
        {
            // True reports acceptance and false reports a decline, from ButtonDeclineClick.
            FireDealAcceptedOrDeclined(true);
        }

        private void ButtonDeclineClick(object sender, EventArgs e)
        {
            FireDealAcceptedOrDeclined(false);
        }

        #region Windows Form Designer generated code

        private ListView listViewOrder;
        private Button buttonAccept;
        private Button buttonDecline;

        /// <summary>
        /// The list has two headerless columns, 120 and 180 wide, for each field's name and value.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewOrder = new System.Windows.Forms.ListView();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonDecline = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewOrder
            // 
            this.listViewOrder.Columns.Add("", 120);
            this.listViewOrder.Columns.Add("", 180);
            this.listViewOrder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewOrder.Location = new System.Drawing.Point(8, 8);
            this.listViewOrder.Name = "listViewOrder";
            this.listViewOrder.Size = new System.Drawing.Size(310, 200);
            this.listViewOrder.View = System.Windows.Forms.View.Details;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(162, 216);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 24);
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.Click += new System.EventHandler(this.ButtonAcceptClick);
            // 
            // buttonDecline
            // 
            this.buttonDecline.Location = new System.Drawing.Point(243, 216);
            this.buttonDecline.Name = "buttonDecline";
            this.buttonDecline.Size = new System.Drawing.Size(75, 24);
            this.buttonDecline.Text = "Decline";
            this.buttonDecline.Click += new System.EventHandler(this.ButtonDeclineClick);
            // 
            // DealConfirmForm
            // 
            this.ClientSize = new System.Drawing.Size(326, 248);
            this.Controls.Add(this.listViewOrder);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.buttonDecline);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DealConfirmForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
