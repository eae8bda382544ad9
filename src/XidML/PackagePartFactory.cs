/*
 * Maps a package type, given as an XidML type string or as a PackageTypes value, to the four
 * objects that make up a package: properties, source, destination and content location. The
 * overloads that take an IXidMLNode build over existing XML, the string ones choosing a class by
 * prefix tests on the type string and the location one by a switch, while the overloads that take
 * only a PackageTypes value build empty objects for a new package. For DARv3, IRIG-106 Chapter 10,
 * iNET-X and MIL-STD-1553 properties, the string overload narrows the choice further by reading
 * the node itself through the private Get...PackageProperties helpers. No state is kept between
 * calls: every method is static and returns a new object, returns null or throws, depending on the
 * type.
 */
namespace IXVIVEL.XidML
{
    using System;
    using System.Globalization;
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.XidML.Packages;

    /// <summary>
    /// Holds no fields, and its own code never creates an instance; only the static methods are
    /// used. A type that is supported for one of the four kinds may be unsupported for another, so
    /// callers must handle null and NotImplementedException separately for each kind.
    /// </summary>
    internal class PackagePartFactory
    {
        /// <summary>
        /// Finds the first prefix in the chain that packageType starts with and constructs that
        /// family's properties class over propertiesNode. For example, a type string beginning
        /// "CAN-Bus-Message" gives CANBusMessagePackageProperties. Memory-Storage and any string
        /// that matches no branch return null. ARINC-573-Message, CAIS, CCDL, FCS-Message,
        /// Firewire, IRIG-Time and Calvitec throw NotImplementedException.
        /// </summary>
        internal static IPackageProperties CreateProperties(string packageType, IXidMLNode propertiesNode)
        {
            // Both arguments are checked up front, so the private helpers below can read
            // propertiesNode directly.
            if (packageType == null)
            {
                throw new ArgumentNullException("packageType");
            }

            if (propertiesNode == null)
            {
                throw new ArgumentNullException("propertiesNode");
            }
            
            // Stays null unless a branch assigns it; the branches that return directly never touch
            // it.
            IPackageProperties result = null;
            // These are case-sensitive prefix matches, so any suffix after "IRIG-106-Ch-4" still
            // selects the Chapter 4 class, while "irig-106-ch-4" matches nothing and the method
            // returns null. No prefix in this chain is itself a prefix of another one (the Chapter
            // 4 and Chapter 10 strings already differ at their thirteenth character, "4" against
            // "1"), so reordering the tests does not change the result for any string.
            if (packageType.StartsWith("IRIG-106-Ch-4"))
            {
                result = new IRIG106Ch4PackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("IENA-Ethernet-UDP-Basic"))
            {
                result = new IENAEthernetPackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("ARINC-429-Word"))
            {
                result = new ARINC429WordPackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("ARINC-573-Message"))
            {
                // The unsupported families throw instead of returning null, so the caller gets an
                // exception rather than a package with no properties.
                throw new NotImplementedException("ARINC-573-Message");
            }
            else if (packageType.StartsWith("CAIS"))
            {
                throw new NotImplementedException("CAIS");
            }
            else if (packageType.StartsWith("CCDL"))
            {
                throw new NotImplementedException();
            }
            else if (packageType.StartsWith("CAN-Bus-Message"))
            {
                result = new CANBusMessagePackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("DARv3"))
            {
                // DARv3, Chapter 10, iNET-X and MIL-STD-1553 need a second decision taken from the
                // XML itself, so these branches hand off to the helpers below instead of
                // constructing a class directly.
                result = GetDARv3PackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("IRIG-106-Ch-10"))
            {
                result = GetChapter10PackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("FCS-Message"))
            {
                throw new NotImplementedException();
            }
            else if (packageType.StartsWith("Firewire"))
            {
                throw new NotImplementedException();
            }
            else if (packageType.StartsWith("Generic"))
            {
                // Returning here skips the final return but has the same effect as assigning
                // result; the RS-232, STANAG-3910 and TmNSDataMessage branches work the same way.
                return new GenericPackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("IRIG-Time"))
            {
                throw new NotImplementedException("X-IRIG-Time");
            }
            else if (packageType.StartsWith("iNET-X"))
            {
                result = GetiNetXPackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("MIL-STD-1553-Message"))
            {
                result = GetMILSTD1553PackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("Memory-Storage"))
            {
                // Memory-Storage is recognised but has no properties class, so it returns null
                // just like an unmatched string. CreatePackageLocation does build a content
                // location for MemoryStorage.
                result = null;
            }
            else if (packageType.StartsWith("Network-Transport"))
            {
                result = new NetworkTransportPackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("Calvitec"))
            {
                throw new NotImplementedException();
            }
            else if (packageType.StartsWith("RS-232-Basic"))
            {
                return new RS232PackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("STANAG-3910"))
            {
                return new STANAG3910PackageProperties(propertiesNode);
            }
            else if (packageType.StartsWith("TmNSDataMessage"))
            {
                return new TmNSMessagePackageProperties(propertiesNode);
            }
            else
            {
                // An unknown type string is not an error at this point; the caller receives null
                // and must check for it.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Chooses a Chapter 10 properties class from the name of the first element under DataType.
        /// For example, a PCM child gives Chapter10PCMFormat1PackageProperties. ARINC-429, CAN,
        /// MIL-STD-1553, Analog, UART and ComputerGenerated all share Chapter10PackageProperties;
        /// only Time and PCM get classes of their own.
        /// </summary>
        private static IPackageProperties GetChapter10PackageProperties(IXidMLNode propertiesNode)
        {
            IPackageProperties result = null;

            // The XPath is relative to propertiesNode and returns the first element child of
            // DataType. If DataType is missing or has no element child, the method returns null
            // without throwing, so the default case below fires only for an element name that is
            // present but not listed.
            IXidMLNode dataTypeNode = propertiesNode.SelectSingleNode("./DataType/*");
            if (dataTypeNode != null)
            {
                // A C# switch on a string compares ordinally and case-sensitively, so a child
                // named "pcm" would reach the default case.
                string dataTypeNodeName = dataTypeNode.NodeName;
                switch (dataTypeNodeName)
                {
                    case "Time":
                        // With the invariant culture the placeholder becomes a plain digit:
                        // argument 1 gives "./DataType/Time/Format_1/TimeFormat" and argument 2
                        // gives "./DataType/Time/Format_2/TimeFormat".
                        const string ChapterFormatXPath = "./DataType/Time/Format_{0}/TimeFormat";
                        // SelectSingleNode returns null when the path matches nothing, so each
                        // flag is true only when that TimeFormat element exists.
                        bool hasChapterFormat1 = propertiesNode.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, ChapterFormatXPath, 1)) != null;
                        bool hasChapterFormat2 = propertiesNode.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, ChapterFormatXPath, 2)) != null;

                        // Only the Format_1 test decides the class. When Format_1/TimeFormat is
                        // present the Format 1 class is built; in every other case, including when
                        // neither format element exists, the Format 2 class is built.
                        result = hasChapterFormat1 ? new Chapter10Format1TimeProperties(propertiesNode) : new Chapter10Format2TimeProperties(propertiesNode);
                        break;
                    case "ARINC-429":
                        result = new Chapter10PackageProperties(propertiesNode);
                        break;
                    case "CAN":
                        result = new Chapter10PackageProperties(propertiesNode);
                        break;
                    case "MIL-STD-1553":
                        result = new Chapter10PackageProperties(propertiesNode);
                        break;
                    case "Analog":
                        result = new Chapter10PackageProperties(propertiesNode);
                        break;
                    case "UART":
                        result = new Chapter10PackageProperties(propertiesNode);
                        break;
                    case "ComputerGenerated":
                        result = new Chapter10PackageProperties(propertiesNode);
                        break;
                    case "PCM":
                        result = new Chapter10PCMFormat1PackageProperties(propertiesNode);
                        break;
                    default:
                        // Unlisted element names throw rather than return null, so a new Chapter
                        // 10 data type needs a case here as well as a properties class.
                        throw new UnrecognisedINetXPacketTypeException(string.Format(CultureInfo.InvariantCulture, "Unexpected iNET-X type '{0}' expected", dataTypeNodeName));
                }
            }

