/*
 * Builds a MIL-STD-1553 message skeleton whose BusControllerToAllRemoteTerminals body holds only
 * the broadcast Destination, which has subaddress Any and no remote terminal number.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553BCToAllRTSPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<BusControllerToAllRemoteTerminals>" +
                         MILSTD1553PackageBroadcastDestinationDescriptor_3_0.GetDefaultXML() +
                         "</BusControllerToAllRemoteTerminals>" +

                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
