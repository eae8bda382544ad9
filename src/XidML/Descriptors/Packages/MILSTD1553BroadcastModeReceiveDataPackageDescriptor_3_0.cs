/*
 * Builds a MIL-STD-1553 BroadcastModeReceiveData message with the same layout as the no-data
 * broadcast form (mode-code Properties, then broadcast Destination); only the body element name
 * differs.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553BroadcastModeReceiveDataPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<BroadcastModeReceiveData>" +
                         MILSTD1553PackageModeCodePropertiesDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageBroadcastDestinationDescriptor_3_0.GetDefaultXML() +
                         "</BroadcastModeReceiveData>" +
                         "</MIL-STD-1553-Message>";
            return xml;
        }
    }
}
