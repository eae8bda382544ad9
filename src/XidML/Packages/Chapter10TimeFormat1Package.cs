using System.Xml;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Wraps a Chapter10_TimeFormat1 or Chapter10_TimeFormat2 root element; the properties object
	/// it hands out always reads and writes the Format_1 time path.
	/// </summary>
	internal class Chapter10TimeFormat1Package : Chapter10TimeBasePackage, IChapter10TimeFormat1Package
	{
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Chapter10TimeFormat1Package"/> class.
        /// </summary>
        /// <param name="version">SupportedXidMLVersion enumeration value.</param>
        internal Chapter10TimeFormat1Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(version)
		{
		}

		/// <summary>
        /// Construct a time package of Chapter10_TimeFormat1 or Chapter10_TimeFormat2 specifying root element and component names,
        /// XidML version.
		/// </summary>
        /// <param name="rootElementName">Name of the root element. Should be eitherChapter10_TimeFormat1 or Chapter10_TimeFormat2</param>
		/// <param name="componentName">Name of the component.</param>
        /// <param name="version">SupportedXidMLVersions enumeration value.</param>
		internal Chapter10TimeFormat1Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Chapter10TimeFormat1Package"/> class.
		/// </summary>
        /// <param name="RootNavigator">Base xpath navigator to root of Chapter10_TimeFormat1 or Chapter10_TimeFormat2 element.</param>
        /// <param name="version">SupportedXidMLVersions enumeration value.</param>
        internal Chapter10TimeFormat1Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(RootNavigator, version)
		{
		}
		/// <summary>
        /// Initializes a new instance of the <see cref="Chapter10TimeFormat1Package"/> class.
        /// Xml string value should be Chapter10_TimeFormat1 or Chapter10_TimeFormat2 element
		/// </summary>
        /// <param name="xmlFragment">string value of Chapter10_TimeFormat1 or Chapter10_TimeFormat2 element.</param>
        /// <param name="version">SupportedXidMLVersions enumeration value.</param>
        internal Chapter10TimeFormat1Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(xmlFragment, version)
		{
		}

		#endregion

        #region Overrides

        /// <summary>
        /// Function in derived class of their appropriate template XML descriptor text.
        /// </summary>
        /// <returns>
        /// string value of XML in Chapter10_TimeFormat1 or Chapter10_TimeFormat2 element.
        /// </returns>
        protected override string GetXmlString()
        {
            // A fresh package always starts from the Chapter10_TimeFormat1 template, whatever root
            // element name is used.
            return mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch10TimeFormat1).GetDefaultXML();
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
            // Each read builds a new properties object over the current XML, so the returned
            // object is never cached and may be null.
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
            // Stays null when the package has no Properties child, so callers must check the
            // result.
            var packageProperties = default(IPackageProperties);
            var propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");
            if (propertiesNode != null)
            {
                // The parent is stored so that setters on the properties object can copy their
                // edits back into this package.
                packageProperties = new Chapter10Format1TimeProperties(propertiesNode);
                (packageProperties as XidMLObject).StoreParentComponent(this);

            }
            return packageProperties;
        }
        #endregion

    }
}
