/*
 * Builds a MIL-STD-1553 ModeNoData message from the mode-code Properties followed by the addressed
 * Destination, so the default targets remote terminal 2 instead of broadcasting.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553ModeNoDataPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<ModeNoData>" +
                         MILSTD1553PackageModeCodePropertiesDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageDestinationDescriptor_3_0.GetDefaultXML() +
                         "</ModeNoData>" +
                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
