/*
 * A combo box that, when constructed, lists the Name values of the Path entries in a patcher
 * configuration file one directory above the current working directory. If the file is absent, the
 * list stays empty. The XML is loaded with external resolution off, and the PatcherLocations
 * section is found by XPath. That markup is then walked with a streaming reader that collects
 * names and skips descriptions and folders.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace L2.CommonControls
{
    public class PatcherCombo : ComboBox
    {
        /// <summary>
        /// Left null when the config file does not exist.
        /// </summary>
        private List<string> listOfPatchLocations;

        public PatcherCombo()
        {
            // A relative path, so it resolves against the process's current directory, not the
            // executable's folder.
            if (File.Exists(@"..\L2Patcher.config.xml"))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the document from fetching external entities or DTDs.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(@"..\L2Patcher.config.xml");

                listOfPatchLocations = ProcessPatcherLocations(xmlDoc);
                
                foreach (string strLoc in listOfPatchLocations)
                {
                    Items.Add(strLoc);
                }
            }
        }

        private static List<string> ProcessPatcherLocations(XmlDocument theXMLfile)
        {
            var nodeExpansions = new List<string>();

            // If this path is absent, the method returns an empty list.
            XmlNode sectionNode = theXMLfile.SelectSingleNode("/Root/MacroExpansions/PatcherLocations");

            if (sectionNode != null)
            {
                // The section is re-read from its OuterXml so the reader sees only the
                // PatcherLocations subtree; a DTD raises an exception and whitespace nodes are
                // dropped.
                using (var reader = new XmlTextReader(new StringReader(sectionNode.OuterXml)))
                {
                    reader.DtdProcessing = DtdProcessing.Prohibit;
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "PatcherLocations")
                            // At the end of this element
                            break;

                        // Process elements
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                            // Within a Path only Name contributes; Description and Folder are read
                            // up to their end tags and discarded, and other child elements are
                            // passed over by the enclosing loop.
                            case "Path":
                                while (reader.Read())
                                {
                                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Path")
                                        // At the end of this element
                                        break;

                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        switch (@reader.Name)
                                        {
                                        case "Name":
                                            while (reader.Read())
                                            {
                                                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Name")
                                                    // At the end of this element
                                                    break;
                                                // Adds the value of every node before the closing
                                                // Name tag, normally its single text node;
                                                // <Name>Live</Name> adds "Live".
                                                nodeExpansions.Add(reader.Value);
                                            }
                                            break;
                                        case "Description":
                                            while (reader.Read())
                                            {
                                                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Description")
                                                    // At the end of this element
                                                    break;
                                            }
                                            break;
                                        case "Folder":
                                            while (reader.Read())
                                            {
                                                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Folder")
                                                    // At the end of this element
                                                    break;
                                            }
                                            break;
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }
                }
            }
            return nodeExpansions;
        }
    }
}
