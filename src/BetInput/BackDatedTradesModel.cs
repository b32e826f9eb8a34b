namespace L2.CommonControls.BetInput
{
    /// <summary>
    /// What the back-dating section shows: the checkbox (with its label), its tick and the picker.
    /// </summary>
    public class BackDatedTradesModel
    {
        public bool IsBackdatedCheckboxVisible { get; set; }
        public bool IsBackdatedCheckboxChecked { get; set; }
        public bool IsDateAndTimePickerVisible { get; set; }
    }
}
