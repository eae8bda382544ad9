/*
 * Exposes the standalone IRIG Properties block, with 00 bits per minor frame, through
 * IXMLDescriptor.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLIRIG106Chp4PackagePropertiesHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            return IRIG106Chp4PackagePropertiesDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
