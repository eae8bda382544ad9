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
            if(packageType == PackageTypes.Arinc429Word)
                return new XidMLArinc429WordPackageHelper();
            if (packageType == PackageTypes.Arinc429Block)
                return new XidMLArinc429BlockPackageHelper();
            if (packageType == PackageTypes.CombatAerospaceInterface)
                return new XidMLCAISPackageHelper();
            if (packageType == PackageTypes.CANBus)
                return new XidMLCANPackageHelper();
            if (packageType == PackageTypes.CCDL)
                return new XidMLCCDLPackageHelper();
            if (packageType == PackageTypes.Chapter10_PCM_Format_1)
                return new XidMLChapter10PCMFormat1PackageHelper();
            if (packageType == PackageTypes.Chapter10_Analog_Format_1)
                return new XidMLChapter10AnalogFormat1PackageHelper();
            if (packageType == PackageTypes.Chapter10_ARINC_429_Format_1)
                return new XidMLChapter10ARINC429Format1PackageHelper();
            if (packageType == PackageTypes.Chapter10_MILSTD_1553_Format_1)
                return new XidMLChapter10MILSTD1553Format1PackageHelper();
            if (packageType == PackageTypes.Chapter10_UART_Format_0)
                return new XidMLChapter10UARTFormat0PackageHelper();
            if (packageType == PackageTypes.Chapter10_CAN_Format_0)
                return new XidMLChapter10CANFormat0PackageHelper();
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
            if (packageType == PackageTypes.Chapter10_Time_Format_1)
                return new XidMLChapter10TimeFormat1PackageHelper();
            if (packageType == PackageTypes.Chapter10_Time_Format_2)
                return new XidMLChapter10TimeFormat2PackageHelper();
            // FCS reuses the CCDL package template, so editing that helper changes the default for
            // both types.
            if (packageType == PackageTypes.FCS)
                return new XidMLCCDLPackageHelper();
            if (packageType == PackageTypes.Firewire)
                return new XidMLFirewirePackageHelper();
            if (packageType == PackageTypes.Generic)
                return new XidMLGenericPackageHelper();
            if (packageType == PackageTypes.IENA_Ethernet)
                return new XidMLIENAEthernetPackageHelper();
            if (packageType == PackageTypes.IRIG_106_Chp4)
                return new XidMLIRIG106Chp4PackageHelper();
            if (packageType == PackageTypes.IRIG_Time)
                return new XidMLIRIGTimePackageHelper();
            if (packageType == PackageTypes.MemoryStorage)
                return new XidMLMemoryStoragePackageHelper();
            if (packageType == PackageTypes.MILSTD1553BCToAllRTS)
                return new XidMLMILSTD1553BCToAllRTSPackageHelper();
            if (packageType == PackageTypes.MILSTD1553BCToRT)
                return new XidMLMILSTD1553BCToRTPackageHelper();
            if (packageType == PackageTypes.MILSTD1553BroadcastModeNoData)
                return new XidMLMILSTD1553BroadcastModeNoDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553BroadcastModeReceiveData)
                return new XidMLMILSTD1553BroadcastModeReceiveDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553ModeNoData)
                return new XidMLMILSTD1553ModeNoDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553ModeReceiveData)
                return new XidMLMILSTD1553ModeReceiveDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553ModetransmitData)
                return new XidMLMILSTD1553ModetransmitDataPackageHelper();
            if (packageType == PackageTypes.MILSTD1553RTToAllRTS)
                return new XidMLMILSTD1553RTToAllRTSPackageHelper();
            if (packageType == PackageTypes.MILSTD1553RTToBC)
                return new XidMLMILSTD1553RTToBCPackageHelper();
            if (packageType == PackageTypes.MILSTD1553RTToRT)
                return new XidMLMILSTD1553RTToRTPackageHelper();
            if (packageType == PackageTypes.NetworkTransport)
                return new XidMLNetworkTransportPackageHelper();
            if (packageType == PackageTypes.Calvitec)
                return new XidMLCalvitecPackageHelper();
            if (packageType == PackageTypes.RS232)
                return new XidMLPRS232PackageHelper();
            if (packageType == PackageTypes.Snarfer)
                return new XidMLSnarferPackageHelper();
            if (packageType == PackageTypes.StanagMil3910)
                return new XidMLSTANAG3910PackageHelper();
            if (packageType == PackageTypes.xNET)
                return new XidMLxNetPackageHelper();
            if (packageType == PackageTypes.xNET_Analog)
                return new XidMLxNetAnalogPackageHelper();
            if (packageType == PackageTypes.xNET_BitStream)
                return new XidMLxNetBitStreamPackageHelper();
            // xNET_Block is served by the iNetX block helper, unlike the other xNET types.
            if (packageType == PackageTypes.xNET_Block)
                return new XidMLiNetXBlockPackageHelper();
            if (packageType == PackageTypes.xNET_Event)
                return new XidMLxNetEventPackageHelper();
            if (packageType == PackageTypes.xNET_ParserAligned)
                return new XidMLxNetParserAlignedPackageHelper();
            if (packageType == PackageTypes.xNET_Placed)
                return new XidMLxNetPlacedPackageHelper();

            // Reached for any type without a branch, including the other Chapter 10 PCM multiplex
            // variants and Telemetry_UART.
            return null;
        }
        #endregion
    }
}
