/*
 * Returns an empty Properties element with only whitespace between its tags.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class RS232PackagePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = (" <Properties>" +
                         " </Properties>");

            return xml;
        }
    }
}
