/*
 * Exposes the mode-code no-data message skeleton, addressed to terminal 2, through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553ModeNoDataPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553ModeNoDataPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
