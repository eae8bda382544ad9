/*
 * Builds the default Calvitec Location fragment as one unindented string with no line breaks, with
 * the minor frame index and the word offset both set to 0.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class CalvitecPackageContentLocationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Location>" +
                          "<MinorFrameIndex>0</MinorFrameIndex>" +
                          "<Offset_Words>0</Offset_Words>" +
                         "</Location>";

            return xml;
        }
    }
}
