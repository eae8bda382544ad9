/*
 * Defines a link group that adds nothing to XidMLGroup; each constructor passes its arguments
 * unchanged to the matching base constructor, with the version defaulting to V3_0_0.
 */
using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    internal class XidMLLinkGroup : XidMLGroup
    {
        #region Constructors

        public XidMLLinkGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
        {
        }

        public XidMLLinkGroup(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {
        }

        internal XidMLLinkGroup(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(RootNavigator, version)
        {
        }
        #endregion
    }
}
