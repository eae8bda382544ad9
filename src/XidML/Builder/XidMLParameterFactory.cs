using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML.Builder
{
    public class XidMLParameterFactory : IParameterFactory
    {
        private readonly IXidMLParameterDescriptor ParameterDescriptor;
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
        /// <summary>
        /// The version is stored and passed to each Parameter built. The descriptor that supplies
        /// the default XML is chosen without it.
        /// </summary>
        public XidMLParameterFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            ParameterDescriptor = XidMLDescriptorFactory.Create().GetParameterDescriptor();
        }

        #region IParameterFactory Members

        public IParameter Create()
        {
            return new Parameter(ParameterDescriptor.GetDescriptor().GetDefaultXML(), mXidMLVersion);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Wraps existing XML at the navigator's position instead of building from the default
        /// template.
        /// </summary>
        internal static IParameter Create(XPathNavigator componentRootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            return new Parameter(componentRootNavigator, version);
        }
        #endregion
    }
}
