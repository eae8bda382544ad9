using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An XidMLGroup for containing Algorithms
    /// </summary>
    internal class XidMLAlgorithmGroup : XidMLGroup
	{
        #region Constructors

        /// <summary>
        /// Create an instance of this class
        /// </summary>
        /// <param name="version">Version of XidML to construct</param>
        /// <exception cref="System.ArgumentNullException">Thrown when XidMLVersion is null</exception>
        public XidMLAlgorithmGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base (version)
		{
		}

        /// <summary>
        /// Create an instance of this class
        /// </summary>
        /// <param name="version">Version of XidML to construct</param>
        /// <exception cref="System.ArgumentNullException">Thrown when XidMLVersion is null</exception>
        public XidMLAlgorithmGroup(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }
		
		/// <summary>
		/// Create an instance of this class
		/// </summary>
        /// <param name="version">Version of XidML to construct</param>
		/// <exception cref="System.ArgumentNullException">Thrown when XidMLVersion is null</exception>
        internal XidMLAlgorithmGroup(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
		{
		}
        #endregion
    }
}
