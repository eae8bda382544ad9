/*
 * Exposes the MIL-STD-1553 word-offset Location fragment through IXMLDescriptor by delegating to
 * its static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD1553PackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553PackageContentLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
