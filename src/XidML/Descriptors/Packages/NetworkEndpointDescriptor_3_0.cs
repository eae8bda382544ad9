/*
 * Returns a Source endpoint whose IP address and port each wrap a zero default in a Value child.
 * The text matches NetworkTransportPackageSourceDescriptor_3_0 character for character.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class NetworkEndpointDescriptor_3_0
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
