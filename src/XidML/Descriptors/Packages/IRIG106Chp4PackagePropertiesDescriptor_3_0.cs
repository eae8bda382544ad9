/*
 * Returns the IRIG Properties block on its own, holding the major-frame defaults and a
 * synchronization strategy, for callers that need it apart from the package root.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIG106Chp4PackagePropertiesDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Properties>" +
                          "    <MajorFrameProperties>" +
                          "        <BitsPerMinorFrame>00</BitsPerMinorFrame>" +
                          "        <MinorFramesPerMajorFrame>1</MinorFramesPerMajorFrame>" +
                          "        <DefaultDataBitsPerWord>16</DefaultDataBitsPerWord>" +
                          "        <DefaultMostSignificantBit>First</DefaultMostSignificantBit>" +
                          "        <FillPattern>AAAA</FillPattern>" +
                          "    </MajorFrameProperties>" +
                          "    <SynchronizationStrategy>" +
                          "        <SyncWord>1</SyncWord>" +
                          "    </SynchronizationStrategy>" +
                          "</Properties>";

            return xml;
        }
    }
}
