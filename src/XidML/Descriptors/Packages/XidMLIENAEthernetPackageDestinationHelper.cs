/*
 * Exposes the IENA Destination (zeroed IP and port) through IXMLDescriptor by delegating to its
 * static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIENAEthernetPackageDestinationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IENAEthernetPackageDestinationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
