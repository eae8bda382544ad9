/*
 * Adapts the static block location descriptor to IXMLDescriptor, so callers get its default XML
 * through an instance.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    internal class XidMLArinc429BlockPackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return Arinc429BlockPackageContentLocationDescriptor_3_0.GetDefaultXML();
        }
        #endregion
    }
}
