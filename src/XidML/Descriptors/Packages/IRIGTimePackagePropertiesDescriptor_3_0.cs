/*
 * Returns a Properties block whose only child is an empty, self-closing IRIGTimeFormat element.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIGTimePackagePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = (" <Properties>" +
                         "  <IRIGTimeFormat/>" +
                         " </Properties>");

            return xml;
        }
    }
}
