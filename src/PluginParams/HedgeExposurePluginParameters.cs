/*
 * Forex plugin parameters that keep the ExposureHedgeDefinition they were built from and hand it
 * back with the current instrument written into it. PluginFactory stores this creator under
 * ExposureHedgeDefinition.MyType(), not under this class's own MyType.
 */
using L2.Business;
using L2.Business.Hedging;
using L2.GeneralFunctionLibrary;
using System.Windows.Forms;

namespace L2.CommonControls.PluginParams
{
    public class HedgeExposurePluginParameters : FXPluginParameters
    {
        

        /// <summary>
        /// Only the ExposureHedgeDefinition constructor sets this; the other two constructors leave
        /// it null.
        /// </summary>
        private ExposureHedgeDefinition _hedgeFromExposureDefinition;

        protected HedgeExposurePluginParameters(InstrumentDefinitionClass def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // Already saved and persisted InstrumentDefinition in Base class as Symbol
        }
        protected HedgeExposurePluginParameters(string def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // New instrument, only having a string containing the symbol of the new instrument
        }
        protected HedgeExposurePluginParameters(ExposureHedgeDefinition def, string AdditionalParams)
            : this(def.InstrumentDefinition, AdditionalParams)
        {
            _hedgeFromExposureDefinition = def;
        }

        public ExposureHedgeDefinition HedgeFromExposureDefinition
        {
            get 
            {
                // Writes the live instrument back into the stored definition on every read, so the
                // definition returned carries the latest resolved instrument, or null after a
                // deletion.
                _hedgeFromExposureDefinition.InstrumentDefinition = Instrument;
                return _hedgeFromExposureDefinition;
            }
        }


        public new static string MyType()
        {
            return typeof(InstrumentDefinitionForex).AssemblyQualifiedName;
        }

        /// <summary>
        /// Accepts only an ExposureHedgeDefinition; a string or an instrument definition gives
        /// null.
        /// </summary>
        internal new static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            if (o is ExposureHedgeDefinition)
            {
                return new HedgeExposurePluginParameters(o as ExposureHedgeDefinition, AdditionalParameters);
            }
            else
                return null;
        }
    }
}
