/*
 * Shared constants for deal tickets: a config key, exchange names, a data id prefix and the
 * tranche selector's minimum quantity.
 */
namespace L2.CommonControls.DealTicket.Common
{
    public static class Consts
    {
        public const string CONFIG_NAME_EXPANDED_MINI_POSITIONS = "ExpandedMiniPositions";
        public const string PRIMARY_EXCHANGE = "[PRIMARY]";
        public const string HYBRID_EXCHANGE = "Hybrid";
        public const string DATAID_EQUITIES_FORM = "EquitiesForm-";
        public const int TrancheSelectorMinQuantity = 18;
    }
}
