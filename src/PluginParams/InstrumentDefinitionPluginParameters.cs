/*
 * Base for instrument plugin parameters. It keeps a symbol, asks its own
 * InstrumentDefinition_Handler to resolve that symbol into an instrument, and listens to the
 * handler so the instrument follows later updates and deletions, passing each change on through
 * InstrumentUpdateEvent. Dispose detaches from the handler and disposes it. PersistentData writes
 * a type name and symbol as the XML that PluginFactory reads back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using L2.Business;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.PluginParams
{
    public class InstrumentDefinitionPluginParameters:PluginParameters,IDisposable
    {
        #region Events

        /// <summary>
        /// Raised for each instrument update or deletion the handler reports, after Instrument has
        /// been adjusted.
        /// </summary>
        public event MethodInvoker InstrumentUpdateEvent;
        #endregion

        private InstrumentDefinition_Handler _handler = new InstrumentDefinition_Handler(InstrumentDefinitionService.Instance);
        private InstrumentDefinitionClass _instrument = null;

        /// <summary>
        /// The symbol is what gets persisted through Parameters, and the instrument is looked up
        /// from it.
        /// </summary>
        private string _strSymbol = null;

        private bool disposed = false;

        protected InstrumentDefinitionPluginParameters(InstrumentDefinitionClass def, string AdditionalParameters)
            : base(AdditionalParameters)
        {
            // Subscribes before AddInstrument, so updates from that call onward reach this object.
            // Only def.Symbol is kept, and Instrument becomes whatever AddInstrument returns for
            // it; a null def leaves both Symbol and Instrument null.
            _handler.InstrumentUpdateEvent += new InstrumentDefinition_Handler.InstrumentUpdateDelegate(_handler_InstrumentUpdateEvent);

            if (def != null)
            {
                _strSymbol = def.Symbol;

                Instrument = _handler.AddInstrument(_strSymbol);
            }
        }

        protected InstrumentDefinitionPluginParameters(string strSymbol,string AdditionalParameters)
            : base(AdditionalParameters)
        {
            _handler.InstrumentUpdateEvent += new InstrumentDefinition_Handler.InstrumentUpdateDelegate(_handler_InstrumentUpdateEvent);

            if (strSymbol != null)
            {
                _strSymbol = strSymbol;


                Instrument = _handler.AddInstrument(_strSymbol);
            }
        }

        ~InstrumentDefinitionPluginParameters()
        {
            Dispose(false);
        }

        // Use C# destructor syntax for finalization code.
        //This destructor will run only if the Dispose method 
        //does not get called.
        //It gives your base class the opportunity to finalize.
        //Do not provide destructors in types derived from this class.

        private void _handler_InstrumentUpdateEvent(IUpdate Update)
        {
            // Updates of any other type are ignored and raise nothing.
            InstrumentDefinitionUpdate u = Update as InstrumentDefinitionUpdate;

            if (u != null)
            {
                if (u.Deleted)
                {
                    _instrument = null;
                }
                else
                {
                    // An existing instrument is never replaced by an update; only an empty slot is
                    // filled, such as after a deletion or a null result from AddInstrument.
                    if (_instrument == null)
                    {
                        _instrument = u.Instrument;
                    }
                }

                if (InstrumentUpdateEvent != null)
                {
                    InstrumentUpdateEvent();
                }

            }
        }

        protected string Type
        {
            get
            {
                // Looks up a public method named MyType on the runtime type and invokes it with no
                // target, since each MyType shown is static and parameterless; on
                // FXPluginParameters this yields InstrumentDefinitionForex's assembly-qualified
                // name.
                return
                    GetType().GetMethod("MyType").Invoke(null, null) as string;
            }
        }

        public string Symbol
        {
            get { return _strSymbol; }
        }

        public InstrumentDefinitionClass Instrument
        {
            get { return _instrument; }
            set { _instrument = value; }
        }

        public void Dispose()
        {
            Dispose(true);
            // Take yourself off of the finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool p)
        {
            // The flag makes a second call do nothing; both the Dispose path and the finalizer
            // path detach from the handler and dispose it.
            if (!disposed)
            {
                disposed = true;
                _handler.InstrumentUpdateEvent -= new InstrumentDefinition_Handler.InstrumentUpdateDelegate(_handler_InstrumentUpdateEvent);
                _handler.Dispose();

            }

        }

        public override string Parameters
        {
            get
            {
                // Never null: a missing symbol comes back as an empty string.
                if (string.IsNullOrEmpty(_strSymbol)) return "";
                else return _strSymbol;
            }
        }

        /// <summary>
        /// The root name PersistantData, spelled this way, and the child order FullyQualifiedName
        /// then Symbol must match what PluginFactory.CreateInstance reads. Example: a type name T
        /// and EURUSD give an indented PersistantData element holding those two children.
        /// </summary>
        public static string PersistentData(string FullyQualifiedName,string strSymbol)
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlTextWriter xmw = new XmlTextWriter(sw))
                {
                    xmw.Formatting = Formatting.Indented;
                    xmw.WriteStartElement("PersistantData");

                    xmw.WriteElementString("FullyQualifiedName", FullyQualifiedName);
                    xmw.WriteElementString("Symbol", strSymbol);

                    xmw.WriteEndElement();
                }
                return sw.ToString();
            }
        }


    }
}
