/*
 * Returns a MACAddress element that wraps the all-zero address in a Value child, unlike the IENA
 * form.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MACAddressDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MACAddress>" +
                         "<Value>00-00-00-00-00-00</Value>" +
                         "</MACAddress>";

            return xml;
        }
    }
}
