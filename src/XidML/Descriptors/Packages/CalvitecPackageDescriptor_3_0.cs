/*
 * Returns a self-closing Calvitec element with an empty Name attribute and no children.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class CalvitecPackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Calvitec Name=\"\"/>";

            return xml;
        }
    }
}
