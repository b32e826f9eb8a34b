/*
 * Internal contract for a view that shows an account label, icons it can switch on and off, and a
 * set of streaming figures keyed by a name string. Callers add a figure by name, then change its
 * visibility, display name, order and value using that same name.
 */
using System.Collections.Generic;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;

namespace L2.CommonControls.AccountStreamingFigures
{
    internal interface IStreamingFiguresView 
    {
        void UpdateAccountText(string account);
        void ShowNotesIcon();
        void HideNotesIcon();
        void ShowAccountLookupIcon();
        void HideAccountLookupIcon();
        void AddStreamingFigure(string streamingFigureName,bool isVisible);
        void RemoveStreamingFigure(string streamingFigureName);
        void ClearStreamingFigures();
        void UpdateStreamingFigureVisibility(string streamingFigureName, bool isVisible);
        void UpdateStreamingFigureDisplayName(string streamingFigureName,string displayName,string toolTip); 
        void UpdateStreamingFigureDisplayOrder(string streamingFigureName,int displayOrder); 
        /// <summary>
        /// The value is passed as a decimal together with the currency symbol to show with it.
        /// </summary>
        void UpdateStreamingFigureValue(string streamingFigureName,decimal streamingFigure,string currencySymbol); 
        void ResetStreamingFigureValues();
        void ShowTriangleIcon();
        void HideTriangleIcon();
        void UpdateSubAccounts(List<AccountDefinition> subAccounts);
        /// <summary>
        /// Takes no argument, so the view itself must track whether the sub-account list is
        /// currently shown.
        /// </summary>
        void ToggleSubAccountsVisibility();
        void ShowNotes(IAccountDetails accountDetails);
        void UpdateAccountDetails(IAbstractIdentifier<IAccountDetails> abstractIdentifier);
        void FocusAccountSearch();
    }
}
