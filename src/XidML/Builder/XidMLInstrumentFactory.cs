/*
 * Builds instrument objects, either from an instrument descriptor's default XML or around an
 * existing XML node, each tied to a XidML version.
 */
using System.Xml.XPath;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Instrumentation;

namespace IXVIVEL.XidML.Builder
{
	public class XidMLInstrumentFactory : IInstrumentFactory
    {
        // XidMLVersion
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        /// <summary>
        /// Descriptor supplying the default XML for new instruments
        /// </summary>
        private readonly IXidMLInstrumentDescriptor InstrumentDescriptor;

        internal XidMLInstrumentFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            // The descriptor is fetched once here and reused by every parameterless Create call on
            // this factory.
            InstrumentDescriptor = XidMLDescriptorFactory.Create().GetInstrumentDescriptor();
        }

        public IInstrument Create()
        {
            return new Instrument(InstrumentDescriptor.GetDescriptor().GetDefaultXML(), mXidMLVersion);
        }

        /// <summary>
        /// Static, so it never sees a factory's stored version; callers wrapping an existing node
        /// must pass the version or get V3_0_0.
        /// </summary>
        internal static IInstrument Create(XPathNavigator componentRootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            return new Instrument(componentRootNavigator, version);
        }
    }
}
