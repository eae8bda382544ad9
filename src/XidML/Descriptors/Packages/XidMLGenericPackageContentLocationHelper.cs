/*
 * Adapts the static GenericPackageContentLocationDescriptor_3_0 to IXMLDescriptor and returns its
 * default text unchanged.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLGenericPackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return GenericPackageContentLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
