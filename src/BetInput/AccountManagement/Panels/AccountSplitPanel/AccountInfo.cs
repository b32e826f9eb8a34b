/*
 * Pairs the main account details with the power-of-attorney account details, set once through the
 * constructor and read through get-only properties.
 */
using L2.Business.AccountManagement;

namespace L2.CommonControls.BetInput.AccountManagement.Panels.AccountSplitPanel
{
    public class AccountInfo
    {
        private readonly IAccountDetails _mainAccountDetails;
        private readonly IAccountDetails _powerOfAttorneyAccountDetails;

        /// <summary>
        /// No argument is checked, so a null detail stays null for callers to handle.
        /// </summary>
        public AccountInfo(IAccountDetails mainAccountDetails, IAccountDetails powerOfAttorneyAccountDetails)
        {
            _mainAccountDetails = mainAccountDetails;
            _powerOfAttorneyAccountDetails = powerOfAttorneyAccountDetails;
        }

        public IAccountDetails MainAccountDetails
        {
            get { return _mainAccountDetails; }
        }

        public IAccountDetails PowerOfAttorneyAccountDetails
        {
            get { return _powerOfAttorneyAccountDetails; }
        }
    }
}
