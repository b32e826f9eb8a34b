using System.ComponentModel;

namespace L2.CommonControls.DealTicket.CorporateActions
{
    /// <summary>
    /// The corporate actions the provider gives for the account, as the list the view binds to.
    /// </summary>
    public class CorporateActionsModel : BindingList<CorporateAction>
    {
        public CorporateActionsModel(ICorporateActionsProvider provider)
        {
            // End waits for the provider's answer, so the list is full once the model is built.
            foreach (CorporateAction corporateAction in provider.EndGetCorporateActions(provider.BeginGetCorporateActions(null, null)))
            {
                Add(corporateAction);
            }
        }
    }
}
