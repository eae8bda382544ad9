/*
 * Exposes the IENA word-offset Location fragment through IXMLDescriptor by delegating to its
 * static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIENAEthernetPackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IENAEthernetPackageContentLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
