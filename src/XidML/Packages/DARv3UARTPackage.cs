using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// A DARv3 UART package built from the DARv3UART template.
    /// </summary>
    internal class DARv3UARTPackage : DARv3PackageBase, IDARv3UARTPackage
    {
        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3UARTPackage"/> class.
        /// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3UARTPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // Replaces the XML the base constructor already loaded with this type's own template.
            var xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.DARv3UART).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        internal DARv3UARTPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal DARv3UARTPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        internal DARv3UARTPackage(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {

        }

        #endregion

    }

}
