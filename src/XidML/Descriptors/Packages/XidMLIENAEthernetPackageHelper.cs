/*
 * Exposes the IENA package skeleton, with Properties before Destination, through IXMLDescriptor
 * via its static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIENAEthernetPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IENAEthernetPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
