/*
 * Exposes the self-closing Network-Transport package element through IXMLDescriptor via its static
 * descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLNetworkTransportPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return NetworkTransportPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
