using System;
using System.Collections.Generic;

using L2.Business;
using L2.Business.AccountManagement.Clients;
using L2.Business.BetInputAccountService;
using IG.L2.FrontEnd.DealingRest.Environments;
using IG.L2.FrontEnd.DealingRest.Factory;
using IG.L2.FrontEnd.DealingRest.Requests;
using IG.L2.FrontEnd.DealingRest.Responses;
using IG.L2.FrontEnd.DealingRest.Services;

using L2.Business.AccountManagement;
using L2.CommonControls.VisualStyle.PreDefinedColours;
using System.Windows.Forms;
using L2.Business.Instruments;

namespace L2.CommonControls.BetInput.Controls
{
    public static class AccountPOAPanelUtils
    {
        private static readonly IUserManager _userManager = UserManager.Instance;
        private static readonly AgreementsService _agreementsService = RestfulFactory.GetInstance.CreateService<AgreementsService, AgreementsEnvironment>();

        public static void DoLookup(string textEntered, AccountRequesterResultDelegate foundDel, AccountRequesterFailedResultDelegate notFoundDel, AccountRequesterSearchInitiatedDelegate initiatedEvent, AccountDetailsMessageSerializer theQueue)
        {
            AccountServiceMessageInvoker.InvokeRequesterSearchInitiatedDelegate(initiatedEvent, textEntered, theQueue);

            AccountRequester.Instance.GetDetailsForAccount(textEntered, foundDel, notFoundDel);
        }

        public static void ColourTextAreaRed(System.Windows.Forms.Control theCtrl)
        {
            theCtrl.Invoke(new MethodInvoker(delegate
                {
                    theCtrl.BackColor = L2ScreenColours.L2ErrorBackground;
                }));
        }

        public static void ResetBackColour(System.Windows.Forms.Control theCtrl)
        {
            theCtrl.Invoke(new MethodInvoker(delegate
                {
                    if (theCtrl.BackColor == L2ScreenColours.L2ErrorBackground)
                    {
                        theCtrl.BackColor = System.Drawing.Color.White;
                    }
                }));
        }
        public static void ShowNotes(Control control, IClientDetails clientDetails, IAccountDetails accountDetails)
        {
            if (!(_userManager.IGUser || _userManager.IsBetInputUser))
            {
                return;
            }

            if (clientDetails == null && accountDetails == null)
            {
                return;
            }

            if (clientDetails == null)
            {
                control.BeginInvoke(new MethodInvoker(() => AccountNotesForm.CreateForm(clientDetails, accountDetails, false)));
                return;
            }

           var state = new List<object> { clientDetails, accountDetails, control };

            _agreementsService.BeginAgreements(new UnsignedAgreementsRequest(clientDetails.ClientId),
                UnsignedAgreementsCallBack, state);
        }

        private static void UnsignedAgreementsCallBack(IAsyncResult res)
        {
             bool? hasUnsignedAgreements;
             try
             {
                 AgreementsResponse response = _agreementsService.EndAgreements(res);
                 hasUnsignedAgreements = response.HasUnsignedAgreements;
             }
             catch (Exception)
             {
                 // No answer shows the agreements service error in the notes.
                 hasUnsignedAgreements = null;
             }

             var state = res.AsyncState as List<object>;
             var client = state[0] as IClientDetails;
             var account = state[1] as IAccountDetails;
             var control = state[2] as Control;

            //show notes if window handle is created. Best practice
            if (control.IsHandleCreated)
            {
                control.BeginInvoke(new MethodInvoker(() => AccountNotesForm.CreateForm(client, account, hasUnsignedAgreements)));
            }
        }

        /// <summary>
        /// Checks whether the instrument type is allowed on the selected account
        /// </summary>
        /// <param name="accountDetails">The selected account</param>
        /// <param name="instrument">The instrument to check</param>
        /// <param name="noInstrumentOnDisplay">A flag for when the search control is first opened(BetInput) or between modes(BD)</param>
        /// <returns>True, if the selected account and instrument type are compatible</returns>
        public static bool IsInstrumentCompatibleWithAccount(IAccountDetails accountDetails, InstrumentDefinitionOTC instrument, bool noInstrumentOnDisplay)
        {
            if (instrument == null ||
                accountDetails == null ||
                accountDetails.IsEmptyAccount)
            {
                return true;
            }

            if (noInstrumentOnDisplay)
            {
                return true;
            }

            if (instrument.IsBetting && instrument.IsCFD)
            {
                //All selectable instruments can show all terms in betinput, since all products are available
                return true;
            }

            //Some products are not allowed on the selected account
            //Show message based on types of instruments and account type
            if (accountDetails.IsBettingAccount)
            {
                return instrument.IsBetting;
            }

            if (accountDetails.IsCFDAccount)
            {
                return instrument.IsCFD && !instrument.IsBetting;
            }

            if (accountDetails.IsPhysicalAccount)
            {
                return instrument.IsPhysical;
            }

            return false;
        }
        /// <summary>
        /// Check that the product is allowed for the given account
        /// </summary>
        internal static bool IsInstrumentCompatibleWithAccount(IAccountDetails accountDetails, SymbolSearchResultElement instrument, bool noInstrumentOnDisplay, bool filterOnClientAccount)
        {
            if (instrument == null ||
                accountDetails == null ||
                accountDetails.IsEmptyAccount)
            {
                return true;
            }
            if (noInstrumentOnDisplay)
            {
                return true;
            }

            if (filterOnClientAccount)
            {
                if (accountDetails.Exchanges.BinarySearch(instrument.SymSfx) < 0)
                {
                    return false;
                }
            }

            if (accountDetails.IsPhysicalAccount)
            {
                return instrument.IsPhysical;
            }
            
            if (accountDetails.IsBettingAccount)
            {
                return instrument.IsBetting;
            }

            if (accountDetails.IsCFDAccount)
            {
                return instrument.IsCFD;
            }

            return false;
        }
    }
}
