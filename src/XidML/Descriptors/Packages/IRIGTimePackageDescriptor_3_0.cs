/*
 * Builds the IRIG-Time package skeleton with an empty Name around the Properties fragment from
 * IRIGTimePackagePropertiesDescriptor_3_0.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class IRIGTimePackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<IRIG-Time Name=\"\">" +
                         IRIGTimePackagePropertiesDescriptor_3_0.GetDefaultXML() +
                         "</IRIG-Time>";

            return xml;
        }
    }
}
