/*
 * Exposes the mode-code receive-data message skeleton, addressed to terminal 2, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553ModeReceiveDataPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553ModeReceiveDataPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
