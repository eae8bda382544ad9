/*
 * Returns the network-transport Location fragment, which measures the offset in bytes (default 0)
 * rather than in words.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class NetworkTransportPackageParameterLocationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = ("<Location>" +
                          "<Offset_Bytes>0</Offset_Bytes>" +
                          "</Location>");

            return xml;
        }
    }
}
