/*
 * Builds the RS-232-Basic package skeleton: an empty Name around the empty Properties block from
 * RS232PackagePropertiesDescriptor_3_0.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class RS232PackageDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<RS-232-Basic Name=\"\">" +
                         RS232PackagePropertiesDescriptor_3_0.GetDefaultXML() +                        
                         "</RS-232-Basic>";

            return xml;
        }
    }
}
