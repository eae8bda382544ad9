/*
 * Builds a MIL-STD-1553 ModeTransmitData message that pairs the mode-code Properties with a Source
 * (default remote terminal 1) instead of a Destination.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553ModeTransmitDataPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MIL-STD-1553-Message Name=\"\">" +
                         "<ModeTransmitData>" +
                         MILSTD1553PackageModeCodePropertiesDescriptor_3_0.GetDefaultXML() +
                         MILSTD1553PackageSourceDescriptor_3_0.GetDefaultXML() +
                         "</ModeTransmitData>" +
                         "</MIL-STD-1553-Message>";

            return xml;
        }
    }
}
