/*
 * Exposes the self-closing Memory-Storage package element through IXMLDescriptor via its static
 * descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMemoryStoragePackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MemoryStoragePackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
