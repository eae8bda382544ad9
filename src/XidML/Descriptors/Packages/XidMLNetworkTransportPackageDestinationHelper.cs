/*
 * Exposes the network-transport Destination, with its IP and port wrapped in Value children,
 * through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLNetworkTransportPackageDestinationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return NetworkTransportPackageDestinationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
