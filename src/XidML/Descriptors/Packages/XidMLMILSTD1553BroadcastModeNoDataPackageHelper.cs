/*
 * Exposes the broadcast mode-code no-data message skeleton through IXMLDescriptor via its static
 * descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553BroadcastModeNoDataPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553BroadcastModeNoDataPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
