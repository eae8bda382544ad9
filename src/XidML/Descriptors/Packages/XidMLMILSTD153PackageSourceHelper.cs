/*
 * Exposes the MIL-STD-1553 Source (remote terminal 1, subaddress Any) through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLMILSTD153PackageSourceHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return MILSTD1553PackageSourceDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
