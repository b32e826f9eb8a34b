/*
 * Plugin parameters for an InstrumentDefinitionHS instrument, keyed in PluginFactory by that
 * type's assembly-qualified name, which is also used when wrapping HS_NEW data. CreateInstance
 * takes a definition or a symbol string, and the base class resolves the symbol into a live
 * instrument and tracks its updates.
 */
using System.Windows.Forms;

using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.PluginParams
{
    public class HSPluginParameters : InstrumentDefinitionPluginParameters 
    {
        protected HSPluginParameters(InstrumentDefinitionClass def, string AdditionalParams)
            :base(def,AdditionalParams)
        {
            // Already saved and persisted InstrumentDefinition in Base class as Symbol
            
        }
        protected HSPluginParameters(string def,string AdditionalParams)
            : base(def,AdditionalParams)
        {
            // New instrument, only having a string containing the symbol of the new instrument
        }

        /// <summary>
        /// Null when nothing is resolved, after a deletion, or when the instrument is not an
        /// InstrumentDefinitionHS.
        /// </summary>
        public InstrumentDefinitionHS MyInstrument
        {
            get { return Instrument as InstrumentDefinitionHS; }
        }

        public static string MyType()
        {
            return typeof(InstrumentDefinitionHS).AssemblyQualifiedName;
        }

        /// <summary>
        /// A definition contributes only its Symbol, and a string is the form the factory passes
        /// when restoring persisted data; any other argument gives null.
        /// </summary>
        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            if (o is InstrumentDefinitionClass)
            {
                return new HSPluginParameters(o as InstrumentDefinitionClass, AdditionalParameters );
            }
            else if (o is string)
            {
                return new HSPluginParameters(o as string, AdditionalParameters);
            }
            else
                return null;
        }
    }
}
