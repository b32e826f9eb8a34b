namespace L2.CommonControls.DealTicket.CorporateActions
{
    /// <summary>
    /// The corporate action choice: the caller sets the Account and, after an OK result, reads
    /// CurrentCorporateAction.
    /// </summary>
    public interface ICorporateActionsView
    {
        string Account { get; set; }

        CorporateAction CurrentCorporateAction { get; }
    }
}
