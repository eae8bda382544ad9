/*
 * Adapts the static Calvitec package descriptor to IXMLDescriptor, so callers can get its default
 * text through an instance.
 */
namespace IXVIVEL.XidML.Descriptors.Packages
{
    class XidMLCalvitecPackageHelper : IXMLDescriptor
    {
        #region IXMLDescriptor Members

        public string GetDefaultXML()
        {
            // Returns the self-closing Calvitec package skeleton.
            return CalvitecPackageDescriptor_3_0.GetDefaultXML();
        }

        #endregion
    }
}
