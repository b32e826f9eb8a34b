using L2.CommonControls.DealTicket.CommonTickets;

namespace L2.CommonControls.Institutional
{
    /// <summary>
    /// The OTC deal ticket as the institutional screens show it, on the black background of the
    /// institutional graphics.
    /// </summary>
    public class DealTicketOTCInstitutional : DealTicketOTC
    {
        public DealTicketOTCInstitutional(DealTicketHostControl hostControl)
            : base(hostControl)
        {
            BackColor = System.Drawing.Color.Black;
        }
    }
}
