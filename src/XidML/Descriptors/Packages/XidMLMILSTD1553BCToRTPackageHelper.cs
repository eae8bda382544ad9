/*
 * Exposes the bus-controller-to-terminal message skeleton, with destination terminal 2, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553BCToRTPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553BCToRTPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
