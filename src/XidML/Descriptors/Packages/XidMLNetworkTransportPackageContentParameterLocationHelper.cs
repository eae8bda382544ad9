/*
 * Exposes the network-transport Location fragment, a byte offset of 0, through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLNetworkTransportPackageContentParameterLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return NetworkTransportPackageParameterLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
