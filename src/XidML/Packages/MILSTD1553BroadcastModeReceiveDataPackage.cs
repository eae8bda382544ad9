
/*
 * Declares a MILSTD1553Package subtype whose only members are constructors that forward to the
 * base, each fixing or defaulting the XidML version to V3_0_0.
 */
namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553BroadcastModeReceiveDataPackage.
	/// </summary>
	internal class MILSTD1553BroadcastModeReceiveDataPackage : MILSTD1553Package, IMILSTD1553BroadcastModeReceiveDataPackage
	{
		#region Constructors

        public MILSTD1553BroadcastModeReceiveDataPackage() : base(SupportedXidMLVersions.V3_0_0)
        {}

        /// <summary>
        /// The version is optional and defaults to V3_0_0; the root element and component names
        /// pass to the base unchanged.
        /// </summary>
        public MILSTD1553BroadcastModeReceiveDataPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}

        /// <summary>
        /// Neither internal constructor takes a version, so both always pass V3_0_0.
        /// </summary>
        internal MILSTD1553BroadcastModeReceiveDataPackage(System.Xml.XPath.XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)

	    {}

        internal MILSTD1553BroadcastModeReceiveDataPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
	    {}
		#endregion
	}
}
