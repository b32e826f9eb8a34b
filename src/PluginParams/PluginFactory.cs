/*
 * Singleton that turns a business object or a persisted string into the matching plugin parameters
 * object. The constructor maps each supported type's assembly-qualified name to a creator.
 * CreateInstance tries an exact type match, then a base-class match, and finally treats a string
 * as persisted XML, wrapping a bare symbol first and reading the type name and symbol back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using L2.Business;
using L2.Business.Hedging;
using L2.Business.OrderManager.Orders;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls.PluginParams
{
    public class PluginFactory
    {
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so two registrations reporting the same type
        /// name would make construction of the singleton fail.
        /// </summary>
        private Dictionary<string,Creator> _Map = new Dictionary<string,Creator>();
        

        public static PluginFactory Instance
        {
            get { return _instance; }
        }

        protected PluginFactory()
        {

            _Map.Add(HSPluginParameters.MyType(),new Creator(HSPluginParameters.CreateInstance));
            _Map.Add(OTCBinaryPluginParameters.MyType(), new Creator(OTCBinaryPluginParameters.CreateInstance));
            _Map.Add(OTCPluginParameters.MyType(), new Creator(OTCPluginParameters.CreateInstance));
            _Map.Add(FXPluginParameters.MyType(), new Creator(FXPluginParameters.CreateInstance));
            _Map.Add(OTCPluginParamerersEx.MyType(), new Creator(OTCPluginParamerersEx.CreateInstance));
            _Map.Add(BaseOrderPluginParameters.MyType(), new Creator(BaseOrderPluginParameters.CreateInstance));
            _Map.Add(WorkingPositionPluginParameters.MyType(), new Creator(WorkingPositionPluginParameters.CreateInstance));
            _Map.Add(MultipleOrderPluginParameters.MyType(), new Creator(MultipleOrderPluginParameters.CreateInstance));
            _Map.Add(ExposureHedgeDefinition.MyType(), new Creator(HedgeExposurePluginParameters.CreateInstance));
        }

        /// <summary>
        /// o must not be null, because its type is read first; ctType only affects the string path,
        /// where it decides how a bare symbol is wrapped.
        /// </summary>
        public PluginParameters CreateInstance(object o, string AdditionalParameters, string ctType)
        {
            Creator c;

            // Example: an InstrumentDefinitionForex hits its own key here, while a subclass of it
            // falls through to the loop below.
            if (_Map.TryGetValue(o.GetType().AssemblyQualifiedName, out c))
            {
                return c(o, AdditionalParameters);
            }
            else
            {
                // Each key is loaded with throwOnError set, and the loop sits outside the try, so
                // an unloadable key throws out of this method instead of being skipped. The first
                // entry met whose type is a base class of o wins.
                foreach (KeyValuePair<string, Creator> kvpair in _Map)
                {
                    // check for Type or as super class
                    Type key = Type.GetType(kvpair.Key, true, true);
                    if (o.GetType().IsSubclassOf(key))
                    {
                        return kvpair.Value(o, AdditionalParameters);
                    }
                }
                    try
                    {
                        // This is an OLD type of persisted Layout.
                        string strData = o as string;
                        // Persisted data arrives as a string and is handled here; any non-string
                        // argument with no match skips to return null.
                        if (strData != null)
                        {
                            PreTranslateData(ref strData, ctType);
                            
                            string FullyQualifiedName = null;
                            string strSymbol = null;

                            // Parsed as an element fragment, so the text needs no XML declaration.
                            using (XmlTextReader xmlr = new XmlTextReader(strData,XmlNodeType.Element,null))
                            {
                                xmlr.DtdProcessing = DtdProcessing.Prohibit;
                                xmlr.XmlResolver = null;
                                while (xmlr.Read())
                                {
                                    if (xmlr.Name == "PersistantData" && xmlr.NodeType == XmlNodeType.Element && !xmlr.IsEmptyElement)
                                    {
                                        // Steps past the start tag; ReadElementString then skips
                                        // the indenting whitespace and must find
                                        // FullyQualifiedName followed by Symbol, throwing
                                        // otherwise.
                                        xmlr.Read();
                                        FullyQualifiedName = xmlr.ReadElementString("FullyQualifiedName");
                                        strSymbol = xmlr.ReadElementString("Symbol");
                                    }
                                }
                            }

                            // With no PersistantData element the name is still null and GetType
                            // throws; this and any other failure in the block is logged, and the
                            // method returns null.
                            Type t = Type.GetType(FullyQualifiedName, true, true);

                            // Only an exact type match counts here, and the creator receives the
                            // symbol string, so each class's string constructor is used.
                            foreach (KeyValuePair<string, Creator> kvpair in _Map)
                            {
                                Type key = Type.GetType(kvpair.Key, true, true);
                                if (t.Equals(key))
                                {
                                    return kvpair.Value(strSymbol, AdditionalParameters);
                                }
                            }
                        }
                    }
                    catch (Exception e) 
                    {
                        Logger.LogError("Error creating plugin for Form", e);
                    }
                
                return null;
            }
        }

        /// <summary>
        /// Data already holding a PersistantData element passes unchanged, as does data whose
        /// ctType is not one of the three cases. Example: FX_NEW with EURUSD becomes a
        /// PersistantData element naming InstrumentDefinitionForex with Symbol EURUSD.
        /// </summary>
        private void PreTranslateData(ref string strData,string ctType)
        {
            if (strData.Contains("<PersistantData>")) return;        

            switch (ctType)
            {
                case "FX_NEW":
                    strData = InstrumentDefinitionPluginParameters.PersistentData(FXPluginParameters.MyType(), strData);
                    break;

                case "HS_NEW":
                    strData = InstrumentDefinitionPluginParameters.PersistentData(HSPluginParameters.MyType(), strData);
                    break;

                case "OTC_NEW":
                    strData = InstrumentDefinitionPluginParameters.PersistentData(OTCPluginParameters.MyType(), strData);
                    break;
            }
        }

        protected delegate PluginParameters Creator(object o,string AdditionalParameters);

        /// <summary>
        /// Built by the static initializer, so the registrations in the constructor are in place
        /// before Instance is first read.
        /// </summary>
        static PluginFactory _instance = new PluginFactory();
    }
}
