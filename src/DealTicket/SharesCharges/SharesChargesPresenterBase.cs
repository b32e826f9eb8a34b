/*
 * Shared helper for presenters that formats the first global error from a failed REST call,
 * returning "Empty" when the error list has none.
 */
using IG.L2.FrontEnd.DealingRest.Exceptions;
using IG.L2.FrontEnd.DealingRest.Responses;

namespace L2.CommonControls.DealTicket.SharesCharges
{
    public class SharesChargesPresenterBase
    {
        public static string GetRestfulGlobalError(RestfulException<GlobalErrorsResponse> restfulException)
        {
            return restfulException.ErrorResponse.GlobalErrors.Count > 0
                ? restfulException.ErrorResponse.GlobalErrors[0]
                : "Empty";
        }
    }
}
