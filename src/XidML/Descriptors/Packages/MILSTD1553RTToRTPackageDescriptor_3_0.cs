/*
 * Builds a MIL-STD-1553 RemoteTerminalToRemoteTerminal message with the Source (terminal 1)
 * followed by the addressed Destination (terminal 2), so the defaults name two distinct terminals.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553RTToRTPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<RemoteTerminalToRemoteTerminal>" +
                         MILSTD1553PackageSourceDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageDestinationDescriptor_3_0.GetDefaultXML() +
                         "</RemoteTerminalToRemoteTerminal>" +

                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
