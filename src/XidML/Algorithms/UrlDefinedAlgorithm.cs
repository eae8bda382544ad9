/*
 * Reads and writes the URL child element under the algorithm's root. The Url getter parses that
 * element's text into a Uri, while the setter overwrites the element in place or appends a new one
 * and then calls Update. Update hands this algorithm to the owner's UpdateDelegate, if one is set,
 * so the owner can take in the edited XML. The parameterless constructor starts from the default
 * XML that the descriptor supplies.
 */
using IXVIVEL.XidML.Common;
using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Edits an algorithm defined by a single URL child element.
    /// </summary>
    internal class UrlDefinedAlgorithm : Algorithm, IUrlDefinedAlgorithm
    {
        internal UrlDefinedAlgorithm(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // The default XML comes from the descriptor registered for the UrlDefined type, so a
            // new instance starts with that shape.
            var defaultXML = mXidMLDescriptor.GetAlgorithmDescriptor().GetDescriptor(XidMLAlgorithmTypes.UrlDefined).GetDefaultXML();
            this.InitialiseWithXML(defaultXML);
        }

        internal UrlDefinedAlgorithm(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            :base(xml, version)
        { }
        internal UrlDefinedAlgorithm(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        { }
        internal UrlDefinedAlgorithm(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        { }

        /// <summary>
        /// Owners are told of edits only when UpdateDelegate has been set, and otherwise the change
        /// stays in this object's XML.
        /// </summary>
        internal override void Update()
        {
            if (this.UpdateDelegate != null)
                this.UpdateDelegate(this);
        }

        /// <summary>
        /// Reading returns null when the URL element is missing or empty. Writing null throws.
        /// </summary>
        public Uri Url
        {
            get { return this.GetUrl(); }
            set { this.SetUrl(value); }
        }

        private void SetUrl(Uri value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            var urlNode = this.GetUrlNode();
            // An existing URL element is overwritten in place, so repeated sets never add a second
            // element.
            if (urlNode != null)
                urlNode.Value = value.ToString();
            else
                this.GetRootXidMLNode().AppendChild("URL", value.ToString());
            // Notification follows the write, so the owner reads the new URL.
            this.Update();
        }

        private Uri GetUrl()
        {
            Uri url = null;
            var urlNode = this.GetNodeAtXPath("./URL");
            if (urlNode != null && !string.IsNullOrEmpty(urlNode.Value))
                url = new Uri(urlNode.Value, UriKind.RelativeOrAbsolute);
            return url;
        }

        private IXidMLNode GetUrlNode()
        {
            return this.GetRootXidMLNode().SelectSingleNode("./URL");
        }
    }
}
