/*
 * Picks the stops-and-limits panel type from account details: IGUS only when the details are
 * non-null and pass the IGUS instance check, NonIGUS otherwise.
 */
namespace L2.CommonControls.DealTicket.CommonTickets
{
    internal class BetInputStopsAndLimitsSectionController
    {
        public enum PanelTypes
        {
            IGUS,
            NonIGUS,
        }
        public static PanelTypes GetActiveStopsAndLimitsPanel(Business.AccountManagement.IAccountDetails accountDetails)
        {
            var isIGUSAccount = Business.AccountManagement.AccountDetails.IsIGUSAccountInstance(accountDetails);
            return (isIGUSAccount && accountDetails != null)
                ? PanelTypes.IGUS
                : PanelTypes.NonIGUS;
        }
    }
}
