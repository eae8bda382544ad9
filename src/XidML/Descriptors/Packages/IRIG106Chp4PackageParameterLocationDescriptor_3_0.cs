/*
 * Returns the IRIG Location fragment with minor frame number 1 and word offset 0. The blank lines
 * inside the concatenation add nothing to the string.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIG106Chp4PackageParameterLocationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Location>" +

                         "<MinorFrameNumber>1</MinorFrameNumber>" +
                          "<Offset_Words>0</Offset_Words>" +



                         "</Location>";

            return xml;
        }
    }
}
