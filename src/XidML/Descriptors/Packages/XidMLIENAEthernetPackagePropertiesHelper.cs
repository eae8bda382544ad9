/*
 * Exposes the IENA Properties block through IXMLDescriptor by delegating to
 * IENAEthernetPackagePropertiesDescriptor_3_0.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIENAEthernetPackagePropertiesHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IENAEthernetPackagePropertiesDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
