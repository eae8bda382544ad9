/*
 * Exposes the empty generic Properties fragment through IXMLDescriptor by delegating to the static
 * descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class GenericPackagePropertiesHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return GenericPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
