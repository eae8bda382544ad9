/*
 * Returns a StartIdentification element whose Name holds an unfilled {0} format placeholder for
 * the caller to substitute.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class RS232PackageSequenceIdentificationDescriptor_3_0
    {
        public static string GetDefaultXML()
        {
            string xml = "<StartIdentification Name=\"{0}\"/>";

            return xml;
        }
    }
}
