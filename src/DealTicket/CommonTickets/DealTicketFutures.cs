using System.Reflection;
using L2.Business;
using L2.Business.OrderManager;

namespace L2.CommonControls.DealTicket.CommonTickets
{
    /// <summary>
    /// The futures deal ticket: the DMA ticket (order type, limit and stop price) for a future,
    /// sized in whole contracts.
    /// </summary>
    public class DealTicketFutures : DealTicketBaseDMA
    {
        public DealTicketFutures(DealTicketHostControl hostControl) : base(hostControl)
        {
            InitializeComponent();
        }

        protected override void InitialiseControlsWithOrder()
        {
            if (Assembly.GetEntryAssembly() != null) SizeUnitType = SizeUnitType.Contracts;
            base.InitialiseControlsWithOrder();
        }

        /// <summary>A future is dealt one contract at a time.</summary>
        protected override void InstrumentChanged(InstrumentDefinitionClass newInstrument, InstrumentDefinitionClass oldInstrument)
        {
            base.InstrumentChanged(newInstrument, oldInstrument);
            orderVolumeSelector.Increment = 1m;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DealTicketFutures
            // 
            this.Name = "DealTicketFutures";
            this.ResumeLayout(false);
        }
    }
}
