/*
 * Returns the network-transport Source, with a zeroed IP address and port 0 wrapped in Value
 * children. NetworkEndpointDescriptor_3_0 yields identical text, so edit the two together.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class NetworkTransportPackageSourceDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Source>" +
                          "    <IPAddress>" +
                          "        <Value>000.000.000.000</Value>" +
                          "    </IPAddress>" +
                          "    <Port>" +
                          "        <Value>0</Value>" +
                          "    </Port>" +
                        "</Source>";

            return xml;
        }
    }
}
