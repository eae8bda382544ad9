/*
 * Exposes the IRIG Location fragment (minor frame number plus word offset) through IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIRIG106Chp4PackageContentLocationHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IRIG106Chp4PackageParameterLocationDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
