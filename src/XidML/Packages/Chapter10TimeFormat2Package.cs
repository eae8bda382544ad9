using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Wraps a Chapter10_TimeFormat2 element; its properties object reads and writes the Format_2
	/// time path.
	/// </summary>
	internal class Chapter10TimeFormat2Package : Chapter10TimeBasePackage, IChapter10TimeFormat2Package
	{

        #region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10TimeFormat2Package"/> class.
		/// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal Chapter10TimeFormat2Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10TimeFormat2Package"/> class.
		/// </summary>
		/// <param name="rootElementName">Name of the root element.Should be Should be eitherChapter10_TimeFormat1 or Chapter10_TimeFormat2</param>
		/// <param name="componentName">Name of the component.</param>
        /// <param name="version">SupportedXidMLVersions enumeration value.</param>
        internal Chapter10TimeFormat2Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10TimeFormat2Package"/> class.
		/// </summary>
        /// <param name="RootNavigator">Base xpath navigator to root of Chapter10_TimeFormat1 or Chapter10_TimeFormat2 element.</param>
        /// <param name="version">SupportedXidMLVersions enumeration value.</param>
        internal Chapter10TimeFormat2Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10TimeFormat2Package"/> class.
		/// xmlFragment should be anChapter10_TimeFormat1 or Chapter10_TimeFormat2 element
		/// </summary>
        /// <param name="xmlFragment">string value of Chapter10_TimeFormat1 or Chapter10_TimeFormat2 element.</param>
        /// <param name="version">SupportedXidMLVersions enumeration value.</param>
        internal Chapter10TimeFormat2Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment,version)
		{

		}
        #endregion

		#region Overrides

		/// <summary>
		/// Function in derived class of their appropriate template XML descriptor text.
		/// </summary>
		/// <returns>
		/// string value of appropriate XML descriptor
		/// </returns>
		protected override string GetXmlString()
		{
			// This returns the format 2 template, as the package factory uses for this type.
			return mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch10TimeFormat2).GetDefaultXML();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets package specific properties object to allow access to setting package specific 
		/// attributes and properties.
		/// </summary>
		/// <value>
		/// The properties.
		/// </value>
		public override IPackageProperties Properties
		{
			// Rebuilt on every read from the current XML; null when there is no Properties child.
			get { return GetProperties(); }
		}
		#endregion

		#region Get


		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <returns></returns>
		protected override IPackageProperties GetProperties()
		{
			var packageProperties = default(IPackageProperties);
			var propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");
			if (propertiesNode != null)
			{
				// Format 2 properties look under Format_2, so the loaded XML must hold that path
				// or time format access fails.
				packageProperties = new Chapter10Format2TimeProperties(propertiesNode);
				(packageProperties as XidMLObject).StoreParentComponent(this);

			}
			return packageProperties;
		}
		#endregion
	}
}
