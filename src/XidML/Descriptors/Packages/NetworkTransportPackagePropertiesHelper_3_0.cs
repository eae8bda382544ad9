/*
 * Returns the network-transport Properties block, holding a HashBinary element with a bit offset
 * of 0. XidMLNetworkTransportPackagePropertiesHelper exposes it through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class NetworkTransportPackagePropertiesHelper_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = (" <Properties>" +
                         "    <HashBinary>" +
                         "        <Offset_Bits>0</Offset_Bits>" +                         
                         "    </HashBinary>" +
                         " </Properties>");

            return xml;
        }
    }
}
