namespace IXVIVEL.XidML.Descriptors
{
 /// <summary>
 /// The possible versions of the Instrument Types of the XidML standard supported by IXVIVEL.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.XidMLInstrumentVersions
 /// </remarks>
 public enum XidMLInstrumentVersions
  {
   /// <summary>
   /// Values are implicit, starting at zero in declaration order. Inserting, removing or reordering
   /// a member shifts the numbers of every member after it. Any code that casts these values to
   /// integers or stores them as numbers would then read a different instrument version, so new
   /// members belong at the end.
   /// </summary>
   DAULatest,
   DAUControllerCAISLatest,
   DAUControllerEthernetLatest,
   DAUControllerPCMLatest,
   AnalogInLatest,
   AnalogOutLatest,
   ARINC429MonitorLatest,
   ARINC429TransmitterLatest,
   ARINC573MonitorLatest,
   ARINC573TransmitterLatest,
   AudioInLatest,
   BuiltInTestLatest,
   BitSynchronizerLatest,
   CAISBusControllerLatest,
   CCDLMonitorLatest,
   DiscreteInLatest,
   EthernetMonitorLatest,
   EthernetLatest,
   ExternalMultiplexerControllerLatest,
   FCSMonitorLatest,
   FirewireMonitorLatest,
   MILSTD1553BCLatest,
   MILSTD1553MonitorLatest,
   MILSTD1553RTLatest,
   OnBoardRecorderLatest,
   CalvitecMonitorLatest,
   PCMInLatest,
   PCMOutLatest,
   RecorderLatest,
   RS232Latest,
   RS232UplinkLatest,
   RS232MonitorLatest,
   SensorBridgeLatest,
   SignalGeneratorLatest,
   STANAG3910MonitorLatest,
   TimeInOutLatest,
   VideoInLatest,
   PCLatest
  }

/// <summary>
 /// The possible versions of the Package Types of the XidML standard supported by IXVIVEL.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.XidMLPackageVersions
 /// </remarks>
 public enum XidMLPackageVersions
  {
   /// <summary>
   /// Values are implicit and numbered from zero in declaration order. Adding a member anywhere but
   /// the end renumbers every later package version. Numeric casts or stored values would then
   /// resolve to the wrong package. Each member names only the latest version, so this enum gives
   /// no way to choose an older one.
   /// </summary>
   ARINC429MessageLatest, 
   CAISLatest, 
   CANBusMesageLatest, 
   CCDLLatest, 
   FCSMessageLatest, 
   FirewireLatest, 
   IENAEthernetUDPBasicLatest,
   IRIG106Ch4Latest,
   IRIGTimeLatest,
   MemoryStorageLatest, 
   MILSTD1553MessageLatest, 
   MILSTD1553MessageBCToRTLatest, 
   MILSTD1553MessageBCToAllRTsLatest, 
   MILSTD1553MessageRTToRTLatest, 
   MILSTD1553MessageRTToAllRTsLatest,
   MILSTD1553MessageRTToBCLatest,
   MILSTD1553MessageModeBroadcastNoDataLatest,
   MILSTD1553MessageModeBroadcastReceiveDataLatest,
   MILSTD1553MessageModeNoDataLatest,
   MILSTD1553MessageModeReceiveDataLatest,
   MILSTD1553MessageModeTransmitDataLatest,
   NetworkTransportLatest, 
   GenericLatest, 
   CalvitecLatest, 
   RS232BasicLatest, 
   SnarferLatest,
   STANAG3910Latest
  }

 /// <summary>
 /// The possible versions of the XidML standard supported by IXVIVEL.
 /// </summary>
 /// <remarks>
 /// IXVIVEL.XidML.Descriptors.XidMLVersions
 /// </remarks>
  public enum XidMLVersions
  {
   /// <summary>
   /// This flags the latest version of XidML.
   /// </summary>
   XidML_Latest,
   /// <summary>
   /// Experimental version on XidML used by IXVIVEL in 2004.
   /// </summary>
   XidML_2_41,
   /// <summary>
   /// Version of XidML that corresponds to the DCS MSG 12 XidML V3.0.0 Release 10.0 Change 3 Version 1.0 issued by MSG Area 3.2.1 in early 2005.
   /// </summary>
   XidML_3_0_0,
   /// <summary>
   /// Version of XidML that corresponds to the DCS MSG 12 XidML V3.0.1 Release 10.0 Change 5 Version 1.0 issued by MSG Area 3.2.1 in April 2005.
   /// </summary>
   XidML_3_0_1,
   /// <summary>
   /// Version of XidML that corresponds to the DCS MSG 12 XidML V3.1.0 Release 10.0 Change 10 Version 1.0 issued by MSG Area 3.2.1 in December 2005.
   /// </summary>
   XidML_3_1_0,
   /// <summary>
   /// Version 0.2.2 of XidML.
   /// </summary>
   XidML_0_2_2,
   /// <summary>
   /// The version of XidML is not known.
   /// </summary>
   Unknown
  }
}
