/*
 * Returns a Destination whose IP address and port wrap zero defaults in Value children, the same
 * shape as the network Source. The IENA destination, by contrast, puts its values directly inside
 * the elements.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class NetworkTransportPackageDestinationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Destination>" +
                          "    <IPAddress>" +
                          "        <Value>000.000.000.000</Value>" +
                          "    </IPAddress>" +
                          "    <Port>" +
                          "        <Value>0</Value>" +
                          "    </Port>" +
                        "</Destination>";

            return xml;
        }
    }
}
