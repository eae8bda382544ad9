using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// A Chapter 10 UART package whose default constructor loads the Chapter 10 UART Format 0 template.
	/// </summary>
	internal class Chapter10UARTFormat0Package : Chapter10PackageBase, IChapter10UARTFormat0Package
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10UARTFormat0Package"/> class.
		/// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal Chapter10UARTFormat0Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
			// The base constructor has already run, so this loads the XML a second time and
			// replaces whatever the base set up.
			var xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch10UARTFormat0).GetDefaultXML();
			InitialiseWithXML(xml);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10UARTFormat0Package"/> class.
		/// </summary>
		/// <param name="rootElementName">Name of the root element.</param>
		/// <param name="componentName">Name of the component.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal Chapter10UARTFormat0Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10UARTFormat0Package"/> class.
		/// </summary>
		/// <param name="RootNavigator">The root navigator.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal Chapter10UARTFormat0Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10UARTFormat0Package"/> class.
		/// </summary>
		/// <param name="xmlFragment">The XML fragment.</param>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal Chapter10UARTFormat0Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{

		}

	}

}
