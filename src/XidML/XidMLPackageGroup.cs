using IXVIVEL.XML;
using IXVIVEL.Base;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;

namespace IXVIVEL.XidML
{
    /// <summary>	
    /// The XidMLPackageGroup class represents the XidML group of packages.	
    /// </summary>	
    class XidMLPackageGroup : XidMLGroup
    {
        /// <summary>	
        /// Constructs a new instance of the XidMLPackageGroup class.	
        /// </summary>
        /// <param name="version"></param>
        public XidMLPackageGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
        {
            // Do nothing
        }

        // Public constructor.
        public XidMLPackageGroup(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {
            // Do nothing.
        }

        /// <summary>
        /// Constructs a new instance of the XidMLPackageGroup class.	
        /// </summary>
        /// <param name="version"></param>
        /// <param name="RootNavigator"></param>
        internal XidMLPackageGroup(XPathNavigator RootNavigator , SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }
    }
}
