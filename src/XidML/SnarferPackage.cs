using System.Xml.XPath;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// Describes a snarfer package.
	/// </summary>
	internal class SnarferPackage : Package, ISnarferPackage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SnarferPackage"/> class.
		/// </summary>
		public SnarferPackage() : base(SupportedXidMLVersions.V3_0_0)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SnarferPackage"/> class.
		/// </summary>
		/// <param name="rootElementName">Name of the root element.</param>
		/// <param name="componentName">Name of the component.</param>
		/// <param name="version">The version.</param>
		public SnarferPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SnarferPackage"/> class.
		/// </summary>
		/// <param name="RootNavigator">The root navigator.</param>
		internal SnarferPackage(XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SnarferPackage"/> class.
		/// </summary>
		/// <param name="xmlFragment">The XML fragment.</param>
		public SnarferPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
		{
		}
	}
}
