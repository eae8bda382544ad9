/*
 * Builds the IENA package skeleton with an empty Name, putting the Properties block before the
 * Destination block inside one root element. No Source element is included.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<IENA-Ethernet-UDP-Basic Name=\"\">" +
                         IENAEthernetPackagePropertiesDescriptor_3_0.GetDefaultXML() +
                         IENAEthernetPackageDestinationDescriptor_3_0.GetDefaultXML() +
                         "</IENA-Ethernet-UDP-Basic>";

            return xml;
        }
    }
}
