/*
 * Returns an IENA Destination with a zeroed dotted IP address and port 0 as direct text, without
 * the Value wrappers that the network-transport endpoints use.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetPackageDestinationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Destination>" +
                          "<IPAddress>000.000.000.000</IPAddress>" +
                          "<Port>0</Port>" +
                         "</Destination>";

            return xml;
        }
    }
}
