/*
 * Exposes the IRIG-Time package skeleton and its Properties block through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIRIGTimePackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IRIGTimePackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
