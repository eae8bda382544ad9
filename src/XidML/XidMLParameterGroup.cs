using System.Xml.XPath;
using SupportedXidMLVersions = IXVIVEL.XidML.SupportedXidMLVersions;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This is the implementation of a Parameter Group
    /// </summary>
    internal class XidMLParameterGroup : XidMLGroup
    {
        /// <summary>
        /// Each constructor only passes its arguments to the group base; without a version argument
        /// the schema version defaults to V3_0_0.
        /// </summary>
        internal XidMLParameterGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
        {
        }

        internal XidMLParameterGroup(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// This can be used to create the representation of a quantity based os a specified node in an XML document
        /// </summary>
        /// <param name="rootNavigator"></param>
        internal XidMLParameterGroup(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootNavigator, version)
        {
        }
    }
}
