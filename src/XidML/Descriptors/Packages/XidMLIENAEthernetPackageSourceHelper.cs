/*
 * Exposes the IENA Source fragment through IXMLDescriptor by delegating to its static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIENAEthernetPackageSourceHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IENAEthernetPackageSourceDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
