/*
 * Exposes the broadcast mode-code receive-data message skeleton through IXMLDescriptor by
 * delegating to its static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553BroadcastModeReceiveDataPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553BroadcastModeReceiveDataPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
