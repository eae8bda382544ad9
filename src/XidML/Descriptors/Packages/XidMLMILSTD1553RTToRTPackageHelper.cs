/*
 * Exposes the terminal-to-terminal message skeleton, from terminal 1 to terminal 2, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553RTToRTPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553RTToRTPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
