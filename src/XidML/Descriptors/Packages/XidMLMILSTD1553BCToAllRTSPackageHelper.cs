/*
 * Exposes the bus-controller-to-all-terminals broadcast message skeleton through IXMLDescriptor
 * via its static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553BCToAllRTSPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553BCToAllRTSPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
