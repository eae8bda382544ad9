/*
 * Exposes the network-transport Source, with its IP and port wrapped in Value children, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLNetworkTransportPackageSourceHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return NetworkTransportPackageSourceDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
