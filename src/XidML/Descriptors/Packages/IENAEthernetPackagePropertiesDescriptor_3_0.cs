/*
 * Returns the IENA Properties block with defaults for key, status, word count and end word. The
 * spaces inside each literal become whitespace between elements, because no line breaks are added.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetPackagePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = (" <Properties>" +
                         "    <Key>00</Key>" +
                         "    <Status>00</Status>" +
                         "    <NumberOfWords>0</NumberOfWords>" +
                         "    <EndWord>00</EndWord>" +
                         " </Properties>");

            return xml;
        }
    }
}
