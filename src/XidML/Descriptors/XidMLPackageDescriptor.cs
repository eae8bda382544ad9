/*
 * Turns a PackageTypes value into the helper object that supplies that package's default XML
 * template, using a chain of equality checks that returns on the first match. Every match builds a
 * new helper, so repeated calls never return the same object, unlike the shared sub-descriptors
 * held by the 3.0.0 aggregate. The class has no fields and keeps no state, so calls can come in
 * any order. A new PackageTypes value needs its own branch here, or the method falls through to
 * its final null. Templates for the parts inside a package come from the separate package-part
 * descriptor, which covers a different set of types.
 */
using IXVIVEL.Common.DataTypes;

using IXVIVEL.XidML.Descriptors.Packages;

namespace IXVIVEL.XidML.Descriptors
{
    /// <summary>
    /// Maps each package type to its default package template; types not listed return null rather
    /// than throwing.
    /// </summary>
    internal class XidMLPackageDescriptor : IXidMLPackageDescriptor
    {
        #region IXidMLPackageDescriptor Members

        /// <summary>
        /// The checks are independent equality tests, so their order does not change the result;
        /// each type matches at most one branch.
        /// </summary>
        public IXMLDescriptor GetDescriptor(PackageTypes packageType)
        {
            // Each branch creates a new instance, so two calls with ARINC429Word return two
            // separate helper objects rather than one shared object.
            if(packageType == PackageTypes.ARINC429Word)
                return new XidMLArinc429WordPackageHelper();
            if (packageType == PackageTypes.ARINC429Block)
                return new XidMLArinc429BlockPackageHelper();
            if (packageType == PackageTypes.CAIS)
                return new XidMLCAISPackageHelper();
            if (packageType == PackageTypes.CANBusMesage)
                return new XidMLCANPackageHelper();
            if (packageType == PackageTypes.CCDL)
                return new XidMLCCDLPackageHelper();
            // Format 1 PCM is the only helper here that serves two package types, so any change to
            // this class must also suit the F0E multiplex variant further down.
            if (packageType == PackageTypes.IRIG106Ch10PCMFormat1)
                return new XidMLChapter10PCMFormat1PackageHelper();
            if (packageType == PackageTypes.IRIG106Ch10Analogformat1)
                return new XidMLChapter10AnalogFormat1PackageHelper();
            if (packageType == PackageTypes.IRIG106Ch10ARINC429Format1)
                return new XidMLChapter10ARINC429Format1PackageHelper();
            if (packageType == PackageTypes.IRIG106Ch10MILSTD1553Format1)
                return new XidMLChapter10MILSTD1553Format1PackageHelper();
            if (packageType == PackageTypes.IRIG106Ch10UARTFormat0)
                return new XidMLChapter10UARTFormat0PackageHelper();
            if (packageType == PackageTypes.IRIG106Ch10CANFormat0)
                return new XidMLChapter10CANFormat0PackageHelper();
            // Each of the five DARv3 types gets its own helper. DARv3CANBus has a template here
            // even though the content-location lookup in the package-part descriptor returns null
            // for it.
            if (packageType == PackageTypes.DARv3ACQ)
                return new XidMLDARv3ACQPackageHelper();
            if (packageType == PackageTypes.DARv3ARINC429)
                return new XidMLDARv3ARINC429PackageHelper();
            if (packageType == PackageTypes.DARv3MILSTD1553)
                return new XidMLDARv3MILSTD1553PackageHelper();
            if (packageType == PackageTypes.DARv3UART)
                return new XidMLDARv3UARTPackageHelper();
            if (packageType == PackageTypes.DARv3CANBus)
                return new XidMLDARv3CANBusPackageHelper();
            // This multiplexed PCM variant reuses the plain PCM Format 1 template, so both produce
            // the same default XML.
            if (packageType == PackageTypes.Chapter10_PCM_Format_1_Mux_F0E_Length)
                return new XidMLChapter10PCMFormat1PackageHelper();
            // Time Format 1 and Format 2 map to separate helpers, and both throw
            // NotImplementedException when their content location is requested from the
            // package-part descriptor.
            if (packageType == PackageTypes.IRIG106Ch10TimeFormat1)
                return new XidMLChapter10TimeFormat1PackageHelper();
            if (packageType == PackageTypes.IRIG106Ch10TimeFormat2)
                return new XidMLChapter10TimeFormat2PackageHelper();
            if (packageType == PackageTypes.FCSMessage)
                return new XidMLFCSPackageHelper();
            if (packageType == PackageTypes.Firewire)
                return new XidMLFirewirePackageHelper();
            if (packageType == PackageTypes.Generic)
                return new XidMLGenericPackageHelper();
            // IENA Ethernet is also covered by every lookup in the package-part descriptor:
            // content location, properties, source, destination and MAC address.
            if (packageType == PackageTypes.IENAEthernetUDPBasic)
                return new XidMLIENAEthernetPackageHelper();
            if (packageType == PackageTypes.IRIG106Ch4)
                return new XidMLIRIG106Chp4PackageHelper();
            if (packageType == PackageTypes.IRIGTime)
                return new XidMLIRIGTimePackageHelper();
            if (packageType == PackageTypes.MemoryStorage)
                return new XidMLMemoryStoragePackageHelper();
            // Each of the ten MIL-STD-1553 transfer modes gets its own package helper here,
            // whereas for content location they all share one helper class.
            if (packageType == PackageTypes.MILSTD1553MessageBCToAllRTs)
                return new XidMLMILSTD1553BCToAllRTSPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageBCToRT)
                return new XidMLMILSTD1553BCToRTPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeBroadcastNoData)
                return new XidMLMILSTD1553BroadcastModeNoDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeBroadcastReceiveData)
                return new XidMLMILSTD1553BroadcastModeReceiveDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeNoData)
                return new XidMLMILSTD1553ModeNoDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeReceiveData)
                return new XidMLMILSTD1553ModeReceiveDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageModeTransmitData)
                return new XidMLMILSTD1553ModetransmitDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageRTToAllRTs)
                return new XidMLMILSTD1553RTToAllRTSPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageRTToBC)
                return new XidMLMILSTD1553RTToBCPackageHelper();
            if (packageType == PackageTypes.MILSTD1553MessageRTToRT)
                return new XidMLMILSTD1553RTToRTPackageHelper();
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackageHelper();
            // Calvitec, like most types here, also has a content-location helper but no properties
            // template.
            if (packageType == PackageTypes.Calvitec)
                return new XidMLCalvitecPackageHelper();
            if (packageType == PackageTypes.RS232Basic)
                return new XidMLPRS232PackageHelper();
            if (packageType == PackageTypes.Snarfer)
                return new XidMLSnarferPackageHelper();
            if (packageType == PackageTypes.STANAG3910)
                return new XidMLSTANAG3910PackageHelper();
            // Seven xNET types are listed. Plain xNet, checked here, is the only one with
            // location, source, destination and MAC templates, while five of the six sub-types,
            // all but xNetAnalog, have properties templates instead.
            if (packageType == PackageTypes.xNet)
                return new XidMLxNetPackageHelper();
            if (packageType == PackageTypes.xNetAnalog)
                return new XidMLxNetAnalogPackageHelper();
            if (packageType == PackageTypes.xNetBitStream)
                return new XidMLxNetBitStreamPackageHelper();
            // xNET_Block is served by the iNetX block helper, unlike the other xNET types.
            if (packageType == PackageTypes.xNetBlock)
                return new XidMLiNetXBlockPackageHelper();
            if (packageType == PackageTypes.xNetEvent)
                return new XidMLxNetEventPackageHelper();
            if (packageType == PackageTypes.xNetParserAligned)
                return new XidMLxNetParserAlignedPackageHelper();
            if (packageType == PackageTypes.xNetPlaced)
                return new XidMLxNetPlacedPackageHelper();

            // Reached for any type without a branch, including the other Chapter 10 PCM multiplex
            // variants and Telemetry_UART.
            return null;
        }
        #endregion
    }
}
