/*
 * Builds a MIL-STD-1553 ModeReceiveData message from the mode-code Properties followed by the
 * addressed Destination (remote terminal 2). It matches ModeNoData except for the body element
 * name.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553ModeReceiveDataPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<ModeReceiveData>" +
                         MILSTD1553PackageModeCodePropertiesDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageDestinationDescriptor_3_0.GetDefaultXML() +
                         "</ModeReceiveData>" +
                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
