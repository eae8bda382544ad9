/*
 * Builds XidML package objects from one of two sources. The first source is a package-type enum
 * value, turned into a package seeded with default XML from a package descriptor that is fetched
 * once in the constructor. The second is existing XML reached through an XPath navigator. The main
 * navigator path picks a class by the prefix of the element name. For the MIL-STD-1553, DARv3,
 * IRIG-106 Chapter 10 and iNET-X families it also looks at a child element to choose the concrete
 * class. A second navigator overload takes the enum value as well and maps it straight to a
 * constructor, and any unrecognised type or name throws.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Builder
{
    /// <summary>
    /// Factory to build XidML data. 
    /// </summary>
    public class XidMLPackageFactory : IPackageFactory
    {
        /// <summary>
        /// Resolved once in the constructor and shared by every CreatePackage(PackageTypes) call.
        /// Each call asks it for the per-type descriptor and that descriptor's default XML, which
        /// seeds the new package. The static overloads never touch it because they wrap XML that
        /// already exists.
        /// </summary>
        private readonly IXidMLPackageDescriptor PackageDescriptor;
        private readonly SupportedXidMLVersions mXidMLVersion=SupportedXidMLVersions.V3_0_0 ;
        /// <summary>
        /// Stays null until the PackagePartFactory property is first read; the getter then creates
        /// the instance and keeps it here for every later read.
        /// </summary>
        private IPackagePartFactory packagePartFactory;

        /// <summary>
        /// Initialises a new instance of the XidMLPackageFactory class.
        /// </summary>
        /// <param name="version">The version of XidML for package instance creation.</param>
        public XidMLPackageFactory(SupportedXidMLVersions version= SupportedXidMLVersions.V3_0_0)
        {
            // This overwrites the field initializer, so the V3_0_0 default on the field only matters
            // if another constructor is added that skips this assignment.
            mXidMLVersion = version;
            // Because this runs in the constructor, an exception while obtaining the descriptor
            // comes out when the factory is built, not at the first CreatePackage call.
            PackageDescriptor = XidMLDescriptorFactory.Create().GetPackageDescriptor();
        }

        /// <summary>
        /// Creates an XidML package.
        /// </summary>
        /// <param name="packageType">The type of XidML package to create.</param>
        /// <returns>An XidML package.</returns>
        public IPackage CreatePackage(PackageTypes packageType)
        {
            // Each case below assigns package and breaks, except default, which throws instead of
            // assigning.
            IPackage package = null;

            // Each case fetches the descriptor for the given type, asks it for default XML and
            // passes that string to the matching package constructor. Ten types also receive
            // mXidMLVersion: ARINC-429 word and block, CAIS, Generic, IRIG-106 Chapter 4 and the
            // five xNet types. The rest take only the XML, so the version chosen at construction
            // has no effect on them.
            switch (packageType)
            {
                case PackageTypes.ARINC429Word:
                    package = new ARINC429WordPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.ARINC429Block:
                    package = new ARINC429BlockPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.CAIS:
                    package = new CAISPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.CANBusMesage:
                    package = new CANBusMessagePackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.CCDL:
                    package = new CCDLPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.DARv3ACQ:
                    package = new DARv3ACQPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.DARv3ARINC429:
                    package = new DARv3ARINC429Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.DARv3MILSTD1553:
                    package = new DARv3MILSTD1553Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.DARv3UART:
                    package = new DARv3UARTPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                // The DARv3 CAN bus type uses the shared DARv3BusPackage class, and the object
                // initializer sets Datatype to "CAN" after the constructor runs. On the navigator
                // path the same property is filled from the text of the BUS/DataType element.
                case PackageTypes.DARv3CANBus:
                    package = new DARv3BusPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML()){Datatype="CAN"};
                    break;
                case PackageTypes.IRIG106Ch10CANFormat0:
                    package = new Chapter10CANFormat0Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.IRIG106Ch10ARINC429Format1:
                    package = new Chapter10ARINC429Format1Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.IRIG106Ch10Analogformat1:
                    package = new Chapter10AnalogFormat1Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.IRIG106Ch10UARTFormat0:
                    package = new Chapter10UARTFormat0Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.IRIG106Ch10MILSTD1553Format1:
                    package = new Chapter10MILSTD1553Format1Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.IRIG106Ch10PCMFormat1:
                    package = new Chapter10PCMFormat1Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                // These ten labels share one body and each builds a Chapter10TimeFormat1Package.
                // The default XML still comes from the descriptor of the specific type passed in,
                // so each one starts from its own template.
                case PackageTypes.IRIG106Ch10VideoFormat0:
                case PackageTypes.IRIG106Ch10VideoFormat1:
                case PackageTypes.IRIG106Ch10VideoFormat2:
                case PackageTypes.Chapter10Format1_424:
                case PackageTypes.IRIG106Ch10FibreChannelFormat1:
                case PackageTypes.Chapter10Format1_708:
                case PackageTypes.IRIG106Ch10FireWireFormat1:
                case PackageTypes.IRIG106Ch10EthernetFormat1:
                case PackageTypes.Chapter10Format1_ARINC664:
                case PackageTypes.Chapter10Format1_TSPI_CTS:
                    package = new Chapter10TimeFormat1Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                // On the navigator path this class is chosen when a Chapter 10 Time element has no
                // Format_1 child.
                case PackageTypes.IRIG106Ch10TimeFormat2:
                    package = new Chapter10TimeFormat2Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.Chapter10Format2_EmbeddedTimeSource:
                case PackageTypes.Chapter10Format2_1588Ethernet:
                case PackageTypes.Chapter10Format2_IRIG_Time:
                case PackageTypes.Chapter10Format2_NTP_Time:
                    package = null;
                    break;
                case PackageTypes.FCSMessage:
                    package = new FCSPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.Firewire:
                    package = new FireWirePackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.Generic:
                    package = new GenericPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.IENAEthernetUDPBasic:
                    package = new IENAEthernetPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.IRIG106Ch4:
                    package = new IRIG106Chp4Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.IRIGTime:
                    package = new IRIGTimePackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MemoryStorage:
                    package = new MemoryStoragePackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageBCToRT:
                    package = new MILSTD1553BusControllerToRemoteTerminalPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                    package = new MILSTD1553BusControllerToAllRemoteTerminalsPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageRTToRT:
                    package = new MILSTD1553RemoteTerminalToRemoteTerminalPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                    package = new MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageRTToBC:
                    package = new MILSTD1553RemoteTerminalToBusControllerPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                    // Holding the default XML in a local before construction has the same effect
                    // as the inline calls used by the other cases.
                    string x = PackageDescriptor.GetDescriptor(packageType).GetDefaultXML();
                    package = new MILSTD1553BroadcastModeNoDataPackage(x);
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    package = new MILSTD1553BroadcastModeReceiveDataPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageModeNoData:
                    package = new MILSTD1553ModeNoDataPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                    package = new MILSTD1553ModeReceiveDataPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                    package = new MILSTD1553ModeTransmitDataPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.NetworkTransport:
                    package = new NetworkTransportPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.Calvitec:
                    package = new CalvitecPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.RS232Basic:
                    package = new RS232Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.Snarfer:
                    package = new SnarferPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.STANAG3910:
                    package = new STANAG3910Package(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.TmNSMessage:
                    package = new TmNSMessagePackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML());
                    break;
                case PackageTypes.xNetBitStream:
                    package = new xNetBitStreamPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.xNetBlock:
                    package = new xNetBlockPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.xNetEvent:
                    package = new xNetEventPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.xNetParserAligned:
                    package = new xNetParserAlignedPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                case PackageTypes.xNetPlaced:
                    package = new xNetPlacedPackage(PackageDescriptor.GetDescriptor(packageType).GetDefaultXML(), mXidMLVersion);
                    break;
                // Any enum value without a case ends here, including a member newly added to
                // PackageTypes. The UnknownPackageTypeException it throws carries no message,
                // unlike the one thrown by the navigator overload.
                default:
                    throw new UnknownPackageTypeException();
            }

            return package;
        }

        /// <summary>
        /// Creates an XidML package.
        /// </summary>
        /// <param name="packageType">The type of XidML package to create.</param>
        /// <param name="componentRootNavigator">The XPath navigator for the root node of the package component.</param>
        /// <returns>An XidML package.</returns>
        internal static IPackage CreatePackage(PackageTypes packageType, XPathNavigator componentRootNavigator)
        {
            // This overload skips the descriptor and default XML, because the caller already knows
            // the type and supplies a navigator over existing XML that each constructor reads. It
            // covers fewer types than the instance overload. DARv3, IRIG-106 Chapter 10 and TmNS
            // types have no case here, so they reach default and throw.
            IPackage package = null;

            // Being static, this method cannot see mXidMLVersion, so every constructor here
            // receives only the navigator and no version argument.
            switch (packageType)
            {
                case PackageTypes.ARINC429Word:
                    package = new ARINC429WordPackage(componentRootNavigator);
                    break;
                case PackageTypes.ARINC429Block:
                    package = new ARINC429BlockPackage(componentRootNavigator);
                    break;
                case PackageTypes.CAIS:
                    package = new CAISPackage(componentRootNavigator);
                    break;
                case PackageTypes.CANBusMesage:
                    package = new CANBusMessagePackage(componentRootNavigator);
                    break;
                case PackageTypes.CCDL:
                    package = new CCDLPackage(componentRootNavigator);
                    break;
                case PackageTypes.FCSMessage:
                    package = new FCSPackage(componentRootNavigator);
                    break;
                case PackageTypes.Firewire:
                    package = new FireWirePackage(componentRootNavigator);
                    break;
                case PackageTypes.Generic:
                    package = new GenericPackage(componentRootNavigator);
                    break;
                case PackageTypes.IENAEthernetUDPBasic:
                    package = new IENAEthernetPackage(componentRootNavigator);
                    break;
                case PackageTypes.IRIG106Ch4:
                    package = new IRIG106Chp4Package(componentRootNavigator);
                    break;
                case PackageTypes.IRIGTime:
                    package = new IRIGTimePackage(componentRootNavigator);
                    break;
                case PackageTypes.MemoryStorage:
                    package = new MemoryStoragePackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageBCToRT:
                    package = new MILSTD1553BusControllerToRemoteTerminalPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageBCToAllRTs:
                    package = new MILSTD1553BusControllerToAllRemoteTerminalsPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageRTToRT:
                    package = new MILSTD1553RemoteTerminalToRemoteTerminalPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageRTToAllRTs:
                    package = new MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageRTToBC:
                    package = new MILSTD1553RemoteTerminalToBusControllerPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastNoData:
                    package = new MILSTD1553BroadcastModeNoDataPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeBroadcastReceiveData:
                    package = new MILSTD1553BroadcastModeReceiveDataPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeNoData:
                    package = new MILSTD1553ModeNoDataPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeReceiveData:
                    package = new MILSTD1553ModeReceiveDataPackage(componentRootNavigator);
                    break;
                case PackageTypes.MILSTD1553MessageModeTransmitData:
                    package = new MILSTD1553ModeTransmitDataPackage(componentRootNavigator);
                    break;
                case PackageTypes.NetworkTransport:
                    package = new NetworkTransportPackage(componentRootNavigator);
                    break;
                case PackageTypes.Calvitec:
                    package = new CalvitecPackage(componentRootNavigator);
                    break;
                case PackageTypes.RS232Basic:
                    package = new RS232Package(componentRootNavigator);
                    break;
                case PackageTypes.Snarfer:
                    package = new SnarferPackage(componentRootNavigator);
                    break;
                case PackageTypes.STANAG3910:
                    package = new STANAG3910Package(componentRootNavigator);
                    break;
                case PackageTypes.xNetBitStream:
                    package = new xNetBitStreamPackage(componentRootNavigator);
                    break;
                case PackageTypes.xNetBlock:
                    package = new xNetBlockPackage(componentRootNavigator);
                    break;
                case PackageTypes.xNetEvent:
                    package = new xNetEventPackage(componentRootNavigator);
                    break;
                case PackageTypes.xNetParserAligned:
                    package = new xNetParserAlignedPackage(componentRootNavigator);
                    break;
                case PackageTypes.xNetPlaced:
                    package = new xNetPlacedPackage(componentRootNavigator);
                    break;
                default:
                    // The message embeds the enum member's name from ToString, for example
                    // DARv3ACQ when PackageTypes.DARv3ACQ is passed, and is formatted with the
                    // invariant culture.
                    throw new UnknownPackageTypeException(String.Format(CultureInfo.InvariantCulture, "Unknown pacakge type '{0}'", packageType.ToString()));
            }

            return package;
        }
        /// <summary>
        /// Creates an XidML package.
        /// </summary>
        /// <param name="componentRootNavigator">The XPath navigator for the root node of the package component.</param>
        /// <returns>An XidML package.</returns>
        internal static IPackage CreatePackage(XPathNavigator componentRootNavigator)
        {
            // Checked first because the next step reads Name from the navigator. A null argument
            // therefore gives an ArgumentNullException naming the parameter rather than a
            // NullReferenceException.
            if (componentRootNavigator == null)
            {
                throw new ArgumentNullException("componentRootNavigator");
            }
            
            IPackage package = null;

            // XPathNavigator.Name is the qualified name. An element written with a namespace
            // prefix, such as x:Generic, therefore begins with the prefix and matches none of the
            // tests below.
            String localName = componentRootNavigator.Name;

            // Tests run top to bottom, and the first prefix that matches wins.
            // String.StartsWith(string) is case-sensitive, so "Generic-Thing" takes the Generic
            // branch while "generic" matches nothing and throws. No prefix here is itself a prefix
            // of another, so the order does not change the result; IRIG-106-Ch-4 and
            // IRIG-106-Ch-10, for instance, differ at the character after "Ch-". Four families
            // (MIL-STD-1553-Message, IRIG-106-Ch-10, DARv3 and iNET-X) defer to helpers that
            // inspect child elements.
            if (localName.StartsWith("IRIG-106-Ch-4"))
            {
                package = new IRIG106Chp4Package(componentRootNavigator);
            }
            else if (localName.StartsWith("ARINC-429-Block"))
            {
                package = new ARINC429BlockPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("ARINC-429-Word"))
            {
                package = new ARINC429WordPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("CAIS"))
            {
                package = new CAISPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("CCDL"))
            {
                package = new CCDLPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("CAN-Bus-Message"))
            {
                package = new CANBusMessagePackage(componentRootNavigator);
            }
            else if (localName.StartsWith("FCS-Message"))
            {
                package = new FCSPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("Firewire"))
            {
                package = new FireWirePackage(componentRootNavigator);
            }
            else if (localName.StartsWith("Generic"))
            {
                package = new GenericPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("IENA-Ethernet-UDP-Basic"))
            {
                package = new IENAEthernetPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("IRIG-Time"))
            {
                package = new IRIGTimePackage(componentRootNavigator);
            }
            else if (localName.StartsWith("Memory-Storage"))
            {
                package = new MemoryStoragePackage(componentRootNavigator);
            }
            else if (localName.StartsWith("MIL-STD-1553-Message"))
            {
                package = Create1553Package(componentRootNavigator);
            }
            else if (localName.StartsWith("IRIG-106-Ch-10"))
            {
                package = CreateChapter10Package(componentRootNavigator);
            }
            else if (localName.StartsWith("DARv3"))
            {
                package = CreateDarV3Package(componentRootNavigator);
            }
            else if (localName.StartsWith("Network-Transport"))
            {
                package = new NetworkTransportPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("iNET-X"))
            {
                package = CreateiNetXPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("Calvitec"))
            {
                package = new CalvitecPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("RS-232-Basic"))
            {
                package = new RS232Package(componentRootNavigator);
            }
            else if (localName.StartsWith("Snarfer"))
            {
                package = new SnarferPackage(componentRootNavigator);
            }
            else if (localName.StartsWith("STANAG-3910"))
            {
                package = new STANAG3910Package(componentRootNavigator);
            }
            else if (localName.StartsWith("Package"))
            {
                package = new Package(componentRootNavigator);
            }
            else
            {
                // Reached when no prefix matches, including when the name is empty; the message
                // shows the name exactly as read.
                throw new UnrecognisedPackageException(String.Format("Unrecognised package '{0}'", localName));
            }

            return package;
        }

        #region  1553

        /// <summary>
        /// Creates a MIL1553 package.
        /// </summary>
        /// <param name="componentRootNavigator">The XPath navigator for the root node of the package component.</param>
        /// <returns>A MIL1553 package.</returns>
        private static IPackage Create1553Package(XPathNavigator componentRootNavigator)
        {
            // The helper receives the whole component navigator and passes that same navigator,
            // not the matched child, to the chosen package constructor.
            IPackage package = null;

            String xpath = "./*[local-name(.)= 'BusControllerToRemoteTerminal'";
            xpath += " or local-name(.) = 'RemoteTerminalToBusController'";
            xpath += " or local-name(.) = 'RemoteTerminalToRemoteTerminal'";
            xpath += " or local-name(.) = 'BusControllerToAllRemoteTerminals'";
            xpath += " or local-name(.) = 'RemoteTerminalToAllRemoteTerminals'";
            xpath += " or local-name(.) = 'ModeNoData'";
            xpath += " or local-name(.) = 'ModeTransmitData'";
            xpath += " or local-name(.) = 'ModeReceiveData'";
            xpath += " or local-name(.) = 'BroadcastModeNoData'";
            xpath += " or local-name(.) = 'BroadcastModeReceiveData']";

            // SelectSingleNode returns the first match in document order. If two format children
            // are present, only the first decides the class.
            XPathNavigator messageFormat = componentRootNavigator.SelectSingleNode(xpath);

            // When no matching child exists this throws XidMLProcessingException rather than
            // UnrecognisedPackageException, so callers can tell an absent format apart from an
            // unknown package name.
            if (messageFormat != null)
            {
                // String.Equals(string) is an exact ordinal comparison. Each of the ten local
                // names maps to exactly one package class, for example ModeNoData to
                // MILSTD1553ModeNoDataPackage.
                if (messageFormat.LocalName.Equals("BusControllerToRemoteTerminal"))
                {
                    package = new MILSTD1553BusControllerToRemoteTerminalPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("RemoteTerminalToBusController"))
                {
                    package = new MILSTD1553RemoteTerminalToBusControllerPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("RemoteTerminalToRemoteTerminal"))
                {
                    package = new MILSTD1553RemoteTerminalToRemoteTerminalPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("BusControllerToAllRemoteTerminals"))
                {
                    package = new MILSTD1553BusControllerToAllRemoteTerminalsPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("RemoteTerminalToAllRemoteTerminals"))
                {
                    package = new MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("ModeNoData"))
                {
                    package = new MILSTD1553ModeNoDataPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("ModeReceiveData"))
                {
                    package = new MILSTD1553ModeReceiveDataPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("ModeTransmitData"))
                {
                    package = new MILSTD1553ModeTransmitDataPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("BroadcastModeNoData"))
                {
                    package = new MILSTD1553BroadcastModeNoDataPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("BroadcastModeReceiveData"))
                {
                    package = new MILSTD1553BroadcastModeReceiveDataPackage(componentRootNavigator);
                }
                else
                {
                    throw new UnrecognisedPackageException(String.Format("Unrecognised MIL-STD-1553 package type '{0}'", messageFormat.LocalName));
                }
            }
            else
            {
                throw new XidMLProcessingException("'Format' element expected");
            }

            return package;
        }

        #endregion

        #region Darv3

        /// <summary>
        /// Creates a DARv3 package.
        /// </summary>
        /// <param name="componentRootNavigator">The XPath navigator for the root node of the package component.</param>
        /// <returns>A DARv3 package.</returns>
        private static IPackage CreateDarV3Package(XPathNavigator componentRootNavigator)
        {
            IPackage package = null;

            // Plain element names in an XPath 1.0 path match only elements in no namespace, unlike
            // the local-name() test in the 1553 helper. *[1] takes the first child element of
            // DataSourceType, whatever its name.
            string xpath = "./Properties/DataSourceType/*[1]";

            // Returns null when Properties, DataSourceType or any child element is missing; that
            // case is handled by the else branch that throws XidMLProcessingException.
            var messageFormat = componentRootNavigator.SelectSingleNode(xpath);

            if (messageFormat != null)
            {
                // For example, Properties containing DataSourceType whose first child is an empty
                // UART element gives a DARv3UARTPackage. The names are compared exactly, so "Uart"
                // falls through to the unrecognised branch.
                if (messageFormat.LocalName.Equals("ACQ"))
                {
                    package = new DARv3ACQPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("MIL-STD-1553"))
                {
                    package = new DARv3MILSTD1553Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("A429"))
                {
                    package = new DARv3ARINC429Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("UART"))
                {
                    package = new DARv3UARTPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("BUS"))
                {
                    // For BUS, the DataType element's text becomes the package Datatype, matching
                    // the read path to the "CAN" value that the template-built DARv3CANBus package
                    // gets.
                    XPathNavigator messageSubFormat = componentRootNavigator.SelectSingleNode("./Properties/DataSourceType/BUS/DataType");
                    // A missing DataType element and a blank one both end in the same
                    // UnrecognisedPackageException with the same message.
                    if (messageSubFormat != null)
                    {
                        // Value is the concatenated text of DataType and its descendants.
                        // IsNullOrWhiteSpace rejects empty or spaces-only content, such as a
                        // DataType holding a single space. Any other text is used as is, so " CAN
                        // " keeps its surrounding spaces in Datatype.
                        if (!String.IsNullOrWhiteSpace(messageSubFormat.Value))
                        {
                            package = new DARv3BusPackage(componentRootNavigator) { Datatype=messageSubFormat.Value};
                        }
                        else
                        {
                            throw new UnrecognisedPackageException("Unrecognised DARv3 BUS package, no DataType element defined");
                        }
                    }
                    else
                    {
                        throw new UnrecognisedPackageException("Unrecognised DARv3 BUS package, no DataType element defined");
                    }
                }
                else
                {
                    // Any other first child name under DataSourceType ends here, with that local
                    // name included in the message.
                    throw new UnrecognisedPackageException(String.Format("Unrecognised DARv3 package type '{0}'", messageFormat.LocalName));
                }
            }
            else
            {
                // Reached when the component has no Properties/DataSourceType path or
                // DataSourceType has no child element.
                throw new XidMLProcessingException("'Format' element expected");
            }

            return package;
        }

        #endregion

        #region Chapter10

        /// <summary>
        /// Creates a Chapter10 package.
        /// </summary>
        /// <param name="componentRootNavigator">The XPath navigator for the root node of the package component.</param>
        /// <returns>A Chapter10 package.</returns>
        private static IPackage CreateChapter10Package(XPathNavigator componentRootNavigator)
        {
            IPackage package = null;

            // Uses the same first-child rule as the DARv3 helper but under Properties/DataType,
            // again matching only un-namespaced element names.
            string xpath = "./Properties/DataType/*[1]";

            XPathNavigator messageFormat = componentRootNavigator.SelectSingleNode(xpath);

            if (messageFormat != null)
            {
                // The first child's local name is compared exactly against each Chapter 10 data
                // type in turn. Only Time needs a second lookup to choose between two classes.
                if (messageFormat.LocalName.Equals("PCM"))
                {
                    package = new Chapter10PCMFormat1Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("Time"))
                {
                    // Time is split on a second level. A Format_1 child of Time gives the format 1
                    // class, and anything else, whether a different child or none at all, gives
                    // format 2. For example, Time holding Format_2 and an empty Time element both
                    // produce Chapter10TimeFormat2Package.
                    if (componentRootNavigator.SelectSingleNode("./Properties/DataType/Time/Format_1") != null)
                    {
                        package = new Chapter10TimeFormat1Package(componentRootNavigator);
                    }
                    else
                    {
                        package = new Chapter10TimeFormat2Package(componentRootNavigator);
                    }
                }
                else if (messageFormat.LocalName.Equals("ARINC-429"))
                {
                    package = new Chapter10ARINC429Format1Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("Analog"))
                {
                    package = new Chapter10AnalogFormat1Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("UART"))
                {
                    package = new Chapter10UARTFormat0Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("MIL-STD-1553"))
                {
                    package = new Chapter10MILSTD1553Format1Package(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("ComputerGenerated"))
                {
                    package = new Chapter10PCMFormat1Package(componentRootNavigator);
                }
                else
                {
                    // An unknown first child under DataType ends here, with its local name
                    // included in the message.
                    throw new UnrecognisedPackageException(String.Format("Unrecognised Chapter 10 package type '{0}'", messageFormat.LocalName));
                }
            }
            else
            {
                // Reached when the Properties/DataType path is missing or DataType has no child
                // element.
                throw new XidMLProcessingException("'Format' element expected");
            }

            return package;
        }

        #endregion

        #region iNetX

        /// <summary>
        /// Creates a iNET package.
        /// </summary>
        /// <param name="componentRootNavigator">The XPath navigator for the root node of the package component.</param>
        /// <returns>A iNET package.</returns>
        private static IPackage CreateiNetXPackage(XPathNavigator componentRootNavigator)
        {
            IPackage package = null;

            // The first child of Properties/Format picks one of five xNet classes. For example,
            // Format holding an Event element gives xNetEventPackage, and Format holding Block
            // gives xNetBlockPackage.
            String xpath = "./Properties/Format/*[1]";

            XPathNavigator messageFormat = componentRootNavigator.SelectSingleNode(xpath);

            if (messageFormat != null)
            {
                // Comparisons are exact and ordinal, so the child's local name must match one of
                // the five names letter for letter, including case.
                if (messageFormat.LocalName.Equals("BitStream"))
                {
                    package = new xNetBitStreamPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("Placed"))
                {
                    package = new xNetPlacedPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("ParserAligned"))
                {
                    package = new xNetParserAlignedPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("Event"))
                {
                    package = new xNetEventPackage(componentRootNavigator);
                }
                else if (messageFormat.LocalName.Equals("Block"))
                {
                    package = new xNetBlockPackage(componentRootNavigator);
                }
                else
                {
                    // Any other first child under Format ends here, with its local name included
                    // in the message.
                    throw new UnrecognisedPackageException(String.Format("Unrecognised iNet-X package type '{0}'", messageFormat.LocalName));
                }
            }
            else
            {
                // Reached when Properties/Format is missing or has no child element.
                throw new XidMLProcessingException("'Format' element expected");
            }

            return package;
        }
       

         #endregion

        /// <summary>
        /// Gets the XidML package part factory.
        /// </summary>
        public IPackagePartFactory PackagePartFactory
        {
            get
            {
                // Lazy creation: the first read builds an XidMLPackagePartFactory and stores it in
                // the field, so every later read returns that same instance.
                if (packagePartFactory == null)
                {
                    packagePartFactory = new XidMLPackagePartFactory();
                    // This early return and the final one give the same cached object, so the
                    // value a caller sees never depends on which read came first.
                    return packagePartFactory;
                }

                return packagePartFactory;
            }
        }
    }
}
