/*
 * Builds a MIL-STD-1553 BroadcastModeNoData message with the mode-code Properties first and the
 * broadcast Destination second. Both come from their own descriptors, so a shared default changes
 * in one place.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553BroadcastModeNoDataPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<BroadcastModeNoData>" +
                         MILSTD1553PackageModeCodePropertiesDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageBroadcastDestinationDescriptor_3_0.GetDefaultXML() +
                         "</BroadcastModeNoData>" +
                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
