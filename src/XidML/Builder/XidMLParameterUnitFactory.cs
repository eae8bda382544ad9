/*
 * Creates ParameterUnit objects for a fixed XidML version. Create() builds a new unit from the
 * descriptor's default XML, fetched in the constructor. The internal static overload wraps an
 * existing element and takes the version as its own argument.
 */
using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML.Builder
{
    public class XidMLParameterUnitFactory : IParameterUnitFactory
    {
        private readonly IXidMLParameterUnitDescriptor ParameterUnitDescriptor;
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
        public XidMLParameterUnitFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            ParameterUnitDescriptor = XidMLDescriptorFactory.Create().GetParameterUnitDescriptor();
        }

        #region IParameterUnitFactory Members

        public IParameterUnit Create()
        {
            return new ParameterUnit(ParameterUnitDescriptor.GetDescriptor().GetDefaultXML(), mXidMLVersion);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Its version defaults to V3_0_0, whatever version any factory instance holds.
        /// </summary>
        internal static IParameterUnit Create(XPathNavigator componentRootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            return new ParameterUnit(componentRootNavigator, version);
        }
        #endregion
    }
}
