/*
 * Fetches corporate actions with the Begin/End asynchronous pattern: the IAsyncResult from Begin
 * is passed to End to obtain the actions.
 */
using System;
using System.Collections.Generic;

namespace L2.CommonControls.DealTicket.CorporateActions
{
    public interface ICorporateActionsProvider
    {
        IAsyncResult BeginGetCorporateActions(AsyncCallback asyncCallback, object state);

        IEnumerable<CorporateAction> EndGetCorporateActions(IAsyncResult asyncResult);
    }
}
