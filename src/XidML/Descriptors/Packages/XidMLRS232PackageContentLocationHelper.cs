/*
 * Exposes the RS-232 word-offset Location fragment through IXMLDescriptor by delegating to its
 * static descriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLRS232PackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return RS232PackageContentLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
