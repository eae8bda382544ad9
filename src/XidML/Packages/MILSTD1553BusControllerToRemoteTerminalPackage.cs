
/*
 * Declares a MILSTD1553Package subtype with constructors only. Unlike the package classes beside
 * it, both of its public constructors accept an optional version that defaults to V3_0_0, while
 * the internal ones fix it.
 */
namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553BusControllerToRemoteTerminalPackage.
	/// </summary>
	internal class MILSTD1553BusControllerToRemoteTerminalPackage : MILSTD1553Package, IMILSTD1553BusControllerToRemoteTerminalPackage
	{
		#region Constructors

        /// <summary>
        /// The base is given the version passed.
        /// </summary>
        public MILSTD1553BusControllerToRemoteTerminalPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
        {}

        /// <summary>
        /// The names and the version are forwarded unchanged to the base.
        /// </summary>
        public MILSTD1553BusControllerToRemoteTerminalPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}

		/// <summary>
		/// There is no version parameter here: the navigator and fragment forms always pass V3_0_0.
		/// </summary>
		internal MILSTD1553BusControllerToRemoteTerminalPackage(System.Xml.XPath.XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
		{}

		internal MILSTD1553BusControllerToRemoteTerminalPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
		{}
		#endregion
	}
}
