using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An XidML group containing any number of individual instruments.
    /// </summary>
    internal class XidMLInstrumentGroup : XidMLGroup
    {


        #region Constructors

        /// <summary>
        /// Constructor method for the class.
        /// </summary>
        public XidMLInstrumentGroup(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base("Group", "", version) { }

        /// <summary>
        /// Constructor method for the class.
        /// </summary>
        /// <param name="rootElementName">The name of the root element defining the object.</param>
        /// <param name="componentName">The component name of the object to instantiate.</param>
        /// <param name="version">An enumeration of the version of XidML information to include.</param>
        public XidMLInstrumentGroup(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {

        }

        /// <summary>
        /// Initializes a new instance of the XidMLInstrumentGroup object.
        /// </summary>
        /// <param name="RootNavigator">An XPathNavigator at the base node from which to
        /// load information.</param>
        /// <param name="version">A SupportedXidMLVersions enumeration specifying the version to create.</param>
        internal XidMLInstrumentGroup(System.Xml.XPath.XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(RootNavigator, version) { }
        #endregion
    }
}
