/*
 * Exposes the terminal-to-bus-controller message skeleton, which holds only a Source, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553RTToBCPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553RTToBCPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
