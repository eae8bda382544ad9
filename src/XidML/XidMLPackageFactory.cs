/*
 * Turns an XML package element into a typed package component. It matches the root element name
 * against a fixed series of prefixes and, for the DARv3, IRIG-106-Ch-10, MIL-STD-1553-Message and
 * iNET-X families, inspects one child element to choose the concrete class. The static entry point
 * reads the Name attribute, builds the package through a constructor or one of the private
 * helpers, and then hands the original node to the new component through StoreRootNode. The
 * helpers throw UnrecognisedPackageException for an unknown subtype and XidMLProcessingException
 * when the element they inspect is absent. The instance method ignores XML altogether and returns
 * a plain Package with a new StatusCode.
 */
using IXVIVEL.XidML.Common;
using System;
using System.Xml;
using IXVIVEL.Base;
using IXVIVEL.XML;
using System.Xml.XPath;
using System.Xml.Xsl;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    // Factory class for creating packages.
    internal class XidMLPackageFactory
    {
        // Public constructor.
        public XidMLPackageFactory()
        {
        }

        // Creates a component from an XML document. 
        // The component reference will refer to the component that has been created.
        public static void CreateComponentObsolote1(string rootElementName, string componentType, XmlNode rootNode, ref IFtiComponent component, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            // The node is checked before anything is read from it, because the Name lookup and
            // every helper query dereference it.
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }
            if (componentType == null)
            {
                throw new ArgumentNullException("componentType");
            }
            if (rootNode == null)
            {
                throw new ArgumentNullException("rootNode");
            }

            // The Name attribute becomes the component name passed to every package constructor
            // below, so all package types are named the same way.
            string compName = XML.XMLHelper.GetAttributeValue(rootNode, "Name");

            // Selection uses StartsWith rather than equality, so any root element whose name
            // begins with a listed prefix gets that package type. For example, a name such as
            // "CAN-Bus-Message-X" would still produce a CANBusMessagePackage. The prefixes are
            // tested in the order written, and the first match wins.
            if (rootElementName.StartsWith("IRIG-106-Ch-4"))
            {
                component = new IRIG106Chp4Package(rootElementName, compName, version);
            }
            else
            {
                // The remaining families are tried in a single else-if chain. The prefixes are
                // distinct enough that no shown name matches two of them; for example,
                // "IRIG-106-Ch-10" does not start with "IRIG-106-Ch-4".
                if (rootElementName.StartsWith("ARINC-429-Block"))
                {
                    component = new ARINC429BlockPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("ARINC-429-Word"))
                {
                    component = new ARINC429WordPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("CAIS"))
                {
                    component = new CAISPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("CCDL"))
                {
                    component = new CCDLPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("CAN-Bus-Message"))
                {
                    component = new CANBusMessagePackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("DARv3"))
                {
                    // DARv3 packages cannot be chosen from the root name alone, so the helper
                    // reads the first child of Properties/DataSourceType to pick the class.
                    component = CreateDARv3Package(rootElementName, rootNode, compName, version);
                }
                else if (rootElementName.StartsWith("IRIG-106-Ch-10"))
                {
                    // Chapter 10 packages are resolved from the first child of Properties/DataType
                    // rather than from the root name.
                    component = CreateChapter10Package(rootElementName, rootNode, compName, version);
                }
                else if (rootElementName.StartsWith("FCS-Message"))
                {
                    component = new FCSPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("Firewire"))
                {
                    component = new FireWirePackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("Generic"))
                {
                    component = new GenericPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("IENA-Ethernet-UDP-Basic"))
                {
                    component = new IENAEthernetPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("IRIG-Time"))
                {
                    component = new IRIGTimePackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("Memory-Storage"))
                {
                    component = new MemoryStoragePackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("MIL-STD-1553-Message"))
                {
                    // MIL-STD-1553 packages are resolved from whichever transfer-type element
                    // appears directly under the root node.
                    component = Create1553Package(rootElementName, rootNode, compName, version);
                }
                else if (rootElementName.StartsWith("Network-Transport"))
                {
                    component = new NetworkTransportPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("iNET-X"))
                {
                    // iNET-X packages are resolved from the first child of Properties/Format.
                    component = CreateiNetXPackage(rootElementName, rootNode, compName, version);
                }
                else if (rootElementName.StartsWith("Calvitec"))
                {
                    component = new CalvitecPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("RS-232-Basic"))
                {
                    component = new RS232Package(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("Snarfer"))
                {
                    component = new SnarferPackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("STANAG-3910"))
                {
                    component = new STANAG3910Package(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("TmNSDataMessage"))
                {
                    component = new TmNSMessagePackage(rootElementName, compName, version);
                }
                else if (rootElementName.StartsWith("Package"))
                {
                    // A root element named Package, or any name beginning with it, yields the base
                    // Package type.
                    component = new Package(rootElementName, compName, version);
                }
                else
                {
                    // Any root name that matches none of the prefixes stops creation here, and the
                    // component reference is left unassigned.
                    throw new UnrecognisedPackageException(
                        string.Format("Unrecognised package '{0}'", rootElementName));
                }
            }

            // Every branch that reaches this line has assigned the component, because the
            // constructors receive only names and a version. The XML content is attached
            // afterwards by storing the root node on the new component.
            component.StoreRootNode(rootNode);
        }

        /// <summary>
        /// Picks the Chapter 10 package class from the local name of the first element child of
        /// Properties/DataType. For example, a DataType that contains an element named PCM yields a
        /// Chapter10PCMFormat1Package. Only that one element name is examined, not the rest of the
        /// format.
        /// </summary>
        private static IFtiComponent CreateChapter10Package(string rootElementName, XmlNode rootNode, string componentName, SupportedXidMLVersions version)
        {
            IFtiComponent pkg = null;
            //
            // For obtaining the package type we only need locate the first child of the DataType element.
            // This saves us from interrogating the entire format part and means we don't have to 
            // have a handler for every format that the descriptors can produce.
            //
            XmlNode typeNode = rootNode.SelectSingleNode("./Properties/DataType/*[1]");

            // The path uses *[1], which selects element children only. A DataType element that is
            // missing, holds only text, or is empty therefore falls through to the exception
            // below.
            if (typeNode != null)
            {
                string format = typeNode.LocalName;
                switch (format)
                {
                    case "ARINC-429":
                        pkg = new IXVIVEL.XidML.Packages.Chapter10ARINC429Format1Package(rootElementName, componentName, version);
                        break;
                    case "MIL-STD-1553":
                        pkg = new IXVIVEL.XidML.Packages.Chapter10MILSTD1553Format1Package(rootElementName, componentName, version);
                        break;
                    case "PCM":
                        pkg = new Chapter10PCMFormat1Package(rootElementName, componentName, version);
                        break;
                    case "UART":
                        pkg = new IXVIVEL.XidML.Packages.Chapter10UARTFormat0Package(rootElementName, componentName, version);
                        break;
                    case "Analog":
                        pkg = new IXVIVEL.XidML.Packages.Chapter10AnalogFormat1Package(rootElementName, componentName, version);
                        break;
                    case "CAN":
                        pkg = new IXVIVEL.XidML.Packages.Chapter10CANFormat0Package(rootElementName, componentName, version);
                        break;
                    // ComputerGenerated data is built with the same PCM format 1 class as the PCM
                    // case.
                    case "ComputerGenerated":
                        pkg = new Chapter10PCMFormat1Package(rootElementName, componentName, version);
                        break;
                    case "Time":
                        // Format 1 is used when its element is present, otherwise format 2
                        if (rootNode.SelectSingleNode("./Properties/DataType/Time/Format_1") != null)
                        {
                            pkg = new IXVIVEL.XidML.Packages.Chapter10TimeFormat1Package(rootElementName, componentName, version);
                        }
                        else
                        {
                            pkg = new IXVIVEL.XidML.Packages.Chapter10TimeFormat2Package(rootElementName, componentName, version);
                        }
                        break;
                    // An element name outside the cases listed here is reported with that name in
                    // the message.
                    default:
                        throw new UnrecognisedPackageException(
                            string.Format("Unrecognised Chapter 10 package type '{0}'", typeNode.LocalName));
                }
            }
            else
            {
                // Raised when no element child is found under Properties/DataType, whether the
                // DataType element itself is missing or has no element children.
                throw new XidMLProcessingException(string.Format("'{0}' element expected {1}", "DataType", "DataType"));
            }

            return pkg;
        }

        /// <summary>
        /// Picks the DARv3 package class from the local name of the first element child of
        /// Properties/DataSourceType. ACQ, A429, UART and MIL-STD-1553 map directly to a class. BUS
        /// additionally needs its own DataType value.
        /// </summary>
        private static IFtiComponent CreateDARv3Package(string rootElementName, XmlNode rootNode, string componentName, SupportedXidMLVersions version)
        {
            IFtiComponent pkg = null;
            //
            // For obtaining the package type we only need locate the first child of the DataSourceType element.
            // This saves us from interrogating the entire format part and means we don't have to 
            // have a handler for every format that the descriptors can produce.
            //
            XmlNode typeNode = rootNode.SelectSingleNode("./Properties/DataSourceType/*[1]");

            if (typeNode != null)
            {
                string format = typeNode.LocalName;
                switch (format)
                {
                    case "ACQ":
                        pkg = new DARv3ACQPackage(rootElementName, componentName, version);
                        break;
                    case "A429":
                        pkg = new IXVIVEL.XidML.Packages.DARv3ARINC429Package(rootElementName, componentName, version);
                        break;
                    case "UART":
                        pkg = new IXVIVEL.XidML.Packages.DARv3UARTPackage(rootElementName, componentName, version);
                        break;
                    case "MIL-STD-1553":
                        pkg = new IXVIVEL.XidML.Packages.DARv3MILSTD1553Package(rootElementName, componentName, version);
                        break;
                    // A BUS source is the only case that carries data into the new package. The
                    // text of BUS/DataType, for example UINT16, is copied into the Datatype
                    // property of the DARv3BusPackage.
                    case "BUS":
                        XmlNode datatypeNode = rootNode.SelectSingleNode("./Properties/DataSourceType/BUS/DataType");
                        if (datatypeNode != null)
                        {
                            // IsNullOrWhiteSpace means that a DataType element containing only
                            // spaces or newlines is rejected, in the same way as an empty one.
                            if (!string.IsNullOrWhiteSpace(datatypeNode.InnerText))
                            {
                                pkg = new IXVIVEL.XidML.Packages.DARv3BusPackage(rootElementName, componentName, version)
                                {
                                    Datatype = datatypeNode.InnerText
                                };
                            }
                            else
                            {
                                throw new XidMLProcessingException("'DataType' element cannot be empty in " +
                                    "BUS element in package " + componentName);
                            }
                        }
                        else
                        {
                            // A BUS element without a DataType child is an error here rather than
                            // producing a package with no data type.
                            throw new XidMLProcessingException("'DataType' element expected in " +
                                "BUS element in package " + componentName);
                        }

                        break;
                    default:
                        throw new UnrecognisedPackageException(
                            string.Format("Unrecognised DARv3 package type '{0}'", typeNode.LocalName));
                }
            }
            else
            {
                // Raised when Properties/DataSourceType is missing or has no element child to
                // identify the source type.
                throw new XidMLProcessingException(string.Format("'{0}' element expected {1}", "DataSourceType", "DataSourceType"));
            }

            return pkg;
        }

        /// <summary>
        /// Chooses the MIL-STD-1553 message class from the first direct child of the root node
        /// whose local name is one of ten transfer types. Unlike the other helpers, it does not
        /// look under Properties.
        /// </summary>
        private static IFtiComponent Create1553Package(string rootElementName, XmlNode rootNode, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            FtiComponent pkg = null;
            //
            // For obtaining the package type we only need to identify the first known element as specified by the descriptors
            // This saves us from interrogating the entire format part and means we don't have to 
            // have a handler for every format that the descriptors can produce.
            //
            string xPath = "./*[local-name(.)= 'BusControllerToRemoteTerminal'";
            // The XPath predicate is built as one or-chain over local-name(), so a namespace
            // prefix on these elements does not affect the match. If several listed elements are
            // present, SelectSingleNode returns the first one in document order.
            xPath += " or local-name(.) = 'RemoteTerminalToBusController'";
            xPath += " or local-name(.) = 'RemoteTerminalToRemoteTerminal'";
            xPath += " or local-name(.) = 'BusControllerToAllRemoteTerminals'";
            xPath += " or local-name(.) = 'RemoteTerminalToAllRemoteTerminals'";
            xPath += " or local-name(.) = 'ModeNoData'";
            xPath += " or local-name(.) = 'ModeTransmitData'";
            xPath += " or local-name(.) = 'ModeReceiveData'";
            xPath += " or local-name(.) = 'BroadcastModeNoData'";
            xPath += " or local-name(.) = 'BroadcastModeReceiveData']";

            XmlNode typeNode = rootNode.SelectSingleNode(xPath);

            // Each listed local name maps to exactly one message class, and the comparisons are
            // case-sensitive string equality.
            if (typeNode != null)
            {
                if (typeNode.LocalName.Equals("BusControllerToRemoteTerminal"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553BusControllerToRemoteTerminalPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("RemoteTerminalToBusController"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553RemoteTerminalToBusControllerPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("RemoteTerminalToRemoteTerminal"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553RemoteTerminalToRemoteTerminalPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("BusControllerToAllRemoteTerminals"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553BusControllerToAllRemoteTerminalsPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("RemoteTerminalToAllRemoteTerminals"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("ModeNoData"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553ModeNoDataPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("ModeReceiveData"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553ModeReceiveDataPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("ModeTransmitData"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553ModeTransmitDataPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("BroadcastModeNoData"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553BroadcastModeNoDataPackage(rootElementName, componentName, version);
                }
                else if (typeNode.LocalName.Equals("BroadcastModeReceiveData"))
                {
                    pkg = new IXVIVEL.XidML.Packages.MILSTD1553BroadcastModeReceiveDataPackage(rootElementName, componentName, version);
                }
                else
                {
                    throw new UnrecognisedPackageException(
                        string.Format("Unrecognised MIL-STD-1553 package type '{0}'", typeNode.LocalName));
                }
            }
            else
            {
                // The message includes the full XPath that was tried, so the list of accepted
                // element names appears in the error.
                throw new XidMLProcessingException(string.Format("'{0}' element expected {1}", "Format", xPath));
            }

            return pkg;
        }

        /// <summary>
        /// Picks the iNET-X package class from the local name of the first element child of
        /// Properties/Format. The accepted subtypes are BitStream, Placed, ParserAligned, Event,
        /// Block and Analog.
        /// </summary>
        private static IFtiComponent CreateiNetXPackage(string rootElementName, XmlNode rootNode, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            IFtiComponent pkg = null;
            //
            // For obtaining the package type we only need locate the first child of the Format element.
            // This saves us from interrogating the entire format part and means we don't have to 
            // have a handler for every format that the descriptors can produce.
            //
            XmlNode typeNode = rootNode.SelectSingleNode("./Properties/Format/*[1]");
            if (typeNode != null)
            {
                string format = typeNode.LocalName;
                switch (format)
                {
                    case "BitStream":
                        pkg = new xNetBitStreamPackage(rootElementName, componentName, version);

                        break;
                    case "Placed":
                        pkg = new xNetPlacedPackage(rootElementName, componentName, version);

                        break;
                    case "ParserAligned":
                        pkg = new xNetParserAlignedPackage(rootElementName, componentName, version);

                        break;
                    case "Event":
                        pkg = new xNetEventPackage(rootElementName, componentName, version);

                        break;
                    case "Block":
                        pkg = new xNetBlockPackage(rootElementName, componentName, version);

                        break;

                    // An Analog format yields an xNetAnalogPackage.
                    case "Analog":
                        pkg = new xNetAnalogPackage(rootElementName, componentName, version);

                        break;
                    default:
                        throw new UnrecognisedPackageException(
                            string.Format("Unrecognised iNet-X package type '{0}'", typeNode.LocalName));
                }
            }
            else
            {
                // Raised when Properties/Format is missing or has no element child.
                throw new XidMLProcessingException(string.Format("'{0}' element expected {1}", "Format", "Format"));
            }

            return pkg;
        }

        // Creates a component from the specified(internal) xml node. 
        public StatusCode CreateComponentObsolete2(string rootElementName, string componentName, ref IFtiComponent component, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            // No XML is read and no subtype is chosen. Whatever the root element name, a base
            // Package is created, and the status is a newly constructed StatusCode.
            StatusCode status = new StatusCode();

            component = new Package(rootElementName, componentName, version);
            return status;
        }
    }
}
