/*
 * The ticket adds a short-sale box with its label and a force-open box to the DMA ticket, and the
 * CheckedChanged handlers copy each tick into the order (L2OrderFix). InitialiseControlStates and
 * SideChanged reset both boxes, so a tick never carries over to another order or side.
 */
using System;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.GeneralFunctionLibrary.EnumTypes;

namespace L2.CommonControls.Equities.Controls
{
    /// <summary>
    /// The equities deal ticket: the DMA ticket for share instruments, with the short-sale and
    /// force-open boxes; DealTicketShares adds what dealing shares on a physical account needs.
    /// </summary>
    public class DealTicketEquities : DealTicketBaseDMA
    {
        #region Controls

        protected CheckBox checkBoxForceOpen;
        private CheckBox checkBoxShort;
        private Label labelShort;

        #endregion

        public DealTicketEquities(DealTicketHostControl hostControl) : base(hostControl)
        {
            InitializeComponent();
            // Set after InitializeComponent, because checkBoxShort is only created there.
            orderSideSelector.ShortCheckControl = checkBoxShort;
        }

        protected Label LabelShort => labelShort;

        protected override void InitialiseControlStates()
        {
            // With no order there is nothing to set up, so even the base setup is skipped.
            if (L2OrderFix == null) return;

            base.InitialiseControlStates();

            InitialiseShortSell();
            InitialiseForceOpen();
        }

        protected override void SideChanged()
        {
            base.SideChanged();
            // Unticking fires CheckBoxShortCheckedChanged when the box was ticked, so the order's
            // ShortSell is cleared along with the box.
            InitialiseShortSell();
        }

        /// <summary>The short-sale box shows for a sell, unticked.</summary>
        protected virtual void InitialiseShortSell()
        {
            bool sell = L2OrderFix != null && L2OrderFix.Side.Direction == TradeDirection.Sell;
            checkBoxShort.Checked = false;
            checkBoxShort.Visible = sell;
            labelShort.Visible = sell;
        }

        /// <summary>The force-open box shows, unticked, unless the user may not force open.</summary>
        protected virtual void InitialiseForceOpen()
        {
            checkBoxForceOpen.Checked = false;
            checkBoxForceOpen.Visible = L2OrderFix != null && !UserManager.HasNoForceOpen;
            if (L2OrderFix != null) L2OrderFix.ForceOpen = null;
        }

        /// <summary>A new order is no Bed &amp; ISA deal.</summary>
        protected virtual void InitialiseBedAndIsa()
        {
            if (L2OrderFix != null) L2OrderFix.IsBedAndIsa = false;
        }

        private void CheckBoxShortCheckedChanged(object sender, EventArgs e)
        {
            if (L2OrderFix != null) L2OrderFix.ShortSell = checkBoxShort.Checked;
        }

        private void CheckBoxForceOpenCheckedChanged(object sender, EventArgs e)
        {
            // An untick gives null rather than false, so the order only ever carries ForceOpen as
            // true.
            if (L2OrderFix != null) L2OrderFix.ForceOpen = checkBoxForceOpen.Checked ? true : (bool?)null;
        }

        private void InitializeComponent()
        {
            this.checkBoxForceOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxShort = new System.Windows.Forms.CheckBox();
            this.labelShort = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelShort
            // 
            this.labelShort.AutoSize = true;
            this.labelShort.BackColor = System.Drawing.Color.Transparent;
            this.labelShort.Location = new System.Drawing.Point(235, 69);
            this.labelShort.Name = "labelShort";
            this.labelShort.Text = "Short";
            this.labelShort.Visible = false;
            // 
            // checkBoxShort
            // 
            this.checkBoxShort.AutoSize = true;
            this.checkBoxShort.Location = new System.Drawing.Point(214, 69);
            this.checkBoxShort.Name = "checkBoxShort";
            this.checkBoxShort.Size = new System.Drawing.Size(15, 14);
            this.checkBoxShort.Visible = false;
            this.checkBoxShort.CheckedChanged += new System.EventHandler(this.CheckBoxShortCheckedChanged);
            // 
            // checkBoxForceOpen
            // 
            this.checkBoxForceOpen.AutoSize = true;
            this.checkBoxForceOpen.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxForceOpen.Location = new System.Drawing.Point(302, 115);
            this.checkBoxForceOpen.Name = "checkBoxForceOpen";
            this.checkBoxForceOpen.Text = "Force Open";
            this.checkBoxForceOpen.Visible = false;
            this.checkBoxForceOpen.CheckedChanged += new System.EventHandler(this.CheckBoxForceOpenCheckedChanged);
            // 
            // DealTicketEquities
            // 
            this.Controls.Add(this.labelShort);
            this.Controls.Add(this.checkBoxShort);
            this.Controls.Add(this.checkBoxForceOpen);
            this.Name = "DealTicketEquities";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
