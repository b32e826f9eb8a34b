/*
 * Plugin parameters for an InstrumentDefinitionOTCBinary instrument. The class is internal, but
 * PluginFactory still registers its creator. CreateInstance accepts a definition or a symbol
 * string, and the base class resolves the instrument and keeps it current.
 */
using System.Windows.Forms;

using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.PluginParams
{
    class OTCBinaryPluginParameters : InstrumentDefinitionPluginParameters
    {
        protected OTCBinaryPluginParameters(InstrumentDefinitionClass def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // Already saved and persisted InstrumentDefinition in Base class as Symbol

        }
        protected OTCBinaryPluginParameters(string def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // New instrument, only having a string containing the symbol of the new instrument
        }

        /// <summary>
        /// Null when nothing is resolved, after a deletion, or when the instrument is of another
        /// type.
        /// </summary>
        public InstrumentDefinitionOTCBinary MyInstrument
        {
            get { return Instrument as InstrumentDefinitionOTCBinary; }
        }

        public static string MyType()
        {
            return typeof(InstrumentDefinitionOTCBinary).AssemblyQualifiedName;
        }

        /// <summary>
        /// A definition or a string picks the matching constructor, and any other argument gives
        /// null.
        /// </summary>
        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            if (o is InstrumentDefinitionClass)
            {
                return new OTCBinaryPluginParameters(o as InstrumentDefinitionClass, AdditionalParameters);
            }
            else if (o is string)
            {
                return new OTCBinaryPluginParameters(o as string, AdditionalParameters);
            }
            else
                return null;
        }
    }
}
