/*
 * View contract for consideration orders. It receives its presenter, the estimated size as an
 * integer, and charges as a list, as a single commission or as a total amount.
 */
using System.Collections.Generic;

namespace L2.CommonControls.DealTicket.ConsiderationOrders
{
    public interface IView
    {
        void SetPresenter(IPresenter presenter);

        void UpdateSizeForConsiderationOrder(int considerationSize);

        void UpdateChargesForConsiderationOrder(List<Charge> charges);

        void UpdateChargesForConsiderationOrder(Charge commission);

        void UpdateChargesForConsiderationOrder(MonetaryAmount total);
    }
}
