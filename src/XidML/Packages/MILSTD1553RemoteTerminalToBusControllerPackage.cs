
/*
 * Declares a MILSTD1553Package subtype that adds nothing but constructors, which hand their
 * arguments to the base with version V3_0_0 fixed or defaulted.
 */
namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553RemoteTerminalToBusControllerPackage.
	/// </summary>
	internal class MILSTD1553RemoteTerminalToBusControllerPackage : MILSTD1553Package, IMILSTD1553RemoteTerminalToBusControllerPackage
	{
		#region Constructors

	    public MILSTD1553RemoteTerminalToBusControllerPackage() : base(SupportedXidMLVersions.V3_0_0)
        {}

        /// <summary>
        /// This public form's version may be overridden by the caller.
        /// </summary>
        public MILSTD1553RemoteTerminalToBusControllerPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}

        /// <summary>
        /// The navigator and fragment constructors are internal and pass only V3_0_0.
        /// </summary>
        internal MILSTD1553RemoteTerminalToBusControllerPackage(System.Xml.XPath.XPathNavigator RootNavigator) : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
	    {}

        internal MILSTD1553RemoteTerminalToBusControllerPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
	    {}
		#endregion
	}
}