            return result;
        }

        /// <summary>
        /// Chooses a DARv3 properties class from the name of the first element under
        /// DataSourceType. ACQ gets its own class, while A429, MIL-STD-1553, UART and BUS share
        /// DARv3PackageProperties. A missing or empty DataSourceType gives null, and any other
        /// element name throws.
        /// </summary>
        private static IPackageProperties GetDARv3PackageProperties(IXidMLNode propertiesNode)
        {
            IPackageProperties result = null;

            IXidMLNode dataSourceNode = propertiesNode.SelectSingleNode("./DataSourceType/*");
            if (dataSourceNode != null)
            {
                // Names are matched exactly and case-sensitively. DARv3 uses the label "A429",
                // where the Chapter 10 helper expects "ARINC-429", so the two helpers are not
                // interchangeable.
                string dataSourceNodeName = dataSourceNode.NodeName;
                switch (dataSourceNodeName)
                {
                    case "ACQ":
                        result = new DARv3ACQPackageProperties(propertiesNode);
                        break;
                    case "A429":
                        result = new DARv3PackageProperties(propertiesNode);
                        break;
                    case "MIL-STD-1553":
                        result = new DARv3PackageProperties(propertiesNode);
                        break;
                    case "UART":
                        result = new DARv3PackageProperties(propertiesNode);
                        break;
                    case "BUS":
                        result = new DARv3PackageProperties(propertiesNode);
                        break;
                    default:
                        // This is the same exception type that the iNET-X and Chapter 10 helpers
                        // throw, so a caller that catches it cannot tell from the type alone which
                        // family failed; only the message text differs.
                        throw new UnrecognisedINetXPacketTypeException(string.Format(CultureInfo.InvariantCulture, "Unexpected DARv3 type '{0}' expected", dataSourceNodeName));
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the other helpers, this one reads no child of propertiesNode. The transfer type
        /// comes from the name of propertiesNode's parent element, so the properties element must
        /// sit directly inside an element such as BusControllerToRemoteTerminal or ModeReceiveData.
        /// Every failure throws rather than returning null: XidMLProcessingException when there is
        /// no parent, and UnrecognisedPackageException when the parent name is not listed.
        /// </summary>
        private static IPackageProperties GetMILSTD1553PackageProperties(IXidMLNode propertiesNode)
        {
            if (propertiesNode == null)
            {
                throw new ArgumentNullException("propertiesNode");
            }

            // Only the parent's element name is used; its attributes and other children are not
            // read here.
            IXidMLNode parentNode = propertiesNode.ParentNode;
            if (parentNode == null)
            {
                // Without a parent there is nothing to classify by, so the method throws here.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Parent node expected"));
            }

            IPackageProperties result = null;
            string parentNodeName = parentNode.NodeName;
            // String.Equals with a single string argument is an ordinal, case-sensitive
            // comparison, so the parent name must match exactly. Unlike the prefix tests in
            // CreateProperties, a trailing suffix is not allowed.
            if (parentNodeName.Equals("BusControllerToRemoteTerminal"))
            {
                result = new BusControllerToRemoteTerminalProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("RemoteTerminalToBusController"))
            {
                result = new RemoteTerminalToBusControllerProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("RemoteTerminalToRemoteTerminal"))
            {
                result = new RemoteTerminalToRemoteTerminalProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("BusControllerToAllRemoteTerminals"))
            {
                result = new BusControllerToAllRemoteTerminalsProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("RemoteTerminalToAllRemoteTerminals"))
            {
                result = new RemoteTerminalToAllRemoteTerminalsProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("ModeNoData"))
            {
                result = new ModeNoDataProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("ModeReceiveData"))
            {
                result = new ModeReceiveDataProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("ModeTransmitData"))
            {
                result = new ModeTransmitDataProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("BroadcastModeNoData"))
            {
                // Broadcast mode codes have only the no-data and receive-data variants here. Any
                // other parent name, for example a broadcast transmit variant, falls through to
                // the final else and throws.
                result = new BroadcastModeNoDataProperties(propertiesNode);
            }
            else if (parentNodeName.Equals("BroadcastModeReceiveData"))
            {
                result = new BroadcastModeReceiveDataProperties(propertiesNode);
            }
            else
            {
                throw new UnrecognisedPackageException(string.Format("Unrecognised MIL-STD-1553 package type '{0}'", parentNodeName));
            }

            return result;
        }

        /// <summary>
        /// For the specified node return the iNET-X package properties
        /// </summary>
        /// <param name="propertiesNode">The propertiesNode in the actual package properties element</param>
        /// <returns>Instance of a class representing the properties</returns>
        /// <exception cref="UnrecognisedINetXPacketTypeException">
        /// Thrown if the node is not a recognised type.
        /// </exception>
        private static IPackageProperties GetiNetXPackageProperties(IXidMLNode propertiesNode)
        {
            IPackageProperties result = null;

            // The first element child of Format names the packing style. If Format is missing or
            // has no element child, the method returns null, so the documented exception covers
            // only a name that is present but not listed, such as a lower-case "placed".
            IXidMLNode formatNode = propertiesNode.SelectSingleNode("./Format/*");
            if (formatNode != null)
            {
                string formatNodeName = formatNode.NodeName;
                // Each of the six recognised names has its own properties class; there is no
                // shared fallback class as in the Chapter 10 and DARv3 helpers.
                switch (formatNodeName)
                {
                    case "Placed":
                        result = new iNetXPlacedPackageProperties(propertiesNode);
                        break;
                    case "BitStream":
                        result = new iNetXBitStreamPackageProperties(propertiesNode);
                        break;
                    case "Event":
                        result = new iNetXEventPackageProperties(propertiesNode);
                        break;
                    case "ParserAligned":
                        result = new iNetXParserAlignedPackageProperties(propertiesNode);
                        break;
                    case "Block":
                        result = new iNetXBlockPackageProperties(propertiesNode);
                        break;
                    case "Analog":
                        result = new iNetXAnalogPackageProperties(propertiesNode);
                        break;
                    default:
                        throw new UnrecognisedINetXPacketTypeException(string.Format(CultureInfo.InvariantCulture, "Unexpected iNET-X type '{0}' expected", formatNodeName));
                }
            }

            return result;
        }

        /// <summary>
        /// Creates empty properties for a new package of the given type. Several types are rejected
        /// with NotImplementedException. CompressedTime3_Time, MILSTD1553MessageModeNoData,
        /// MILSTD1553MessageModeTransmitData and IRIGTime return null. Any value not listed also throws,
        /// including the DARv3, Chapter 10 and most iNET-X values.
        /// </summary>
        public static IPackageProperties CreateProperties(PackageTypes packageType)
        {
            // The constructors called here take no node, so each object starts from its class
            // defaults rather than from XML.
            IPackageProperties result = null;
            switch (packageType)
            {
                case PackageTypes.ARINC429Block:
                    throw new NotImplementedException();
                case PackageTypes.ARINC429Word:
                    result = new ARINC429WordPackageProperties();
                    break;
                case PackageTypes.CAIS:
                    throw new NotImplementedException();
                case PackageTypes.CANBusMesage:
                    result = new CANBusMessagePackageProperties();
                    break;
                case PackageTypes.CCDL:
                    throw new NotImplementedException();
                case PackageTypes.FCSMessage:
                    throw new NotImplementedException();
                case PackageTypes.Firewire:
                    throw new NotImplementedException();
                case PackageTypes.IENAEthernetUDPBasic:
                    result = new IENAEthernetPackageProperties();
                    break;
                // xNetPlaced throws here, yet CreateSource, CreateDestination and
                // CreatePackageLocation all return objects for it, so a new iNET-X package cannot
                // get properties through this overload.
                case PackageTypes.xNetPlaced:
                    throw new NotImplementedException();
                // IRIG106Ch4 maps to the same IRIG-106 Chapter 4 properties class that
                // the string overload uses for "IRIG-106-Ch-4".
                case PackageTypes.IRIG106Ch4:
                    result = new IRIG106Ch4PackageProperties();
                    break;
                // CompressedTime3_Time gives null from all four PackageTypes factories: here, in
                // CreatePackageLocation, and through the null defaults of CreateSource and
                // CreateDestination.
                case PackageTypes.CompressedTime3_Time:
                    result = null;
                    break;
                case PackageTypes.MemoryStorage:
                    throw new NotImplementedException();
                // The string overload resolves 1553 properties from the parent element name. Here,
                // every 1553 value either throws or, for ModeNoData and ModeTransmitData, returns
                // null, so this overload never yields a 1553 properties object.
                case PackageTypes.MILSTD1553MessageBCToRT:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageRTToBC:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageRTToRT:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageModeNoData:
                    result = null;
                    break;
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                    result = null;
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                    throw new NotImplementedException();
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    throw new NotImplementedException();
                // NetworkTransport and STANAG3910 also throw here, although the string overload
                // builds properties for "Network-Transport" and "STANAG-3910" nodes.
                case PackageTypes.NetworkTransport:
                    throw new NotImplementedException();
                case PackageTypes.Generic:
                    return new GenericPackageProperties();
                case PackageTypes.Calvitec:
                    throw new NotImplementedException();
                case PackageTypes.RS232Basic:
                    return new RS232PackageProperties();
                case PackageTypes.IRIGTime:
                    result = null;
                    break;
                case PackageTypes.STANAG3910:
                    throw new NotImplementedException();
                // Among the PackageTypes factories, TmNSMessage gets properties, a destination and
                // a content location, but CreateSource returns null for it.
                case PackageTypes.TmNSMessage:
                    result = new TmNSMessagePackageProperties();
                    break;
                default:
                    throw new NotImplementedException();
            }

            return result;
        }

        /// <summary>
        /// Builds a source object over sourceNode for the six families that have one, using the
        /// same prefixes as CreateProperties. Every other type string returns null, including
        /// ARINC-429-Word, CAN-Bus-Message, Generic and TmNSDataMessage. Only packageType is
        /// checked here; sourceNode goes to the constructor as given, with no null check in this
        /// method.
        /// </summary>
        internal static IPackageSource CreateSource(string packageType, IXidMLNode sourceNode)
        {
            if (packageType == null)
            {
                throw new ArgumentNullException("packageType");
            }

            IPackageSource result = null;
            if (packageType.StartsWith("DARv3"))
            {
                result = new DARv3PackageSource(sourceNode);
            }
            else if (packageType.StartsWith("IRIG-106-Ch-10"))
            {
                // Every Chapter 10 type string gets the single ChapterPackageSource, whatever its
                // data type. Unlike properties, sources are not split by the DataType child.
                result = new ChapterPackageSource(sourceNode);
            }
            else if (packageType.StartsWith("IENA-Ethernet-UDP-Basic"))
            {
                result = new IENAEthernetPackageSource(sourceNode);
            }
            else if (packageType.StartsWith("iNET-X"))
            {
                // iNET-X sources likewise ignore the Format child that splits iNET-X properties
                // into six classes.
                result = new xNetPackageSource(sourceNode);
            }
            else if (packageType.StartsWith("Network-Transport"))
            {
                result = new NetworkTransportPackageSource(sourceNode);
            }
            else if (packageType.StartsWith("MIL-STD-1553-Message"))
            {
                // All MIL-STD-1553 transfer types share MILSTD1553Source, and the parent element
                // name that drives GetMILSTD1553PackageProperties plays no part here.
                result = new MILSTD1553Source(sourceNode);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Places each enum value in its family and returns an empty source of that family's class.
        /// For example, DARv3CANBus and DARv3ACQ both give a DARv3PackageSource. Values outside the
        /// listed families, including TmNSMessage, Generic and ARINC429Word, return null rather
        /// than throwing, unlike the defaults of CreateProperties and CreatePackageLocation.
        /// </summary>
        public static IPackageSource CreateSource(PackageTypes packageType)
        {
            IPackageSource result = null;
            switch (packageType)
            {
                // All five DARv3 data-source values share one source class; the ACQ split made for
                // properties does not apply to sources.
                case PackageTypes.DARv3ARINC429:
                case PackageTypes.DARv3MILSTD1553:
                case PackageTypes.DARv3ACQ:
                case PackageTypes.DARv3UART:
                case PackageTypes.DARv3CANBus:
                    result = new DARv3PackageSource();
                    break;
                case PackageTypes.IENAEthernetUDPBasic:
                    result = new IENAEthernetPackageSource();
                    break;
                // Chapter 10 values come in two naming forms, Chapter10Format... and
                // IRIG106Ch10..., and both map to the same source class. A new Chapter 10 value in
                // PackageTypes needs a case here and in CreateDestination, or it falls to the null
                // default.
                case PackageTypes.Chapter10Format0_PCM:
                case PackageTypes.IRIG106Ch10PCMFormat1:
                case PackageTypes.Chapter10Format2_PCM:
                case PackageTypes.IRIG106Ch10TimeFormat1:
                case PackageTypes.IRIG106Ch10TimeFormat2:
                case PackageTypes.Chapter10Format0_ComputerGenerated:
                case PackageTypes.IRIG106Ch10ComputerGeneratedDataFormat1:
                case PackageTypes.Chapter10Format2_ComputerGenerated:
                case PackageTypes.Chapter10Format3_ComputerGenerated:
                case PackageTypes.IRIG106Ch10MILSTD1553Format1:
                case PackageTypes.IRIG106Ch10MILSTD1553Format2:
                case PackageTypes.IRIG106Ch10Analogformat1:
                case PackageTypes.IRIG106Ch10DiscreteFormat1:
                case PackageTypes.Chapter10Format0_Message:
                case PackageTypes.IRIG106Ch10ARINC429Format1:
                case PackageTypes.IRIG106Ch10UARTFormat0:
                case PackageTypes.IRIG106Ch10EthernetFormat0:
                case PackageTypes.IRIG106Ch10CANFormat0:
                    result = new ChapterPackageSource();
                    break;
                // xNet and all six format values share one source class; among these factories,
                // the format only changes the class chosen for properties.
                case PackageTypes.xNetPlaced:
                case PackageTypes.xNetBitStream:
                case PackageTypes.xNetEvent:
                case PackageTypes.xNetParserAligned:
                case PackageTypes.xNetBlock:
                case PackageTypes.xNetAnalog:
                case PackageTypes.xNet:
                    result = new xNetPackageSource();
                    break;
                case PackageTypes.NetworkTransport:
                    result = new NetworkTransportPackageSource();
                    break;
                // Every 1553 transfer type gets a MILSTD1553Source, including the ModeNoData and
                // ModeTransmitData values for which CreateProperties and CreatePackageLocation
                // return null.
                case PackageTypes.MILSTD1553MessageBCToRT:
                case PackageTypes.MILSTD1553MessageRTToBC:
                case PackageTypes.MILSTD1553MessageRTToRT:
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                case PackageTypes.MILSTD1553MessageModeNoData:
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    result = new MILSTD1553Source();
                    break;
                default:
                    // A type with no source is signalled by null, not by an exception.
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Destination for a new package. Families map the same way as in CreateSource, and
        /// TmNSMessage also has a destination. Types not listed return null.
        /// </summary>
        public static IPackageDestination CreateDestination(PackageTypes packageType)
        {
            IPackageDestination result = null;
            // For example, DARv3UART gives a DARv3PackageDestination and IRIG106Ch10CANFormat0
            // gives a Chapter10PackageDestination. Generic, ARINC429Word and CANBusMesage fall to
            // the default and yield null.
            switch (packageType)
            {
                case PackageTypes.DARv3ARINC429:
                case PackageTypes.DARv3MILSTD1553:
                case PackageTypes.DARv3ACQ:
                case PackageTypes.DARv3UART:
                case PackageTypes.DARv3CANBus:
                    result = new DARv3PackageDestination();
                    break;
                case PackageTypes.Chapter10Format0_PCM:
                case PackageTypes.IRIG106Ch10PCMFormat1:
                case PackageTypes.Chapter10Format2_PCM:
                case PackageTypes.IRIG106Ch10TimeFormat1:
                case PackageTypes.IRIG106Ch10TimeFormat2:
                case PackageTypes.Chapter10Format0_ComputerGenerated:
                case PackageTypes.IRIG106Ch10ComputerGeneratedDataFormat1:
                case PackageTypes.Chapter10Format2_ComputerGenerated:
                case PackageTypes.Chapter10Format3_ComputerGenerated:
                case PackageTypes.IRIG106Ch10MILSTD1553Format1:
                case PackageTypes.IRIG106Ch10MILSTD1553Format2:
                case PackageTypes.IRIG106Ch10Analogformat1:
                case PackageTypes.IRIG106Ch10DiscreteFormat1:
                case PackageTypes.Chapter10Format0_Message:
                case PackageTypes.IRIG106Ch10ARINC429Format1:
                case PackageTypes.IRIG106Ch10UARTFormat0:
                case PackageTypes.IRIG106Ch10EthernetFormat0:
                case PackageTypes.IRIG106Ch10CANFormat0:
                    result = new Chapter10PackageDestination();
                    break;
                case PackageTypes.IENAEthernetUDPBasic:
                    result = new IENAEthernetPackageDestination();
                    break;
                case PackageTypes.NetworkTransport:
                    result = new NetworkTransportPackageDestination();
                    break;
                case PackageTypes.xNetPlaced:
                case PackageTypes.xNetBitStream:
                case PackageTypes.xNetEvent:
                case PackageTypes.xNetParserAligned:
                case PackageTypes.xNetBlock:
                case PackageTypes.xNetAnalog:
                case PackageTypes.xNet:
                    result = new xNetPackageDestination();
                    break;
                case PackageTypes.MILSTD1553MessageBCToRT:
                case PackageTypes.MILSTD1553MessageRTToBC:
                case PackageTypes.MILSTD1553MessageRTToRT:
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                case PackageTypes.MILSTD1553MessageModeNoData:
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    result = new MILSTD1553Destination();
                    break;
                // Pairs with the "TmNSDataMessage" prefix in the string overload, which builds the
                // same destination class over an existing node.
                case PackageTypes.TmNSMessage:
                    result = new TmNSMessagePackageDestination();
                    break;
                default:
                    // As in CreateSource, an unlisted value returns null rather than throwing.
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Follows CreateSource(string, IXidMLNode) prefix for prefix, adds a TmNSDataMessage
        /// branch, and wraps destinationNode in the family's destination class; any other string
        /// returns null. As with sources, only packageType is checked, and each Chapter 10, iNET-X
        /// or 1553 variant shares one class.
        /// </summary>
        internal static IPackageDestination CreateDestination(string packageType, IXidMLNode destinationNode)
        {
            if (packageType == null)
            {
                throw new ArgumentNullException("packageType");
            }

            IPackageDestination result = null;
            // None of these prefixes is a prefix of another, so reordering the tests would not
            // change which class is built for any string.
            if (packageType.StartsWith("DARv3"))
            {
                result = new DARv3PackageDestination(destinationNode);
            }
            else if (packageType.StartsWith("IRIG-106-Ch-10"))
            {
                result = new Chapter10PackageDestination(destinationNode);
            }
            else if (packageType.StartsWith("IENA-Ethernet-UDP-Basic"))
            {
                result = new IENAEthernetPackageDestination(destinationNode);
            }
            else if (packageType.StartsWith("Network-Transport"))
            {
                result = new NetworkTransportPackageDestination(destinationNode);
            }
            else if (packageType.StartsWith("iNET-X"))
            {
                result = new xNetPackageDestination(destinationNode);
            }
            else if (packageType.StartsWith("MIL-STD-1553-Message"))
            {
                result = new MILSTD1553Destination(destinationNode);
            }
            else if (packageType.StartsWith("TmNSDataMessage"))
            {
                // TmNSDataMessage is the only prefix that has a destination here but no source in
                // CreateSource(string, IXidMLNode).
                result = new TmNSMessagePackageDestination(destinationNode);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Creates an empty content location for a new package. Unlike CreateProperties, it returns
        /// an object for many types that CreateProperties rejects. CompressedTime3_Time, IRIGTime
        /// and two 1553 mode-code types return null. Values not listed, such as the DARv3 and
        /// Chapter 10 values, throw.
        /// </summary>
        internal static IPackageContentLocation CreatePackageLocation(PackageTypes packageType)
        {
            // The types that get a location here but throw in CreateProperties are ARINC429Block,
            // CAIS, CCDL, FCSMessage, Firewire, MemoryStorage, NetworkTransport, Calvitec,
            // STANAG3910, xNetPlaced and eight of the 1553 values.
            IPackageContentLocation result = null;
            switch (packageType)
            {
                case PackageTypes.ARINC429Block:
                    result = new ARINC429BlockPackageContentLocation();
                    break;
                case PackageTypes.ARINC429Word:
                    result = new ARINC429WordPackageContentLocation();
                    break;
                case PackageTypes.CAIS:
                    result = new CAISPackageContentParameterLocation();
                    break;
                case PackageTypes.CANBusMesage:
                    result = new CANBusMessagePackageContentParameterLocation();
                    break;
                case PackageTypes.CCDL:
                    result = new CCDLPackageContentLocation();
                    break;
                case PackageTypes.FCSMessage:
                    result = new FCSPackageContentParameterLocation();
                    break;
                case PackageTypes.Firewire:
                    result = new FireWirePackageContentParameterLocation();
                    break;
                case PackageTypes.IENAEthernetUDPBasic:
                    result = new IENAEthernetPackageContentocation();
                    break;
                case PackageTypes.IRIG106Ch4:
                    result = new IRIG106Chp4PackageContentLocation();
                    break;
                case PackageTypes.CompressedTime3_Time:
                    result = null;
                    break;
                case PackageTypes.MemoryStorage:
                    result = new MemoryStoragePackageContentParameterLocation();
                    break;
                // Every 1553 value that gets a location shares
                // MILSTD1553PackageContentParameterLocation; neither the direction nor the mode is
                // reflected in the class.
                case PackageTypes.MILSTD1553MessageBCToRT:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.MILSTD1553MessageRTToBC:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.MILSTD1553MessageRTToRT:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                // ModeNoData and ModeTransmitData return null here, the same two 1553 values for
                // which CreateProperties returns null; the other mode-code values get a location.
                case PackageTypes.MILSTD1553MessageModeNoData:
                    result = null;
                    break;
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                    result = null;
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    result = new MILSTD1553PackageContentParameterLocation();
                    break;
                case PackageTypes.NetworkTransport:
                    result = new NetworkTransportPackageContentParameterLocation();
                    break;
                // xNet and all its format values share one content location class, the same
                // grouping used in CreateSource and CreateDestination.
                case PackageTypes.xNetPlaced:
                case PackageTypes.xNetBitStream:
                case PackageTypes.xNetEvent:
                case PackageTypes.xNetParserAligned:
                case PackageTypes.xNetBlock:
                case PackageTypes.xNetAnalog:
                case PackageTypes.xNet:
                    result = new xNetPackageContentLocation();
                    break;
                // Generic and RS232Basic get both properties and a location from the PackageTypes
                // factories, but null from CreateSource and CreateDestination.
                case PackageTypes.Generic:
                    result = new GenericPackageContentParameterLocation();
                    break;
                case PackageTypes.Calvitec:
                    result = new CalvitecPackageContentParameterLocation();
                    break;
                case PackageTypes.RS232Basic:
                    result = new RS232PackageContentParameterLocation();
                    break;
                // IRIGTime returns null here, as it does in CreateProperties(PackageTypes),
                // whereas CreateProperties with an "IRIG-Time" string throws
                // NotImplementedException.
                case PackageTypes.IRIGTime:
                    result = null;
                    break;
                case PackageTypes.STANAG3910:
                    result = new STANAG3910PackageContentLocation();
                    break;
                case PackageTypes.TmNSMessage:
                    result = new TmNSMessagePackageContentParameterLocation();
                    break;
                default:
                    // The default throws, unlike the null default of CreateSource and
                    // CreateDestination, so callers of this method must handle an exception as
                    // well as null.
                    throw new NotImplementedException();
            }

            return result;
        }

        /// <summary>
        /// Uses the same case list and classes as the overload above, but each constructor receives
        /// the RootNavigator of packageLocation, so the location is built over an existing
        /// document. packageLocation must be an XidMLNode: the as-cast yields null for a null
        /// argument or for any other IXidMLNode implementation, and reading RootNavigator from that
        /// null throws NullReferenceException. The cases that return null, and the default, never
        /// read the node, so for them a null packageLocation raises no error.
        /// </summary>
        internal static IPackageContentLocation CreatePackageLocation(PackageTypes packageType, IXidMLNode packageLocation)
        {
            IPackageContentLocation result = null;
            switch (packageType)
            {
                case PackageTypes.ARINC429Block:
                    result = new ARINC429BlockPackageContentLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.ARINC429Word:
                    result = new ARINC429WordPackageContentLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.CAIS:
                    result = new CAISPackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.CANBusMesage:
                    result = new CANBusMessagePackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.CCDL:
                    result = new CCDLPackageContentLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.FCSMessage:
                    result = new FCSPackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.Firewire:
                    result = new FireWirePackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.IENAEthernetUDPBasic:
                    result = new IENAEthernetPackageContentocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.IRIG106Ch4:
                    result = new IRIG106Chp4PackageContentLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                // This and the other null-returning cases below mirror the overload above exactly
                // and ignore packageLocation.
                case PackageTypes.CompressedTime3_Time:
                    result = null;
                    break;
                case PackageTypes.MemoryStorage:
                    result = new MemoryStoragePackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageBCToRT:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageRTToBC:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageRTToRT:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeNoData:
                    result = null;
                    break;
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                    result = null;
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    result = new MILSTD1553PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.NetworkTransport:
                    result = new NetworkTransportPackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.xNetPlaced:
                case PackageTypes.xNetBitStream:
                case PackageTypes.xNetEvent:
                case PackageTypes.xNetParserAligned:
                case PackageTypes.xNetBlock:
                case PackageTypes.xNetAnalog:
                case PackageTypes.xNet:
                    result = new xNetPackageContentLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.Generic:
                    result = new GenericPackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.Calvitec:
                    result = new CalvitecPackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.RS232Basic:
                    result = new RS232PackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.IRIGTime:
                    result = null;
                    break;
                case PackageTypes.STANAG3910:
                    result = new STANAG3910PackageContentLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                case PackageTypes.TmNSMessage:
                    result = new TmNSMessagePackageContentParameterLocation((packageLocation as XidMLNode).RootNavigator);
                    break;
                default:
                    // Unlisted values throw before packageLocation is read, the same as the
                    // overload that takes no node.
                    throw new NotImplementedException();
            }

            return result;
        }
    }
}
