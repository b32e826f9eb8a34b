/*
 * Stacks the OTC ticket, the bet-input stops and limits and the bet-input action panel in a
 * self-sizing, top-down flow panel whose height the host follows. At run time all three join
 * TicketControls, through which the base passes them the order, the prices and the validation
 * results.
 */
using System;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The host of the bet-input (back-office booking) ticket: the OTC ticket, the bet-input stops and
    /// limits, and the bet-input action bar with Stack, for an L2Order_BetInput; the price-distance
    /// guard applies its own rules to an order from it.
    /// </summary>
    public class DealTicketHostBetInput : DealTicketHostControl
    {
        #region Controls & Components

        private FlowLayoutPanel flowPanelTicket;
        private DealTicketOTC dealTicketOTC;
        private StopsAndLimitsPanelBetInput stopsAndLimitsPanelBetInput;
        private ActionPanelBetInput actionPanelBetInput;

        #endregion

        public DealTicketHostBetInput()
        {
            InitializeComponent();

            // With no entry assembly, as in the designer, nothing is registered, so no control is
            // given an order or asked to validate.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;

            TicketControls.Add(dealTicketOTC);
            TicketControls.Add(stopsAndLimitsPanelBetInput);
            TicketControls.Add(actionPanelBetInput);
        }

        public override L2Order_Fix L2OrderFix
        {
            get { return base.L2OrderFix; }
            set
            {
                // Null clears the ticket; any other type throws before the base unhooks the
                // current order, so that order stays in place.
                if (value != null && !(value is L2Order_BetInput))
                {
                    throw new Exception("Non-bet-input order assigned to the bet-input deal ticket!");
                }
                base.L2OrderFix = value;
            }
        }

        private void flowPanelTicket_Resize(object sender, EventArgs e)
        {
            Height = flowPanelTicket.Height;
        }

        private void InitializeComponent()
        {
            this.flowPanelTicket = new System.Windows.Forms.FlowLayoutPanel();
            this.dealTicketOTC = new DealTicketOTC(this);
            this.stopsAndLimitsPanelBetInput = new StopsAndLimitsPanelBetInput();
            this.actionPanelBetInput = new ActionPanelBetInput(this);
            this.flowPanelTicket.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowPanelTicket
            // 
            this.flowPanelTicket.AutoSize = true;
            this.flowPanelTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanelTicket.Controls.Add(this.dealTicketOTC);
            this.flowPanelTicket.Controls.Add(this.stopsAndLimitsPanelBetInput);
            this.flowPanelTicket.Controls.Add(this.actionPanelBetInput);
            this.flowPanelTicket.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanelTicket.Location = new System.Drawing.Point(0, 0);
            this.flowPanelTicket.Margin = new System.Windows.Forms.Padding(0);
            this.flowPanelTicket.Name = "flowPanelTicket";
            this.flowPanelTicket.WrapContents = false;
            this.flowPanelTicket.Resize += new System.EventHandler(this.flowPanelTicket_Resize);
            // 
            // dealTicketOTC
            // 
            this.dealTicketOTC.BackColor = System.Drawing.Color.Black;
            this.dealTicketOTC.ForeColor = System.Drawing.Color.White;
            this.dealTicketOTC.Margin = new System.Windows.Forms.Padding(0);
            this.dealTicketOTC.Name = "dealTicketOTC";
            this.dealTicketOTC.Size = new System.Drawing.Size(716, 152);
            // 
            // stopsAndLimitsPanelBetInput
            // 
            this.stopsAndLimitsPanelBetInput.BackColor = System.Drawing.Color.Black;
            this.stopsAndLimitsPanelBetInput.ForeColor = System.Drawing.Color.White;
            this.stopsAndLimitsPanelBetInput.Margin = new System.Windows.Forms.Padding(0);
            this.stopsAndLimitsPanelBetInput.Name = "stopsAndLimitsPanelBetInput";
            this.stopsAndLimitsPanelBetInput.Size = new System.Drawing.Size(716, 85);
            // 
            // actionPanelBetInput
            // 
            this.actionPanelBetInput.BackColor = System.Drawing.Color.Black;
            this.actionPanelBetInput.ForeColor = System.Drawing.Color.White;
            this.actionPanelBetInput.Margin = new System.Windows.Forms.Padding(0);
            this.actionPanelBetInput.Name = "actionPanelBetInput";
            // 
            // DealTicketHostBetInput
            // 
            this.Controls.Add(this.flowPanelTicket);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DealTicketHostBetInput";
            this.Size = new System.Drawing.Size(716, 283);
            this.flowPanelTicket.ResumeLayout(false);
            this.flowPanelTicket.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
