/*
 * Exposes the RS-232-Basic package skeleton and its empty Properties through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLPRS232PackageHelper : IXMLDescriptor
    {

        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return RS232PackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
