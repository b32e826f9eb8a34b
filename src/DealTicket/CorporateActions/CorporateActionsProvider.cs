/*
 * Looks up the corporate actions of the one account fixed at construction through the account
 * details service. It wraps the lookup's results as CorporateAction objects, keeping only each
 * result's Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using L2.Business.AccountManagement.Accounts;

namespace L2.CommonControls.DealTicket.CorporateActions
{
    /// <summary>
    /// Asks the account details service for the corporate actions open to one account.
    /// </summary>
    public class CorporateActionsProvider : ICorporateActionsProvider
    {
        private readonly string _account;
        private readonly AccountDetailsService _accountDetailsService;

        public CorporateActionsProvider(string account, AccountDetailsService accountDetailsService)
        {
            _account = account;
            _accountDetailsService = accountDetailsService;
        }

        #region ICorporateActionsProvider Members

        public IAsyncResult BeginGetCorporateActions(AsyncCallback asyncCallback, object state)
        {
            // The callback and state go straight to the service; the account comes from the
            // constructor.
            return _accountDetailsService.BeginCorporateActionsLookup(_account, asyncCallback, state);
        }

        public IEnumerable<CorporateAction> EndGetCorporateActions(IAsyncResult asyncResult)
        {
            // ToList builds the whole list here, before the caller iterates it.
            return _accountDetailsService.EndCorporateActionsLookup(asyncResult).Select(a => new CorporateAction(a.Name)).ToList();
        }

        #endregion
    }
}
