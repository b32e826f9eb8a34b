/*
 * Tells whether an instrument has a key investors information document, updates the document link,
 * and exposes visibility.
 */
using L2.Business;

namespace L2.CommonControls.KeyInvestorsInformation
{
    public interface IKeyInvestorsInformationHandler
    {
        void UpdateKeyInvestorsInformationDocumentLink(bool hasKiid, InstrumentDefinitionClass instrument);
        bool HasKeyInvestorsInformationDocument(InstrumentDefinitionClass newInstrument);
        bool Visible { get; set; }
    }
}
