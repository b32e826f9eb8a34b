/*
 * Builds the mini deal window's ticket panel for forex instruments: a futures-style ticket and
 * action panel stacked on a host, with order handling inherited from DealTicketPanel.
 */
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.DealTicket.CommonTickets;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>The deal ticket of an FX pair: the exchange order ticket and its action bar on a plain host.</summary>
    public class FXDealTicket : DealTicketPanel
    {
        public FXDealTicket() : base(CreateHost())
        {
        }

        /// <summary>
        /// Static because the host must exist before the base constructor runs; the ticket sits
        /// above the actions in a top-down flow, and both are registered in TicketControls too.
        /// </summary>
        private static DealTicketHostControl CreateHost()
        {
            var host = new DealTicketHostControl { AutoSize = true, BackColor = System.Drawing.Color.Black };
            var ticket = new DealTicketFutures(host);
            var actions = new ActionPanelFutures(host);
            host.Controls.Add(new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Controls = { ticket, actions } });
            host.TicketControls.Add(ticket);
            host.TicketControls.Add(actions);
            return host;
        }

        internal static bool IsSupported(object o)
        {
            return o is InstrumentDefinitionForex;
        }

        /// <summary>
        /// Setting Instrument has DealTicketPanel make the order and put it on the ticket.
        /// </summary>
        internal static IDisplayPanel CreateInstance(object o)
        {
            return new FXDealTicket { Instrument = (InstrumentDefinitionClass)o };
        }
    }
}
