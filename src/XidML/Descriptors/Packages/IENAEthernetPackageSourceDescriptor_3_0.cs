/*
 * Returns an IENA Source with the same zeroed IP address and port 0 as the Destination fragment;
 * only the root element name differs.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetPackageSourceDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Source>" +
                          "<IPAddress>000.000.000.000</IPAddress>" +
                          "<Port>0</Port>" +
                         "</Source>";

            return xml;
        }
    }
}
