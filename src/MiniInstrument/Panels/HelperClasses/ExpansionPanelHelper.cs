/*
 * Reads a panel's saved expand or collapse state for one instrument from the central config
 * options, keyed by panel name and symbol.
 */
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.GeneralFunctionLibrary;
using System;
using System.Windows.Forms;
namespace L2.CommonControls.MiniInstrument.Panels.HelperClasses
{
    public static class ExpansionPanelHelper
    {
        #region method definitions
        public static SectionControl.State GetExpansionStateFromOptions(string panelName, InstrumentDefinitionClass instrument)
        {
            if (!string.IsNullOrEmpty(instrument?.Symbol))
            {
                // The key is the panel name, an underscore, then the symbol: panel "Chart" with
                // symbol "VOD" reads the option "Chart_VOD".
                string expansionState = CentralConfigOptionRepository.Instance.GetOption(panelName + "_" + instrument.Symbol);
                var result = Enum.TryParse(expansionState, out SectionControl.State parsedState);

                if (result)
                {
                    return parsedState;
                }
            }
            // This is the fallback when the symbol is missing or the stored value does not parse
            // as a State.
            return SectionControl.State.Contracted;
        }
        #endregion

    }

}
