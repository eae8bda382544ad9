/*
 * Exposes the network-transport Properties block (HashBinary bit offset 0) through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLNetworkTransportPackagePropertiesHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return NetworkTransportPackagePropertiesHelper_3_0.GetDefaultXML();
        }

        #endregion
    }
}
