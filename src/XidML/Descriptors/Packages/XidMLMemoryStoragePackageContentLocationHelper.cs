/*
 * Exposes the memory-storage Location fragment, an address offset of 0, through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMemoryStoragePackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MemoryStoragePackageContentLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
