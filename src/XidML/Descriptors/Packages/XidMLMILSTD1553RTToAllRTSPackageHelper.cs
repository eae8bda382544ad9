/*
 * Exposes the terminal-to-all-terminals message skeleton (Source, then broadcast Destination)
 * through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553RTToAllRTSPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553RTToAllRTSPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
