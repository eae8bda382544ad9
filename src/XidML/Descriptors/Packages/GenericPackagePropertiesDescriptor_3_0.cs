/*
 * Returns an empty Properties element. The leading empty string and the spaces add only whitespace
 * text.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class GenericPackagePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = ("" +
                         " <Properties>" +
                         " </Properties>");

            return xml;
        }
    }
}
