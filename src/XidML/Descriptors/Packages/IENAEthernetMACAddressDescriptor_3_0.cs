/*
 * Returns a MACAddress element holding an all-zero address as direct text, with no Value child.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetMACAddressDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MACAddress>00-00-00-00-00-00</MACAddress>";

            return xml;
        }
    }
}
