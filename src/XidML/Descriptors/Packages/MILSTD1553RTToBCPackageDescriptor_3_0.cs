/*
 * Builds a MIL-STD-1553 RemoteTerminalToBusController message whose body holds only the Source
 * (remote terminal 1); no Destination element is added.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553RTToBCPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<RemoteTerminalToBusController>" +
                         MILSTD1553PackageSourceDescriptor_3_0.GetDefaultXML() +                         
                         "</RemoteTerminalToBusController>" +

                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
