/*
 * Adapts GenericPackageDescriptor_3_0 to IXMLDescriptor and passes its default text through
 * unchanged.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLGenericPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return GenericPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
