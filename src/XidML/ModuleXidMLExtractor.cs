using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.XidML.Instrumentation;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Builds a new XidML file that holds instruments of a file together with the parameters,
    /// units, packages and links they use.
    /// </summary>
    internal static class ModuleXidMLExtractor
    {
        /// <summary>
        /// For each kind of used component: the element whose text names it, its component type,
        /// and where the copied XML already defines components of that kind.
        /// </summary>
        private static readonly string[,] References =
        {
            { "ParameterReference", "ParameterSet", "//Parameter/@Name" },
            { "ParameterUnitReference", "ParameterUnitSet", "//ParameterUnit/@Name" },
            { "PackageReference", "PackageSet", "//PackageSet/*/@Name | //Link/Packages/*/@Name" },
            { "LinkReference", "DataLinkSet", "//Link/@Name" },
        };

        public static IXidMLFile GetModuleXML(XidMLFile xidMLFile, string instrumentName)
        {
            return GetModuleXML(xidMLFile, new List<string> { instrumentName });
        }

        /// <summary>
        /// Names that are not in the file are passed over.
        /// </summary>
        public static IXidMLFile GetModuleXML(XidMLFile xidMLFile, List<string> instrumentNames)
        {
            List<string> instruments = new List<string>();
            foreach (string instrumentName in instrumentNames)
            {
                IFtiComponent instrument = xidMLFile.GetNamedComponent(instrumentName, "InstrumentSet");
                if (instrument != null)
                {
                    instruments.Add(GetComponentXml(instrument));
                }
            }
            return CreateModuleFile(xidMLFile, instruments);
        }

        /// <summary>
        /// The instrument is copied with the given channels in place of its own.
        /// </summary>
        public static IXidMLFile GetClonedModuleXML(XidMLFile xidMLFile, IEnumerable<IChannel> channels, string instrumentName)
        {
            XmlDocument instrumentDocument = new XmlDocument();
            instrumentDocument.LoadXml(GetComponentXml(xidMLFile.GetNamedComponent(instrumentName, "InstrumentSet")));
            XmlElement instrument = instrumentDocument.DocumentElement;
            XmlNode channelsNode = instrument.SelectSingleNode("./Channels") ?? instrument.AppendChild(instrumentDocument.CreateElement("Channels"));
            foreach (XmlNode channel in channelsNode.SelectNodes("./Channel").Cast<XmlNode>().ToList())
            {
                channelsNode.RemoveChild(channel);
            }
            foreach (IChannel channel in channels)
            {
                channelsNode.CreateNavigator().AppendChild(((IXidMLObject)channel).GetXPathNavigator().OuterXml);
            }
            return CreateModuleFile(xidMLFile, new List<string> { instrument.OuterXml });
        }

        private static string GetComponentXml(IFtiComponent component)
        {
            return component.GetXPathNavigator().OuterXml;
        }

        /// <summary>
        /// Copies the instruments into a new document, then each component their XML names and
        /// does not define itself, and again for what those copies name; the document is then read
        /// as a XidML file of the source's version.
        /// </summary>
        private static IXidMLFile CreateModuleFile(XidMLFile xidMLFile, List<string> instruments)
        {
            XidMLComponentInfo componentInfo = new XidMLComponentInfo();
            string[] componentTypes = { "ParameterSet", "ParameterUnitSet", "InstrumentSet", "PackageSet", "DataLinkSet" };
            XmlDocument document = new XmlDocument();
            document.LoadXml(string.Format("<xidml Version='{0}'/>", xidMLFile.XidMLVersion));
            foreach (string componentType in componentTypes)
            {
                // Lists of one class, such as parameters and units, share its element.
                string listXPath = componentInfo.GetBaseComponentListXPath(componentType);
                XmlNode classNode = document.SelectSingleNode(listXPath.Substring(0, listXPath.LastIndexOf('/')));
                if (classNode == null)
                {
                    document.DocumentElement.CreateNavigator().AppendChild(componentInfo.GetBaseComponentXMLString(componentType));
                }
                else
                {
                    classNode.CreateNavigator().AppendChild(componentInfo.GetComponentSubclassXMLString(componentType));
                }
            }

            XPathNavigator instrumentList = document.SelectSingleNode(componentInfo.GetBaseComponentListXPath("InstrumentSet")).CreateNavigator();
            foreach (string instrument in instruments)
            {
                instrumentList.AppendChild(instrument);
            }

            bool added = true;
            while (added)
            {
                added = false;
                for (int i = 0; i < References.GetLength(0); i++)
                {
                    XPathNavigator list = document.SelectSingleNode(componentInfo.GetBaseComponentListXPath(References[i, 1])).CreateNavigator();
                    foreach (XmlNode reference in document.SelectNodes("//" + References[i, 0]).Cast<XmlNode>().ToList())
                    {
                        string name = reference.InnerText;
                        if (document.SelectNodes(References[i, 2]).Cast<XmlNode>().Any(n => n.Value == name))
                        {
                            continue;
                        }
                        IFtiComponent component = xidMLFile.GetNamedComponent(name, References[i, 1]);
                        if (component != null)
                        {
                            list.AppendChild(GetComponentXml(component));
                            added = true;
                        }
                    }
                }
            }

            // Kinds the module does not use are left out of the document.
            foreach (string componentType in componentTypes)
            {
                XmlNode list = document.SelectSingleNode(componentInfo.GetBaseComponentListXPath(componentType));
                if (!list.HasChildNodes)
                {
                    XmlNode classNode = list.ParentNode;
                    classNode.RemoveChild(list);
                    if (!classNode.HasChildNodes)
                    {
                        document.DocumentElement.RemoveChild(classNode);
                    }
                }
            }

            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            stream.Position = 0;
            return new XidMLFileReader(xidMLFile.Version).ReadFile(stream);
        }
    }
}
