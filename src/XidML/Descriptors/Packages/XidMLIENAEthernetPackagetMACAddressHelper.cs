/*
 * Exposes the IENA MACAddress element, which holds the address as direct text, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIENAEthernetPackagetMACAddressHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IENAEthernetMACAddressDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
