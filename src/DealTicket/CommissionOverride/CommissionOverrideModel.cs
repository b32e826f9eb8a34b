using L2.Business.OrderManager.CommissionOverride;

namespace L2.CommonControls.DealTicket.CommissionOverride
{
    /// <summary>The commission a user enters in place of the standard one: its type, amount and the reason.</summary>
    public class CommissionOverrideModel
    {
        public CommissionType CommissionType { get; set; }
        public double Amount { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>Where the override is entered.</summary>
    public enum CommissionOverrideMode
    {
        TradeReport
    }

    /// <summary>Which deal the override is for: any deal, or the buy of a Bed and ISA.</summary>
    public enum CommissionOverrideSettings
    {
        Default,
        BedAndIsaBuy
    }
}
