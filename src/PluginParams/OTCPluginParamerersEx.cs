/*
 * Plugin parameters built from an InstrumentDefinitionEx wrapper. The wrapper's inner instrument
 * supplies the symbol, and the resolved instrument is handed back wrapped again in a new
 * InstrumentDefinitionEx.
 */
using System.Windows.Forms;

using L2.Business;
using L2.Business.Instruments;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;


namespace L2.CommonControls.PluginParams
{
    public class OTCPluginParamerersEx : InstrumentDefinitionPluginParameters
    {
        /// <summary>
        /// def.Instrument is read in the base call, so a null def throws before any setup.
        /// </summary>
        protected OTCPluginParamerersEx(InstrumentDefinitionEx def, string AdditionalParams)
            : base(def.Instrument, AdditionalParams)
        {
            // New Instrument
        }

        protected OTCPluginParamerersEx(string def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // New Instrument
        }

        public InstrumentDefinitionEx MyInstrument
        {
            // Each read builds a fresh wrapper around the current Instrument, so two reads never
            // return the same object.
            get { return new InstrumentDefinitionEx(Instrument); }
        }

        public static string MyType()
        {
            return typeof(InstrumentDefinitionEx).AssemblyQualifiedName;
        }

        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            // Strings are not accepted, so restoring persisted data that names this type yields
            // null.
            if (o is InstrumentDefinitionEx)
            {
                return new OTCPluginParamerersEx(o as InstrumentDefinitionEx, AdditionalParameters);
            }
            else
                return null;
        }
    }
}
