using System.Xml.XPath;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An Addendum element of a component, holding the elements and attributes of one vendor
    /// namespace.
    /// </summary>
    internal class XidMLAddendum : XidMLExtensionBase, IXidMLAddendum
    {
        /// <summary>
        /// Creates an Addendum in the IXVIVEL namespace.
        /// </summary>
        internal XidMLAddendum()
            : this(XidMLConstants.AddendumNameSpacePrefix, XidMLConstants.AddendumNameSpaceUri, XidMLConstants.IXVIVELAddendumVendorName)
        {
        }

        /// <summary>
        /// Creates an Addendum that declares the namespace and carries the vendor name as an
        /// attribute in it.
        /// </summary>
        internal XidMLAddendum(string namespacePrefix, string namespaceUri, string vendorName)
        {
            InitialiseWithXML(GetXMLFragmentForExtension("Addendum", namespacePrefix, namespaceUri, vendorName));
            NamespacePrefix = namespacePrefix;
            NamespaceURI = namespaceUri;
            VendorName = vendorName;
            InitialiseNamspaceManager(namespacePrefix, namespaceUri, vendorName);
        }

        /// <summary>
        /// Wraps a copy of an existing Addendum element. The namespace and vendor name are taken
        /// from its VendorName attribute, and stay empty when it has none.
        /// </summary>
        internal XidMLAddendum(IXidMLNode xidMLNode)
        {
            InitialiseWithNavigator((xidMLNode as XidMLNode).RootNavigator);

            // A clone is walked so the stored navigator stays on the root element.
            XPathNavigator attributeNavigator = GetXPathNavigator().Clone();
            if (attributeNavigator.MoveToFirstAttribute())
            {
                do
                {
                    if (attributeNavigator.LocalName == "VendorName" && !string.IsNullOrEmpty(attributeNavigator.NamespaceURI))
                    {
                        NamespacePrefix = attributeNavigator.Prefix;
                        NamespaceURI = attributeNavigator.NamespaceURI;
                        VendorName = attributeNavigator.Value;
                        break;
                    }
                } while (attributeNavigator.MoveToNextAttribute());
            }
        }
    }
}
