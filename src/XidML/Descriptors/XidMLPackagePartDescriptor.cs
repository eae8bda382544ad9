/*
 * Supplies templates for the pieces that make up a package, with one method per piece. Each method
 * takes a PackageTypes value, except the sequencing lookup, which is the same for every package.
 * Each method tests the type with a chain of equality checks, returns on the first match and
 * builds a new helper per call. The class has no fields, so its methods can be called
 * independently and in any order. Only the content-location lookup can throw. The properties,
 * source, destination and MAC lookups only ever return a helper or null, and each covers a
 * different set of types, so a type that has a package template may still lack some part
 * templates.
 */
using System;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors
{
    /// <summary>
    /// Provides templates for the parts inside a package: sequencing, content location, properties,
    /// source, destination and MAC address.
    /// </summary>
    internal class XidMLPackagePartDescriptor : IXidMLPackagePartDescriptor
    {
        #region IXidMLPackagePartDescriptor Members

        /// <summary>
        /// The sequencing template takes no package type and is built new on every call, so one
        /// helper class describes sequencing for every package type.
        /// </summary>
        public IXMLDescriptor GetSequencingDescriptor()
        {
            return new SequencingDescriptor();
        }

        /// <summary>
        /// Three outcomes exist: a helper, null, or NotImplementedException; callers must handle
        /// all three for arbitrary package types.
        /// </summary>
        public IXMLDescriptor GetPackageContentLocationDescriptor(PackageTypes packageType)
        {
            // Block is checked before Word here, the reverse of the package descriptor. Because
            // each check is an exact equality test, the order has no effect on the result.
            if (packageType == PackageTypes.ARINC429Block)
                return new XidMLArinc429BlockPackageContentLocationHelper();
            if (packageType == PackageTypes.ARINC429Word)
                return new XidMLArinc429WordPackageContentLocationHelper();
            if (packageType == PackageTypes.CAIS)
                return new XidMLCAISPackageContentLocationHelper();
            if (packageType == PackageTypes.CANBusMesage)
                return new XidMLCANPackageContentLocationHelper();
            if (packageType == PackageTypes.CCDL)
                return new XidMLCCDLPackageContentLocationHelper();
            // All Chapter 10 and DARv3 types throw here even though the package descriptor returns
            // a template for most of them, so a package can be created whose content location
            // cannot be requested.
            if (packageType == PackageTypes.IRIG106Ch10PCMFormat1)
                throw new NotImplementedException();
            if (packageType == PackageTypes.IRIG106Ch10Analogformat1)
                throw new NotImplementedException();
            if (packageType == PackageTypes.IRIG106Ch10ARINC429Format1)
                throw new NotImplementedException();
            if (packageType == PackageTypes.IRIG106Ch10MILSTD1553Format1)
                throw new NotImplementedException();
            if (packageType == PackageTypes.IRIG106Ch10UARTFormat0)
                throw new NotImplementedException();
            // CAN Format 0 throws here, while the plain CANBusMesage type above returns a location
            // helper, so the outcome depends on the exact enum value and not on the bus it names.
            if (packageType == PackageTypes.IRIG106Ch10CANFormat0)
                throw new NotImplementedException();
            if (packageType == PackageTypes.DARv3ACQ)
                throw new NotImplementedException();
            if (packageType == PackageTypes.DARv3ARINC429)
                throw new NotImplementedException();
            if (packageType == PackageTypes.DARv3MILSTD1553)
                throw new NotImplementedException();
            // DARv3CANBus has no branch in this group, so unlike the four DARv3 types here it does
            // not throw.
            if (packageType == PackageTypes.DARv3UART)
                throw new NotImplementedException();
            // All five PCM multiplex variants throw. For F0E the package descriptor does return a
            // template; for the other four neither lookup gives one.
            if (packageType == PackageTypes.Chapter10_PCM_Format_1_Mux_F0E_Length)
                throw new NotImplementedException();
            if (packageType == PackageTypes.Chapter10_PCM_Format_1_Mux_FB_Length)
                throw new NotImplementedException();
            if (packageType == PackageTypes.Chapter10_PCM_Format_1_Mux_FE_Length)
                throw new NotImplementedException();
            if (packageType == PackageTypes.Chapter10_PCM_Format_1_Mux_Length)
                throw new NotImplementedException();
            if (packageType == PackageTypes.Chapter10_PCM_Format_1_Mux_No_Length)
                throw new NotImplementedException();
            if (packageType == PackageTypes.IRIG106Ch10TimeFormat1)
                throw new NotImplementedException();
            if (packageType == PackageTypes.IRIG106Ch10TimeFormat2)
                throw new NotImplementedException();
            if (packageType == PackageTypes.FCSMessage)
                return new XidMLFCSPackageContentLocationHelper();
            if (packageType == PackageTypes.Firewire)
                return new XidMLFirewirePackageContentLocationHelper();
            if (packageType == PackageTypes.Generic)
                return new XidMLGenericPackageContentLocationHelper();
            // With IENA Ethernet, for example, every method in this class returns a helper: the
            // location helper here, then properties, source, destination and MAC below.
            // NetworkTransport is covered in the same way.
            if (packageType == PackageTypes.IENAEthernetUDPBasic)
                return new XidMLIENAEthernetPackageContentLocationHelper();
            if (packageType == PackageTypes.IRIG106Ch4)
                return new XidMLIRIG106Chp4PackageContentLocationHelper();
            // IRIG_Time and Snarfer return null explicitly, meaning no location template, unlike
            // the Chapter 10 types which throw.
            if (packageType == PackageTypes.IRIGTime)
                return null;
            // MemoryStorage has a location helper but no properties, source, destination or MAC
            // template, so those four lookups return null for it.
            if (packageType == PackageTypes.MemoryStorage)
                return new XidMLMemoryStoragePackageContentLocationHelper();
            // Every MIL-STD-1553 transfer mode shares one location helper, so a change to it
            // affects all ten modes.
            if (packageType == PackageTypes.MILSTD1553MessageBCToAllRTs)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageBCToRT)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeBroadcastNoData)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeBroadcastReceiveData)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeNoData)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeReceiveData)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeTransmitData)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageRTToAllRTs)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageRTToBC)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            if (packageType == PackageTypes.MILSTD1553MessageRTToRT)
                return new XidMLMILSTD1553PackageContentLocationHelper();
            // NetworkTransport uses a parameter-location helper rather than a plain
            // content-location one.
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackageContentParameterLocationHelper();
            // Calvitec, RS232Basic and STANAG3910 each map to their own location helper and get
            // null from every lookup further down.
            if (packageType == PackageTypes.Calvitec)
                return new XidMLCalvitecPackageContentLocationHelper();
            if (packageType == PackageTypes.RS232Basic)
                return new XidMLRS232PackageContentLocationHelper();
            if (packageType == PackageTypes.Snarfer)
                return null;
            if (packageType == PackageTypes.STANAG3910)
                return new XidMLSTANAG3910PackageContentLocationHelper();
            // Telemetry_UART throws here, while the package descriptor has no branch for it and
            // returns null.
            if (packageType == PackageTypes.Telemetry_UART)
                throw new NotImplementedException();
            // Only plain xNET has a location template; the other xNET variants fall through to
            // null.
            if (packageType == PackageTypes.xNet)
                return new XidMLxNetPackageContentLocationHelper();

            // Covers DARv3CANBus and the xNET sub-types, so those yield null rather than throwing.
            return null;

        }

        /// <summary>
        /// Only these types have a properties template; all others yield null.
        /// </summary>
        public IXMLDescriptor GetPackagePropertiesDescriptor(PackageTypes packageType)
        {
            // A type's properties template is independent of its location template. For example,
            // xNetBlock gets null from the location lookup above but a helper here.
            if (packageType == PackageTypes.CANBusMesage)
                return new XidMLCANPackagePropertiesHelper();

            if (packageType == PackageTypes.Generic)
                return new GenericPackagePropertiesHelper();
            if (packageType == PackageTypes.IENAEthernetUDPBasic)
                return new XidMLIENAEthernetPackagePropertiesHelper();
            if (packageType == PackageTypes.IRIG106Ch4)
                return new XidMLIRIG106Chp4PackagePropertiesHelper();
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackagePropertiesHelper();
            // Plain xNet is not in this list, so it gets null here even though it has location,
            // source, destination and MAC templates.
            if (packageType == PackageTypes.xNetBitStream)
                return new XidMLiNetXBitStreamPackagePropertiesHelper();
            if (packageType == PackageTypes.xNetBlock)
                return new XidMLiNetXBlockPackagePropertiesHelper();
            if (packageType == PackageTypes.xNetEvent)
                return new XidMLiNetXEventPackagePropertiesHelper();
            if (packageType == PackageTypes.xNetParserAligned)
                return new XidMLiNetXParserAlignedPackagePropertiesHelper();
            if (packageType == PackageTypes.xNetPlaced)
                return new XidMLiNetXPlacedPackagePropertiesHelper();

            // Every other type ends here, including all MIL-STD-1553 modes and both ARINC 429
            // types, so callers that need a properties section must check for null.
            return null;
        }

        /// <summary>
        /// Source, destination and MAC templates exist only for IENA_Ethernet, NetworkTransport and
        /// plain xNET; every other type gets null.
        /// </summary>
        public IXMLDescriptor GetPackageSourceDescriptor(PackageTypes packageType)
        {
            // Worked case: for xNet, this lookup, the destination lookup and the MAC lookup all
            // return helpers, while the properties lookup above returns null.
            if (packageType == PackageTypes.IENAEthernetUDPBasic)
                return new XidMLIENAEthernetPackageSourceHelper();
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackageSourceHelper();
            if (packageType == PackageTypes.xNet)
                return new XidMLxNetPackageSourceHelper();
            return null;
        }

        /// <summary>
        /// Uses the same three-type test as the source lookup, so a type has a destination template
        /// exactly when it has a source template.
        /// </summary>
        public IXMLDescriptor GetPackageDestinationDescriptor(PackageTypes packageType)
        {
            if (packageType == PackageTypes.IENAEthernetUDPBasic)
                return new XidMLIENAEthernetPackageDestinationHelper();
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackageDestinationHelper();
            if (packageType == PackageTypes.xNet)
                return new XidMLxNetPackageDestinationHelper();
            return null;
        }

        /// <summary>
        /// Matches the same three types as the source and destination lookups, so for any package
        /// type these three templates are either all present or all null.
        /// </summary>
        public IXMLDescriptor GetMACAddressDescriptor(PackageTypes packageType)
        {
            if (packageType == PackageTypes.IENAEthernetUDPBasic)
                return new XidMLIENAEthernetPackagetMACAddressHelper();
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackageMACAddressHelper();
            if (packageType == PackageTypes.xNet)
                return new XidMLxNetPackageMACAddressHelper();
            return null;
        }

        #endregion
    }
}
