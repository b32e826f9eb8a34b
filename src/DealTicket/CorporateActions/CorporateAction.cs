namespace L2.CommonControls.DealTicket.CorporateActions
{
    /// <summary>
    /// One corporate action the account can choose; the view lists it by DisplayName.
    /// </summary>
    public class CorporateAction
    {
        public CorporateAction(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
