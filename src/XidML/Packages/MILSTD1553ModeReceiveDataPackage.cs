
/*
 * Declares a MILSTD1553Package subtype that adds only constructors, each forwarding its arguments
 * to the base together with version V3_0_0.
 */
namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553ModeReceiveDataPackage.
	/// </summary>
	internal class MILSTD1553ModeReceiveDataPackage : MILSTD1553Package, IMILSTD1553ModeReceiveDataPackage
	{
		#region Constructors

        public MILSTD1553ModeReceiveDataPackage() : base(SupportedXidMLVersions.V3_0_0)
        {}

        /// <summary>
        /// The version is optional here and defaults to V3_0_0.
        /// </summary>
        public MILSTD1553ModeReceiveDataPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}

        /// <summary>
        /// The internal forms give the caller no choice of version.
        /// </summary>
        internal MILSTD1553ModeReceiveDataPackage(System.Xml.XPath.XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)

	    {}

        internal MILSTD1553ModeReceiveDataPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
	    {}
		#endregion
	}
}
