/*
 * Creates XidMLDocumentation objects in two ways: from the documentation descriptor's default XML,
 * with the descriptor fetched once in the constructor, or through the internal static overload,
 * which wraps a navigator already placed on existing XidML.
 */
using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML.Builder
{
    internal class XidMLDocumentationFactory : IDocumentationFactory
    {
        private readonly IXidMLDocumentationDescriptor DocumentationDescriptor;
        private readonly SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;
        public XidMLDocumentationFactory(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
        {
            mXidMLVersion = version;
            DocumentationDescriptor = XidMLDescriptorFactory.Create().GetDocumentationDescriptor();
        }

        #region IDocumentationFactory Members

        public IDocumentation Create()
        {
            return new XidMLDocumentation(DocumentationDescriptor.GetDescriptor().GetDefaultXML());
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Static and needs no descriptor, so code that is reading a document can wrap an existing
        /// element without a factory instance.
        /// </summary>
        internal static IDocumentation Create(XPathNavigator componentRootNavigator)
        {
            return new XidMLDocumentation(componentRootNavigator);
        }
        #endregion
    }
}
