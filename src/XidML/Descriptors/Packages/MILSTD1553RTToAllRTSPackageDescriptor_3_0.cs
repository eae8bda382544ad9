/*
 * Builds a MIL-STD-1553 RemoteTerminalToAllRemoteTerminals message with the Source (remote
 * terminal 1) ahead of the broadcast Destination, which names only subaddress Any.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553RTToAllRTSPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<RemoteTerminalToAllRemoteTerminals>" +
                         MILSTD1553PackageSourceDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageBroadcastDestinationDescriptor_3_0.GetDefaultXML() +
                         "</RemoteTerminalToAllRemoteTerminals>" +

                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
