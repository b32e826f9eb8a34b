/*
 * Plugin parameters for a forex instrument, built from an existing definition, a bare symbol or an
 * exposure hedge definition. CreateInstance picks the constructor by the runtime type of its
 * argument. The base class turns the symbol into a live instrument and tracks it, and MyType gives
 * the key PluginFactory stores the creator under; the factory also uses it when wrapping FX_NEW
 * data.
 */
using System.Windows.Forms;
using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;
using L2.Business.OrderManager.Orders;
using L2.Business.OrderManager;
using L2.Business.Hedging;

namespace L2.CommonControls.PluginParams
{
    public class FXPluginParameters : InstrumentDefinitionPluginParameters
    {

        protected FXPluginParameters(InstrumentDefinitionClass def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // Already saved and persisted InstrumentDefinition in Base class as Symbol
        }
        protected FXPluginParameters(string def, string AdditionalParams)
            : base(def, AdditionalParams)
        {
            // New instrument, only having a string containing the symbol of the new instrument
        }
        /// <summary>
        /// Chains with the hedge definition's InstrumentDefinition, so only that definition's
        /// Symbol is kept; a null def throws here.
        /// </summary>
        protected FXPluginParameters(ExposureHedgeDefinition def,string AdditionalParams)
            : this(def.InstrumentDefinition,AdditionalParams)
        {
        }

        /// <summary>
        /// Null when no instrument has been resolved, after a deletion, or when the instrument is
        /// not an InstrumentDefinitionForex.
        /// </summary>
        public InstrumentDefinitionForex MyInstrument
        {
            get { return Instrument as InstrumentDefinitionForex; }
        }


        public static string MyType()
        {
            return typeof(InstrumentDefinitionForex).AssemblyQualifiedName;
        }

        internal static PluginParameters CreateInstance(object o, string AdditionalParameters)
        {
            // ExposureHedgeDefinition is tested before InstrumentDefinitionClass; any argument of
            // another type gives null.
            if (o is ExposureHedgeDefinition)
            {
                return new FXPluginParameters(o as ExposureHedgeDefinition,AdditionalParameters);
            }
            else if (o is InstrumentDefinitionClass)
            {
                return new FXPluginParameters(o as InstrumentDefinitionClass, AdditionalParameters);
            }
            else if (o is string)
            {
                return new FXPluginParameters(o as string, AdditionalParameters);
            }
            else
                return null;
        }
    }
}
