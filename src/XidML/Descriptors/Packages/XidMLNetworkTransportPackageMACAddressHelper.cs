/*
 * Exposes MACAddressDescriptor_3_0's Value-wrapped MACAddress element, not the IENA form, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLNetworkTransportPackageMACAddressHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MACAddressDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
