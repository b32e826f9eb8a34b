/*
 * Exposes a read-only BedAndIsa flag from a deal ticket.
 */
namespace L2.CommonControls.RetailServiceProvider
{
    public interface IRetailServiceProviderDealTicket
    {
        bool BedAndIsa { get; }
    }
}
