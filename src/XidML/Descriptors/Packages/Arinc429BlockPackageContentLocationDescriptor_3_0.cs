/*
 * Builds a fixed default XML fragment for a block location: a Location element holding one
 * Offset_Bits child set to zero.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    internal class Arinc429BlockPackageContentLocationDescriptor_3_0
    {
        #region XidMLPackageDescriptor Members

        public static string GetDefaultXML()
        {
            string xml = "<Location>";
            xml += "<Offset_Bits>0</Offset_Bits>";
            xml += "</Location>";

            return xml;
        }
        #endregion
    }
}
