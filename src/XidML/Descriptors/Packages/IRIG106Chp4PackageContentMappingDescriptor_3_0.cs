/*
 * Builds a Mapping element from the empty ParameterReference followed by the IRIG Location, which
 * adds a minor frame number to the word offset.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIG106Chp4PackageContentMappingDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Mapping>" +
                          PackageParameterReferenceDescriptor_3_0.GetDefaultXML() +
                          IRIG106Chp4PackageParameterLocationDescriptor_3_0.GetDefaultXML() +
                         "</Mapping>";

            return xml;
        }
    }
}
