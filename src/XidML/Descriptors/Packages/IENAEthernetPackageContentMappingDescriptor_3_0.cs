/*
 * Builds a Mapping element from the empty ParameterReference followed by the word-offset Location,
 * so edits to either descriptor show up in every mapping built here.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IENAEthernetPackageContentMappingDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<Mapping>" +
                          PackageParameterReferenceDescriptor_3_0.GetDefaultXML() +
                          IENAEthernetPackageContentLocationDescriptor_3_0.GetDefaultXML() +                
                          "</Mapping>";

            return xml;
        }
    }
}
