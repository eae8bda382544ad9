/*
 * Returns the full IRIG-106-Ch-4 package skeleton as one concatenated string: an empty Name plus a
 * Properties block with major-frame defaults and a sync word of 1.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIG106Chp4PacakgeDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            // This Properties block is written out here instead of being taken from
            // IRIG106Chp4PackagePropertiesDescriptor_3_0, so an edit to one does not reach the
            // other. They already differ: BitsPerMinorFrame is 32 here and 00 there.
            string xml = "<IRIG-106-Ch-4 Name=\"\">" +
                          " <Properties>" +
                          "    <MajorFrameProperties>" +
                          "        <BitsPerMinorFrame>32</BitsPerMinorFrame>" +
                          "        <MinorFramesPerMajorFrame>1</MinorFramesPerMajorFrame>" +
                          "        <DefaultDataBitsPerWord>16</DefaultDataBitsPerWord>" +
                          "        <DefaultMostSignificantBit>First</DefaultMostSignificantBit>" +
                          "        <FillPattern>AAAA</FillPattern>" +
                          "    </MajorFrameProperties>" +
                          "    <SynchronizationStrategy>" +
                          "        <SyncWord>1</SyncWord>" +
                          "    </SynchronizationStrategy>" +
                          " </Properties>" +
                          "</IRIG-106-Ch-4>";

            return xml;
        }
    }
}
