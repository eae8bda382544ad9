/*
 * Builds link objects, either from a link descriptor's default XML or around an existing XML node,
 * each tied to a XidML version. It also wraps plain numbers as microsecond and sequence-number
 * offset objects.
 */
using System.Xml.XPath;
using IXVIVEL.XidML;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Links;

namespace IXVIVEL.XidML.Builder
{
	public class XidMLlinkFactory : ILinkFactory
    {
        // XidMLVersion
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        /// <summary>
        /// Descriptor supplying the default XML for new links
        /// </summary>
        private readonly ILinkDescriptor LinkDescriptor;

        public XidMLlinkFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            // Fetched once per factory and reused by each parameterless Create call.
            LinkDescriptor = XidMLDescriptorFactory.Create().GetLinkDescriptor();
        }

        public ILink Create()
        {
            return new Link(LinkDescriptor.GetDescriptor().GetDefaultXML(), mXidMLVersion);
        }

        /// <summary>
        /// Static and independent of any factory's version, so the version falls back to V3_0_0
        /// unless the caller passes one.
        /// </summary>
        internal static ILink Create(XPathNavigator componentRootNavigator,
                                     SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            return new Link(componentRootNavigator, version);
        }

        /// <summary>
        /// The offset creators use neither the version nor the descriptor; they only wrap the given
        /// value.
        /// </summary>
        public IMicroSecondOffset CreateMicroSecondOffset(double value)
        {
            return new MicroSecondOffset(value);
        }

        public ISequenceNumberOffset CreateSequenceNumberOffset(int value)
        {
            return new SequenceNumberOffset(value);
        }
    }
}
