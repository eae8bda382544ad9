
/*
 * Declares a MILSTD1553Package subtype defined only by constructors that delegate to the base.
 * They use version V3_0_0 unless the caller supplies another through the named-element form.
 */
namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Summary description for MILSTD1553RemoteTerminalToRemoteTerminalPackage.
	/// </summary>
	internal class MILSTD1553RemoteTerminalToRemoteTerminalPackage : MILSTD1553Package, IMILSTD1553RemoteTerminalToRemoteTerminalPackage
	{
		#region Constructors

	    public MILSTD1553RemoteTerminalToRemoteTerminalPackage() : base(SupportedXidMLVersions.V3_0_0)
        {}

        public MILSTD1553RemoteTerminalToRemoteTerminalPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
	    {}

        /// <summary>
        /// The internal navigator and fragment forms always pass V3_0_0 to the base.
        /// </summary>
        internal MILSTD1553RemoteTerminalToRemoteTerminalPackage(System.Xml.XPath.XPathNavigator rootNavigator) : base(rootNavigator, SupportedXidMLVersions.V3_0_0)
	    {}

        internal MILSTD1553RemoteTerminalToRemoteTerminalPackage(string xmlFragment) : base(xmlFragment, SupportedXidMLVersions.V3_0_0)
	    {}
		#endregion
	}
}
