/*
 * Plugin parameters for an InstrumentDefinitionOTC instrument. Its type name is the registration
 * key and also the type used when wrapping OTC_NEW data. CreateInstance takes a definition or a
 * symbol, and the base class resolves the symbol and keeps the instrument current.
 */
using System.Windows.Forms;

using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.PluginParams
{
    public class OTCPluginParameters : InstrumentDefinitionPluginParameters 
    {
        protected OTCPluginParameters(InstrumentDefinitionClass def, string AdditionalParams)
            : base(def,AdditionalParams)
        {
            // Already saved and persisted InstrumentDefinition in Base class as Symbol
            
        }
        protected OTCPluginParameters(string def,string AdditionalParams)
            : base(def,AdditionalParams)
        {
            // New instrument, only having a string containing the symbol of the new instrument
        }

        /// <summary>
        /// Null when nothing is resolved, after a deletion, or when the instrument is not an
        /// InstrumentDefinitionOTC.
        /// </summary>
        public InstrumentDefinitionOTC MyInstrument
        {
            get { return Instrument as InstrumentDefinitionOTC; }
        }

        public static string MyType()
        {
            return typeof(InstrumentDefinitionOTC).AssemblyQualifiedName;
        }

        /// <summary>
        /// A definition contributes only its Symbol, and a string comes from restoring persisted
        /// data; any other argument gives null.
        /// </summary>
        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            if (o is InstrumentDefinitionClass)
            {
                return new OTCPluginParameters(o as InstrumentDefinitionClass, AdditionalParameters );
            }
            else if (o is string)
            {
                return new OTCPluginParameters(o as string, AdditionalParameters );
            }
            else
                return null;
        }
    }
}
