/*
 * Returns a self-closing Network-Transport element with an empty Name and no children.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class NetworkTransportPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Network-Transport Name=\"\"/>";

            return xml;
        }
    }
}
