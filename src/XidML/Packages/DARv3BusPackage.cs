using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// A DARv3 bus package; the base class has already loaded the DARv3CANBus template before this
    /// constructor body runs.
    /// </summary>
    internal class DARv3BusPackage : DARv3PackageBase, IDARv3BusPackage
    {
        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3BusPackage"/> class.
        /// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3BusPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // This loads the same template again after the base did, so the package ends up with
            // one fresh copy of it.
            var xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.DARv3CANBus).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3BusPackage"/> class.
        /// </summary>
        /// <param name="rootElementName">Name of the root element.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3BusPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3BusPackage"/> class.
        /// </summary>
        /// <param name="RootNavigator">The root navigator.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3BusPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DARv3BusPackage"/> class.
        /// </summary>
        /// <param name="xmlFragment">The XML fragment.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal DARv3BusPackage(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {

        }

        #endregion

        /// <summary>
        /// Gets or sets the datatype.
        /// </summary>
        /// <value>
        /// The datatype.
        /// </value>
        public string Datatype
        {
            // Datatype is held only in memory; it is not read from or written to the XML.
            get;
            set;
        }
    }

}
