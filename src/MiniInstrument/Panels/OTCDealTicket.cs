using L2.Business;
using L2.CommonControls.DealTicket.CommonTickets;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// The deal ticket of an OTC instrument: the OTC ticket host, and under it the stop type with
    /// the stop and limit distances of the same order.
    /// </summary>
    public class OTCDealTicket : DealTicketPanel
    {
        private readonly OTCStopType _stopType;

        public OTCDealTicket() : base(new DealTicketHostOTC())
        {
            _stopType = new OTCStopType { Dock = System.Windows.Forms.DockStyle.Top };
            Controls.Add(_stopType);
            Controls.SetChildIndex(_stopType, 1);
            Height += _stopType.Height;
        }

        /// <summary>The stop type follows the order once the ticket has given it an account (its rules are the account's).</summary>
        protected override void SetOrder(L2Order_Fix order)
        {
            base.SetOrder(order);
            _stopType.L2OrderFix = order != null && order.AccountProfile != null ? order : null;
            if (order != null) order.AccountProfileChanged += account => { if (account != null && _stopType.L2OrderFix != order) _stopType.L2OrderFix = order; };
        }

        internal static bool IsSupported(object o)
        {
            return o is InstrumentDefinitionOTC;
        }

        internal static IDisplayPanel CreateInstance(object o)
        {
            return new OTCDealTicket { Instrument = (InstrumentDefinitionClass)o };
        }
    }
}
