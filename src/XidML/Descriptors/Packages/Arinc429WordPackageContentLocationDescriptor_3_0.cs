/*
 * Returns the same fixed Location fragment as the block variant, with Offset_Bits 0; the string
 * has no format placeholders.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    internal class Arinc429WordPackageContentLocationDescriptor_3_0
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
