using System;
using System.Xml;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides commmon base functionality for XidML extension classes.
    /// </summary>
    internal abstract class XidMLExtensionBase : XidMLObject
    {
        /// <summary>
        /// namespace manager
        /// </summary>
        private XmlNamespaceManager NamespaceManager = null;

        /// <summary>
        /// Gets/sets the XidML extension Namespace URI.
        /// </summary>
        public string NamespaceURI { get; set; } = "";

        /// <summary>
        /// Gets/sets the XidML extension Namespace Prefix.
        /// </summary>
        public string NamespacePrefix { get; set; } = "";

        /// <summary>
        /// Gets/sets the Vendor name for this XidML extension.
        /// </summary>
        public string VendorName { get; set; } = "";

        /// <summary>
        /// Appends a new node to the XidML document/fragment.
        /// </summary>
        /// <param name="elementName">the element name of the new node to be appended</param>
        /// <exception cref="ArgumentNullException">ArgumentNullException elementName</exception>
        /// <returns>XidML node of the new element</returns>
        public IXidMLNode AppendChildNode(string elementName)
        {
            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }

            // An empty value yields an empty element such as "<ab:Flag></ab:Flag>", which is why
            // this overload accepts no value.
            IXidMLNode newNode = GetRootXidMLNode().AppendXMLTree(GetXMLFragmentForNode(elementName, ""));

            // Every mutating method ends with Update so the owning component always holds a copy
            // of the section that matches this object.
            Update();

            return newNode;
        }

        /// <summary>
        /// Append a child node to specific node
        /// </summary>
        /// <param name="sourceNode">Node to which new node will be added to the children collection</param>
        /// <param name="newNode">New node which will be added to children collection</param>
        /// <exception cref="ArgumentNullException">ArgumentNullException sourceNode</exception>
        /// <exception cref="ArgumentNullException">ArgumentNullException newNode</exception>
        public void AppendChildNode(IXidMLNode sourceNode, IXidMLNode newNode)
        {
            if (null == sourceNode)
            {
                throw new ArgumentNullException("sourceNode");
            }

            if (null == newNode)
            {
                throw new ArgumentNullException("newNode");
            }

            // The new node goes under the given node, which may be any node within the section,
            // not only the root.
            sourceNode.AppendChild(newNode);

            Update();
        }

        /// <summary>
        /// Adds an XidML extension element to the XidML document/fragment.
        /// </summary>
        /// <param name="elementName">the name of the new element</param>
        /// <param name="value">the value of the new element</param>
        /// <exception cref="ArgumentNullException">ArgumentNullException elementName</exception>
        /// <exception cref="ArgumentNullException">ArgumentNullException value</exception>
        /// <returns>XidML node of the new element</returns>
        public IXidMLNode AppendChildNode(string elementName, string value)
        {
            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }

            // Both null and empty values are rejected; use the single-argument overload to create
            // an element with no content.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode newNode = root.AppendXMLTree(GetXMLFragmentForNode(elementName, value));

            Update();

            return newNode;
        }

        /// <summary>
        /// Inserts a child element before any existing child element in the XidMLExtension.
        /// </summary>
        /// <param name="elementName">the child element name</param>
        /// <param name="value">the value of the new child</param>
        /// <returns>XidML node representation of the new child</returns>
        public IXidMLNode PrependChildNode(string elementName, string value)
        {
            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }

            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode newNode = root.PrependXMLTree(GetXMLFragmentForNode(elementName, value));

            Update();

            return newNode;
        }

        /// <summary>
        /// Inserts a child element before any existing child element in the XidMLExtension.
        /// </summary>
        /// <param name="newNode">XidML node representation of the new child</param>
        public void PrependChildNode(IXidMLNode newNode)
        {
            if (null == newNode)
            {
                throw new ArgumentNullException("newNode");
            }

            GetRootXidMLNode().PrependChild(newNode);

            Update();
        }

        /// <summary>
        /// Updates the value of the element/attribute.
        /// </summary>
        /// <param name="node">The node whose value we are updating</param>
        /// <param name="value">Value to set in the document</param>
        public void UpdateNodeValue(IXidMLNode node, string value)
        {
            if (null == node)
            {
                throw new ArgumentNullException("node");
            }

            // An empty string is rejected as well as null, so a node's value cannot be cleared
            // through this method.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            node.Value = value;

            Update();
        }

        /// <summary>
        /// Remove a node from the XidML document.
        /// </summary>
        /// <param name="node">Node to be removed</param>
        public void DeleteNode(IXidMLNode node)
        {
            // The node is detached from the document before the parent component is refreshed, so
            // the pushed copy no longer contains it.
            node.DeleteSelf();

            Update();
        }

        /// <summary>
        /// Checks if a node/attribute exists
        /// </summary>
        /// <param name="xPath">Xpath expression.</param>
        /// <returns>true if node/attribute exits false otherwise</returns>
        public override bool NodeExists(string xPath)
        {
            // Namespace-prefixed steps in the expression are resolved with this extension's own
            // prefix and URI.
            return GetRootXidMLNode().NodeExists(xPath, NamespacePrefix, NamespaceURI);
        }

        /// <summary>
        /// Select a single node based on an XPath expression.
        /// </summary>
        /// <param name="xPath">Xpath expression.</param>
        /// <param name="namespacePrefix">the namespace prefix</param>
        /// <param name="namespaceURI">the namespace URI</param>
        /// <returns>XidML node representation</returns>
        public IXidMLNode SelectSingleNode(string xPath, string namespacePrefix, string namespaceURI)
        {
            // Lookups resolve against the given prefix and URI.
            return GetRootXidMLNode().SelectSingleNode(xPath, namespacePrefix, namespaceURI);
        }

        /// <summary>
        /// Updates the parent component instance
        /// </summary>
        internal void Update()
        {
            // Changes on an extension that has no parent component stay local; nothing is pushed
            // until a parent exists.
            if (null != GetParentComponent())
            {
                UpdateComponentNavigator(GetParentComponent());
            }
        }

        /// <summary>
        /// Generate an XML fragment for a child element
        /// </summary>
        /// <param name="elementName">The element name</param>
        /// <param name="value">The value of the element</param>
        /// <returns>XML string representation of the node</returns>
        protected string GetXMLFragmentForNode(string elementName, string value)
        {
            // The prefix is written into the tag but not declared here; the fragment relies on the
            // root already declaring it. For prefix "ab", name "Rate" and value "10" this gives
            // "<ab:Rate>10</ab:Rate>".
            return string.Format(
                "<{2}:{0}>{1}</{2}:{0}>", new object[] { elementName, value, NamespacePrefix });
        }

        protected string GetXMLFragmentForExtension(string name, string namespaceIdentifier, string namespaceUri, string vendorName)
        {
            // Builds an empty element that only declares the namespace; for name "Addendum",
            // identifier "ab" and URI "urn:x" it gives "<Addendum xmlns:ab=\"urn:x\"></Addendum>".
            // The vendor name is passed to the formatter but has no placeholder, so it never
            // appears in the output.
            return string.Format(
               "<{0} xmlns:{1}=\"{2}\"></{0}>", new object[] { name, namespaceIdentifier, namespaceUri, vendorName });
        }

        /// <summary>
        /// Sets the namespace manager to be used for all select/evaluate operations. This needs
        /// to be called by all extensions.
        /// </summary>
        /// <param name="namespacePrefix">the namespace prefix</param>
        /// <param name="namespaceURI">the namespace uri</param>
        /// <param name="vendorName">the vendor name</param>
        protected void InitialiseNamspaceManager(string namespacePrefix, string namespaceURI, string vendorName)
        {
            if (string.IsNullOrEmpty(namespacePrefix))
            {
                throw new ArgumentNullException("namespacePrefix");
            }

            if (string.IsNullOrEmpty(namespaceURI))
            {
                throw new ArgumentNullException("namespaceURI");
            }

            if (string.IsNullOrEmpty(vendorName))
            {
                throw new ArgumentNullException("vendorName");
            }

            // The manager is created once and reused, so calling this again adds further prefix
            // mappings to the same table instead of discarding earlier ones.
            if (null == NamespaceManager)
            {
                NamespaceManager = new XmlNamespaceManager(new NameTable());
            }

            // The prefix must be registered before the root node is given the manager, because the
            // existence check below resolves the prefix through it.
            NamespaceManager.AddNamespace(namespacePrefix, namespaceURI);

            //update or refresh the namespace manager for node represention
            ((GetRootXidMLNode() as XidMLNode)).NamespaceManager = NamespaceManager;

            // The attribute is looked up in the extension's own namespace, so a VendorName
            // attribute without the prefix does not count and a prefixed one is added beside it.
            string path = string.Format("./@{0}:VendorName", namespacePrefix);

            // if the VendorName attribute is not present, add it with the correct value
            if (!GetRootXidMLNode().NodeExists(path, namespacePrefix, namespaceURI))
            {
                // add missing attribute.
                GetRootXidMLNode().AddAttribute(namespacePrefix, "VendorName", namespaceURI, vendorName);
            }
        }

        /// <summary>
        /// Update the FtiComponent that acts as father node of this AddendumExtension with the
        /// new node values.
        /// </summary>
        /// <param name="component">father FtiComponent</param>
        protected virtual void UpdateComponentNavigator(IFtiComponent component)
        {
            // Update only calls this with a non-null parent, so this guard matters for direct
            // calls from derived classes.
            if (null == component)
            {
                throw new ArgumentNullException("component");
            }

            IXidMLNode navigatorNode = this.GetRootXidMLNode();
            IXidMLNode componentNavigatorNode = component.GetRootXidMLNode();

            // The XPath matches any Addendum child carrying an attribute or child element in this
            // extension's namespace, so at most one Addendum per vendor namespace is kept; the
            // first match is the one replaced.
            string xPath = string.Format("./Addendum[@{0}:* or {0}:*]", NamespacePrefix);

            // extension is already present in component, must replace
            IXidMLNode pExisting = componentNavigatorNode.SelectSingleNode(xPath, NamespacePrefix, NamespaceURI);
            // Replacing the existing copy, rather than appending, keeps the component from holding
            // two sections for the same namespace after repeated edits.
            if (null != pExisting)
            {
                //replace the existing extension XML with the new one
                pExisting.ReplaceSelf(navigatorNode);

                // update the component instance
                (component as FtiComponent)?.Update();
            }
            else
            {
                //extension isn't present, must add
                componentNavigatorNode.AppendChild(navigatorNode);

                //update the component instance
                (component as FtiComponent)?.Update();
            }
        }
    }
}
