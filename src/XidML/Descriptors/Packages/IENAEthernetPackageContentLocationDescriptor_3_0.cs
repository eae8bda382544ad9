/*
 * Returns the IENA Ethernet Location fragment, which carries only a word offset (default 0) and no
 * frame index.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetPackageContentLocationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = ("<Location>" +
                          "<Offset_Words>0</Offset_Words>" +
                          "</Location>");

            return xml;
        }
    }
}
