
/*
 * Declares a MILSTD1553Package subtype whose behaviour all comes from the base; its constructors
 * only forward their arguments along with version V3_0_0.
 */
namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage.
	/// </summary>
	internal class MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage : MILSTD1553Package, IMILSTD1553RemoteTerminalToAllRemoteTerminalsPackage
	{
		#region Constructors

		public MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage() : base(SupportedXidMLVersions.V3_0_0)
		{}

        /// <summary>
        /// The optional version defaults to V3_0_0; the root element and component names are passed
        /// through unchanged.
        /// </summary>
        public MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}
		/// <summary>
		/// Internal, with the version fixed at V3_0_0; the fragment form below does the same.
		/// </summary>
		internal MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(System.Xml.XPath.XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
		{}
		internal MILSTD1553RemoteTerminalToAllRemoteTerminalsPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
		{}
		#endregion
	}
}
