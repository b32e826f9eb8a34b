/*
 * Lets a caller push a new instrument definition and toggle whether the search is editable.
 */
using L2.Business;

namespace L2.CommonControls.TradeInput.InstrumentSearchControl
{
    public interface ITradeInputInstrumentSearch
    {
        void UpdateInstrument(InstrumentDefinitionClass instrumentDefinition);
        void UpdateEditability(bool isEditable);
    }
}
