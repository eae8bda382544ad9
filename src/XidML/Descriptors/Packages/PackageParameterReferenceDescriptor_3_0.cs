/*
 * Returns an empty self-closing ParameterReference element, which both Mapping skeletons place
 * first.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class PackageParameterReferenceDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<ParameterReference/>";

            return xml;
        }
    }
}
