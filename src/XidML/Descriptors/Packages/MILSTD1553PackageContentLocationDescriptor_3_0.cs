/*
 * Returns the MIL-STD-1553 Location fragment, which carries only a word offset with a default of
 * 0.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class MILSTD1553PackageContentLocationDescriptor_3_0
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
