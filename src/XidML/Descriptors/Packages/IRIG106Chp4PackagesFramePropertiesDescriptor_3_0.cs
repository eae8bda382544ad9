/*
 * Returns MajorFrameProperties and SynchronizationStrategy as two sibling elements with no shared
 * root. The text is therefore a fragment to insert inside a Properties element, not a standalone
 * document.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIG106Chp4PackagesFramePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<MajorFrameProperties>" +
                          "        <BitsPerMinorFrame>00</BitsPerMinorFrame>" +
                          "        <MinorFramesPerMajorFrame>1</MinorFramesPerMajorFrame>" +
                          "        <DefaultDataBitsPerWord>16</DefaultDataBitsPerWord>" +
                          "        <DefaultMostSignificantBit>First</DefaultMostSignificantBit>" +
                          "        <FillPattern>AAAA</FillPattern>" +
                          "    </MajorFrameProperties>" +
                          "    <SynchronizationStrategy>" +
                          "        <SyncWord>11111110011010110010100001000000</SyncWord>" +

                          "    </SynchronizationStrategy>";

            return xml;
        }
    }
}
