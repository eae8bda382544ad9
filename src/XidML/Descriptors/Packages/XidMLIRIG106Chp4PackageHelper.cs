/*
 * Exposes the full IRIG-106-Ch-4 skeleton, with its inlined Properties, through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIRIG106Chp4PackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IRIG106Chp4PacakgeDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
