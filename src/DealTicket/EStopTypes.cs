using L2.Business;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Describes the kinds of stop order
    /// </summary>
    public enum EStopTypes
    {
        /// <summary>
        /// Stop order kinds offered on the deal ticket.
        /// </summary>
        NonGuaranteed,
        Guaranteed,
        Trailing
    }
}
