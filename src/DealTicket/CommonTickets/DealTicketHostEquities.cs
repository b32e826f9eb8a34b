/*
 * Stacks the shares ticket, the holding summary, the stops and limits and the action panel in a
 * self-sizing, top-down flow panel whose height the host follows. At run time all four join
 * TicketControls. The shares ticket's parent-order choice is also wired straight to the stops and
 * limits panel, so it does not pass through the host.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using L2.CommonControls.Equities.Controls;
using L2.CommonControls.ShareHoldingSummary;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The host of the equities (DMA) deal ticket: the shares ticket, the holding summary, the stops
    /// and limits, and the action bar; the price-distance guard applies its own rules to an order
    /// from it.
    /// </summary>
    public class DealTicketHostEquities : DealTicketHostControl
    {
        #region Controls & Components

        private FlowLayoutPanel flowPanelTicket;
        private DealTicketShares dealTicketShares;
        private ShareHoldingSummaryView shareHoldingSummaryView;
        private StopsAndLimitsPanelEquities stopsAndLimitsPanelEquities;
        private ActionPanelEquities actionPanelEquities;

        #endregion

        public DealTicketHostEquities()
        {
            InitializeComponent();

            // With no entry assembly, as in the designer, nothing is registered or wired.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            TicketControls.Add(dealTicketShares);
            TicketControls.Add(shareHoldingSummaryView);
            TicketControls.Add(stopsAndLimitsPanelEquities);
            TicketControls.Add(actionPanelEquities);
            dealTicketShares.ParentOrderSelectionChanged += stopsAndLimitsPanelEquities.ParentOrderSelected;
        }

        /// <summary>Orders may be given as a cash amount on the shares ticket (set by the program).</summary>
        public bool GlobalConsiderationOrders
        {
            // There is no state here; the shares ticket holds the flag.
            get { return dealTicketShares.GlobalConsiderationOrders; }
            set { dealTicketShares.GlobalConsiderationOrders = value; }
        }

        /// <summary>Lets the action bar proceed again once the ticket's time in force changed.</summary>
        public void ReactivateActionPanel()
        {
            actionPanelEquities.EnableProceedButton();
        }

        /// <summary>A placed order keeps Proceed off until the order server answers, or the submit timeout ends.</summary>
        protected override void OnDealAcceptedOrDeclined(object sender, bool accepted)
        {
            // The base first closes the confirmation and may place the order. Acceptance alone
            // then turns the submit button off, even when AutomaticOrderProcessing kept the base
            // from placing the order. A decline leaves the action bar as it was.
            base.OnDealAcceptedOrDeclined(sender, accepted);
            if (accepted) actionPanelEquities.DeactivateSubmitButton(false, true);
        }

        private void flowPanelTicket_Resize(object sender, System.EventArgs e)
        {
            Height = flowPanelTicket.Height;
        }

        private void InitializeComponent()
        {
            this.flowPanelTicket = new System.Windows.Forms.FlowLayoutPanel();
            this.dealTicketShares = new DealTicketShares(this);
            this.shareHoldingSummaryView = new ShareHoldingSummaryView();
            this.stopsAndLimitsPanelEquities = new StopsAndLimitsPanelEquities();
            this.actionPanelEquities = new ActionPanelEquities(this);
            this.flowPanelTicket.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowPanelTicket
            // 
            this.flowPanelTicket.AutoSize = true;
            this.flowPanelTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanelTicket.Controls.Add(this.dealTicketShares);
            this.flowPanelTicket.Controls.Add(this.shareHoldingSummaryView);
            this.flowPanelTicket.Controls.Add(this.stopsAndLimitsPanelEquities);
            this.flowPanelTicket.Controls.Add(this.actionPanelEquities);
            this.flowPanelTicket.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanelTicket.Location = new System.Drawing.Point(0, 0);
            this.flowPanelTicket.Margin = new System.Windows.Forms.Padding(0);
            this.flowPanelTicket.Name = "flowPanelTicket";
            this.flowPanelTicket.WrapContents = false;
            this.flowPanelTicket.Resize += new System.EventHandler(this.flowPanelTicket_Resize);
            // 
            // dealTicketShares
            // 
            this.dealTicketShares.BackColor = System.Drawing.Color.Black;
            this.dealTicketShares.ForeColor = System.Drawing.Color.White;
            this.dealTicketShares.Margin = new System.Windows.Forms.Padding(0);
            this.dealTicketShares.Name = "dealTicketShares";
            this.dealTicketShares.Size = new System.Drawing.Size(537, 175);
            // 
            // shareHoldingSummaryView
            // 
            this.shareHoldingSummaryView.Margin = new System.Windows.Forms.Padding(0);
            this.shareHoldingSummaryView.Name = "shareHoldingSummaryView";
            this.shareHoldingSummaryView.Size = new System.Drawing.Size(537, 75);
            this.shareHoldingSummaryView.Parent = this;
            // 
            // stopsAndLimitsPanelEquities
            // 
            this.stopsAndLimitsPanelEquities.Margin = new System.Windows.Forms.Padding(0);
            this.stopsAndLimitsPanelEquities.Name = "stopsAndLimitsPanelEquities";
            this.stopsAndLimitsPanelEquities.BackColor = System.Drawing.Color.Black;
            this.stopsAndLimitsPanelEquities.ForeColor = System.Drawing.Color.White;
            this.stopsAndLimitsPanelEquities.Size = new System.Drawing.Size(537, 85);
            // 
            // actionPanelEquities
            // 
            this.actionPanelEquities.BackColor = System.Drawing.Color.Black;
            this.actionPanelEquities.ForeColor = System.Drawing.Color.White;
            this.actionPanelEquities.Margin = new System.Windows.Forms.Padding(0);
            this.actionPanelEquities.Name = "actionPanelEquities";
            this.actionPanelEquities.Size = new System.Drawing.Size(537, 41);
            // 
            // DealTicketHostEquities
            // 
            this.Controls.Add(this.flowPanelTicket);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DealTicketHostEquities";
            this.Size = new System.Drawing.Size(537, 376);
            this.flowPanelTicket.ResumeLayout(false);
            this.flowPanelTicket.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
