using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// A DARv3 ARINC 429 package built from the DARv3ARINC429 template.
    /// </summary>
    internal class DARv3ARINC429Package : DARv3PackageBase, IDARv3ARINC429Package
    {
        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3ARINC429Package"/> class.
        /// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3ARINC429Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // Replaces the XML the base constructor already loaded with this type's own template.
            var xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.DARv3ARINC429).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        internal DARv3ARINC429Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal DARv3ARINC429Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        internal DARv3ARINC429Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {

        }

        #endregion
    }

}
