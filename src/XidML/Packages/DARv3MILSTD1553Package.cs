using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// A DARv3 MIL-STD-1553 package built from the DARv3MILSTD1553 template.
    /// </summary>
    internal class DARv3MILSTD1553Package : DARv3PackageBase, IDARv3MILSTD1553Package
    {
        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3MILSTD1553Package"/> class.
        /// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3MILSTD1553Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // Replaces the XML the base constructor already loaded with this type's own template.
            var xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.DARv3MILSTD1553).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        internal DARv3MILSTD1553Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal DARv3MILSTD1553Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        internal DARv3MILSTD1553Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {

        }

        #endregion
    }

}
