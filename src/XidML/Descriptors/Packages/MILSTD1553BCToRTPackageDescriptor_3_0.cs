/*
 * Builds a MIL-STD-1553 message skeleton whose BusControllerToRemoteTerminal body holds the
 * addressed Destination, which defaults to remote terminal 2 and subaddress Any.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553BCToRTPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<BusControllerToRemoteTerminal>" +
                         MILSTD1553PackageDestinationDescriptor_3_0.GetDefaultXML() +
                         "</BusControllerToRemoteTerminal>" +

                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
