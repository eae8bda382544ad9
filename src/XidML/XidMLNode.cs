using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

using IXVIVEL.XML;

namespace IXVIVEL.XidML {
    /// <summary>
    /// This class represents the nodes within a <see cref="IXVIVEL.XidML.IDocumentDescriptor"/> or a <see cref="IXVIVEL.XidML.IFieldDescriptor"/> or a <see cref="IXVIVEL.XidML.IEntryDescriptor"/>.
    /// </summary>
    public class XidMLNode : IXidMLNode, IGenericXMLNode {
        #region Attributes
        /// <summary>
        /// The root <see cref="System.Xml.XPath.XPathNavigator"/> for this node
        /// </summary>
        protected XPathNavigator mRootNavigator;

        /// <summary>
        /// The <see cref="IXVIVEL.XML.XMLNavigatorHelper"/> that saves and restores the navigator state
        /// </summary>
        protected XMLNavigatorHelper mNavigatorState;

        /// <summary>
        /// The parent node of this node
        /// </summary>
        private readonly IXidMLNode mParentNode;

        internal XmlNamespaceManager NamespaceManager = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for <see cref="IXVIVEL.XidML.XidMLNode"/> where there is no 
        /// containing <see cref="IXVIVEL.XidML.IFtiComponent"/> such as a 
        /// <see cref="IXVIVEL.XidML.IDocumentDescriptor"/> or a
        /// <see cref="IXVIVEL.XidML.IFieldDescriptor"/> or a
        /// <see cref="IXVIVEL.XidML.IEntryDescriptor"/>.
        /// <para>
        /// The XidML node that this object will represent will be located 
        /// where the <see cref="System.Xml.XPath.XPathNavigator"/>
        /// was located when it was obtained by this process.
        /// </para>
        /// </summary>
        /// <param name="rootNavigator">The <see cref="System.Xml.XPath.XPathNavigator"/> located at the XidML node that will be represented.</param>
        public XidMLNode(XPathNavigator rootNavigator) {
            if (rootNavigator == null) {
                throw new ArgumentNullException("rootNavigator");
            }
            mRootNavigator = rootNavigator;
            mNavigatorState = new XMLNavigatorHelper();
            mNavigatorState.SaveState(mRootNavigator);
        }

        /// <summary>
        /// Constructor for <see cref="IXVIVEL.XidML.XidMLNode"/> where there is
        /// a containing <see cref="IXVIVEL.XidML.IFtiComponent"/> such as a 
        /// <see cref="IXVIVEL.XidML.IDocumentDescriptor"/> or a
        /// <see cref="IXVIVEL.XidML.IFieldDescriptor"/> or a
        /// <see cref="IXVIVEL.XidML.IEntryDescriptor"/>.
        /// </summary>
        /// <param name="xPathLocation">The location, using XPath of the XidML node that this object will represent.</param>
        /// <param name="parentComponent">The <see cref="IFtiComponent"/> that has registered a reference to this object.</param>
        /// <param name="parentNode">The parent node that contains this one.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public XidMLNode(string xPathLocation, IFtiComponent parentComponent, IXidMLNode parentNode) {
            if (xPathLocation == null) {
                throw new ArgumentNullException("xPathLocation");
            }
            if (parentComponent == null) {
                throw new ArgumentNullException("parentComponent");
            }
            if (parentNode == null) {
                throw new ArgumentNullException("parentNode");
            }
            ContainerComponent = parentComponent;
            mParentNode = parentNode;
            XPathNavigator parentNavigator = parentComponent.GetXPathNavigator();
            // If xPathLocation matches nothing, the navigator is null and is still saved; later
            // calls on this node will then fail.
            XPathNavigator navigator = parentNavigator.SelectSingleNode(xPathLocation);
            mRootNavigator = navigator;
            ParentComponent = parentComponent;
            // ParentComponent was just set from a value already checked to be non-null, so this
            // test always passes here.
            if (ParentComponent != null) {
                XidMLFile = parentComponent.GetParentXidMLFile();
            }
            mNavigatorState = new XMLNavigatorHelper();
            mNavigatorState.SaveState(mRootNavigator);
        }

        /// <summary>
        /// Constructor for <see cref="IXVIVEL.XidML.XidMLNode"/> where there is no
        /// containing <see cref="IXVIVEL.XidML.IFtiComponent"/> such as a 
        /// <see cref="IXVIVEL.XidML.IDocumentDescriptor"/> or a
        /// <see cref="IXVIVEL.XidML.IFieldDescriptor"/> or a
        /// <see cref="IXVIVEL.XidML.IEntryDescriptor"/>.
        /// </summary>
        /// <param name="nodeName">The name of the node.</param>
        /// <param name="nodeValue">The value of the node.</param>
        public XidMLNode(string nodeName, string nodeValue) {
            if (nodeName == null) {
                throw new ArgumentNullException("nodeName");
            }
            ContainerComponent = null;

            // The name and value are joined as raw text and parsed, so a value holding markup
            // becomes child nodes and a bare "<" or "&" makes LoadXml throw. Example: "Id" and "5"
            // give "<Id>5</Id>".
            string xmlString = "<" + nodeName + ">";
            if (nodeValue != null) {
                xmlString = xmlString + nodeValue;
            }
            xmlString = xmlString + "</" + nodeName + ">";
            XmlDocument xmlDoc = new XmlDocument();
            // The node lives in its own XmlDocument until it is appended or inserted into another
            // tree, which copies it.
            xmlDoc.LoadXml(xmlString);
            XmlNode rootNode = xmlDoc.DocumentElement;
            mRootNavigator = rootNode.CreateNavigator();
            mNavigatorState = new XMLNavigatorHelper();
            mNavigatorState.SaveState(mRootNavigator);
        }

        /// <summary>
        /// Constructor for <see cref="IXVIVEL.XidML.XidMLNode"/> where you construct a tree of XML but
        /// do not have to specify it all within the one string and do not need to know the location where the
        /// node should eventually be appended or prepended, et cetera.
        /// </summary>
        public XidMLNode(string xmlFragment) {
            if (xmlFragment == null) {
                throw new ArgumentNullException("xmlFragment");
            }
            ContainerComponent = null;
            XmlDocument xmlDoc = new XmlDocument();
            // The fragment must have exactly one root element, otherwise LoadXml throws.
            xmlDoc.LoadXml(xmlFragment);
            XmlNode rootNode = xmlDoc.DocumentElement;
            mRootNavigator = rootNode.CreateNavigator();
            mNavigatorState = new XMLNavigatorHelper();
            mNavigatorState.SaveState(mRootNavigator);
        }

        internal XidMLNode(XPathNavigator rootNavigator, IXidMLNode parentNode) {
            if (rootNavigator == null) {
                throw new ArgumentNullException("rootNavigator");
            }
            mParentNode = parentNode;
            mRootNavigator = rootNavigator;
            mNavigatorState = new XMLNavigatorHelper();
            mNavigatorState.SaveState(mRootNavigator);
        }
        #endregion

        internal IXidMLNode AntecendentNode {
            get;
            set;
        }

        public string OuterXml {
            get {
                return mRootNavigator.OuterXml;
            }
        }

        #region Common Protected methods
        /// <summary>
        /// Internal method used to set the root XPathNavigator.
        /// </summary>
        internal void Initialise(XPathNavigator navigator, IFtiComponent parentComponent) 
        {
            if (navigator == null) 
            {
                throw new ArgumentNullException(nameof(navigator));
            }
            mRootNavigator = navigator;
            // mNavigatorState is reused from the constructor, so this rebinds the saved state to
            // the new navigator.
            mNavigatorState.SaveState(mRootNavigator);
            ParentComponent = parentComponent;
            if (ParentComponent != null) 
            {
                XidMLFile = parentComponent.GetParentXidMLFile();
            }
        }
        #endregion

        public IXidMLFile XidMLFile { get; private set; }

        public IFtiComponent ParentComponent { get; set; }

        public IGenericXMLNode ParentXMLNode {
            get {
                // This returns the node given to the constructor; it may be null for nodes made
                // without a parent and can differ from ParentNode, which always works from the
                // navigator's actual parent.
                return mParentNode;
            }
        }

        /// <summary>
        /// Gets the parent node of this node
        /// </summary>
        public IXidMLNode ParentNode {
            get {
                // A new XidMLNode is built on each read, so two reads do not return the same
                // object.
                GetParentXidMLNode(out var node);
                return node;
            }
        }

        /// <summary>
        /// Gets the root navigator of this node
        /// </summary>
        public XPathNavigator RootNavigator {
            get {
                return mRootNavigator;
            }
        }

        /// <summary>
        /// Gets the node name of this node.
        /// </summary>
        public string NodeName {
            get {
                return GetNodeName();
            }
        }

        /// <summary>
        /// Gets the qualified name of this node.
        /// </summary>
        public string QualifiedName {
            get {
                return GetQualifiedNodeName();
            }
        }

        /// <summary>
        /// Gets the namespace prefix of this node.
        /// </summary>
        public string NamespacePrefix {
            get {
                return GetNamespacePrefix();
            }
        }

        /// <summary>
        /// Gets the namespace URI of this node.
        /// </summary>
        public string NamespaceURI {
            get {
                return GetNamespaceURI();
            }
        }

        public IFtiComponent ContainerComponent {
            get;
        }
        
        /// <summary>
        /// Gets the schema XPath for the node.
        /// </summary>
        public string SchemaXPath {
            get {
                return GetNodeXPath();
            }
        }

        /// <summary>
        /// Gets or sets the value of the node.
        /// </summary>
        public string Value {
            get {
                return GetValue();
            }
            set {
                SetValue(value);
            }
        }

        /// <summary>
        /// Gets the child XidML nodes for this node as a <see cref="IList{IXidMLNode}"/>
        /// </summary>
        public IList<IXidMLNode> ChildElements {
            get {
                // The cast works because GetChildren builds a List; an override returning any
                // other IList would make this null and throw.
                return (GetChildren() as List<IXidMLNode>).AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the attribute XML nodes for this node as a <see cref="IList{IXidMLNode}"/>
        /// </summary>
        public IList<IXidMLNode> Attributes {
            get {
                // Same reliance as ChildElements: GetAttributes must return a List for the cast.
                return (GetAttributes() as List<IXidMLNode>).AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the value of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        public string GetValue() {
            // Every public operation first restores the navigator saved at construction, because
            // helper calls and XPathNavigator moves can leave mRootNavigator somewhere else.
            mNavigatorState.ResetState(mRootNavigator);
            string value;
            // "." selects the current node; a null result sends control to the error branch.
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            if (thisNavigatorNode != null) {
                value = thisNavigatorNode.Value;
                mNavigatorState.ResetState(mRootNavigator);
            } else {
                // The message calls GetNodeName, which repeats the same selection and so would
                // recurse again if "." ever failed to match.
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return value;
        }

        /// <summary>
        /// Gets the node name of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        public string GetNodeName() {
            mNavigatorState.ResetState(mRootNavigator);
            string nodeName;
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            if (thisNavigatorNode != null) {
                nodeName = thisNavigatorNode.LocalName;
                mNavigatorState.ResetState(mRootNavigator);
            } else {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return nodeName;
        }

        /// <summary>
        /// Gets the qualified name of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        protected string GetQualifiedNodeName() {
            mNavigatorState.ResetState(mRootNavigator);
            string name;
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            if (thisNavigatorNode != null) {
                name = thisNavigatorNode.Name;
                mNavigatorState.ResetState(mRootNavigator);
            } else {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return name;
        }

        /// <summary>
        /// Gets the namespace prefix of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        protected string GetNamespacePrefix() {
            mNavigatorState.ResetState(mRootNavigator);
            string namespacePrefix;
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            if (thisNavigatorNode != null) {
                namespacePrefix = thisNavigatorNode.Prefix;
                mNavigatorState.ResetState(mRootNavigator);
            } else {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return namespacePrefix;
        }

        /// <summary>
        /// Gets the namespace location URI for the passed namespace prefix.
        /// </summary>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        public string LookupNamespaceURIForPrefix(string namespacePrefix)
        {
            mNavigatorState.ResetState(mRootNavigator);
            string uri;
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");

            if (thisNavigatorNode != null)
            {
                uri = thisNavigatorNode.LookupNamespace(namespacePrefix);
                mNavigatorState.ResetState(mRootNavigator);
            }
            else
            {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return uri;
        }

        /// <summary>
        /// Gets the namespace prefix that matches the passed namespace URI.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        public string LookupNamespacePrefixForURI(string uri)
        {
            if (uri is null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            mNavigatorState.ResetState(mRootNavigator);
            string prefix;
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            
            if (thisNavigatorNode != null)
            {
                prefix = thisNavigatorNode.LookupPrefix(uri);
                mNavigatorState.ResetState(mRootNavigator);
            }
            else
            {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return prefix;
        }

        /// <summary>
        /// Gets the URI for the namespace prefix of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        public string GetNamespaceURI() {
            mNavigatorState.ResetState(mRootNavigator);
            string namespaceURI;
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            if (thisNavigatorNode != null) {
                namespaceURI = thisNavigatorNode.NamespaceURI;
                mNavigatorState.ResetState(mRootNavigator);
            } else {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return namespaceURI;
        }

        /// <summary>
        /// Sets the value of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the value was successfully set or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the node
        /// cannot be found during the processing.</exception>
        public bool SetValue(string value) {
            if (value == null) {
                throw new ArgumentNullException("value");
            }
            bool bResult = false;
            mNavigatorState.ResetState(mRootNavigator);
            XPathNavigator thisNavigatorNode = mRootNavigator.SelectSingleNode(".");
            if (thisNavigatorNode != null) {
                thisNavigatorNode.SetValue(value);
                bResult = true;
                mNavigatorState.ResetState(mRootNavigator);
            } else {
                string message = string.Format("Error while processing XML in '{0}'",
                    GetNodeName());
                throw new XidMLProcessingException(message);
            }
            return bResult;
        }

        /// <summary>
        /// Determines whether the specified attribute exists in the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public bool AttributeExists(string attributeName) {
            if (attributeName == null) {
                throw new ArgumentNullException("attributeName");
            }
            bool bExists = false;
            mNavigatorState.ResetState(mRootNavigator);
            string xPathQuery = "./@" + attributeName;
            // attributeName is placed unescaped into an XPath query, so it must be a valid XPath
            // name test; a name with a prefix needs the prefix to resolve.
            XPathNavigator navigator = mRootNavigator.SelectSingleNode(xPathQuery);
            if (navigator != null) {
                bExists = true;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return bExists;
        }

        /// <summary>
        /// Adds an attribute to the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The attribute <see cref="IXidMLNode"/> of the newly created element or null otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode AddAttribute(string attributeName, string attributeValue) {
            if (attributeName == null) {
                throw new ArgumentNullException("attributeName");
            }
            if (attributeValue == null) {
                throw new ArgumentNullException("attributeValue");
            }
            IXidMLNode attributeNode = null;
            mNavigatorState.ResetState(mRootNavigator);
            // The attribute is created with no namespace. If it already exists,
            // XPathNavigator.CreateAttribute throws, so this cannot be used to overwrite a value.
            mRootNavigator.CreateAttribute("", attributeName, "", attributeValue);
            string xPathQuery = "./@" + attributeName;
            XPathNavigator navigator = mRootNavigator.SelectSingleNode(xPathQuery);
            if (navigator != null) {
                attributeNode = new XidMLAttribute(navigator, this);
            } else {
                attributeNode = null;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return attributeNode;
        }

        /// <summary>
        /// Adds an attribute to the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The attribute <see cref="IXidMLNode"/> of the newly created element or null otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode AddAttribute(string namespacePrefix, string attributeName, string namesapceURI, string attributeValue) {
            if (namespacePrefix == null) {
                throw new ArgumentNullException("namespacePrefix");
            }
            if (attributeName == null) {
                throw new ArgumentNullException("attributeName");
            }
            if (namesapceURI == null) {
                throw new ArgumentNullException("namesapceURI");
            }
            if (attributeValue == null) {
                throw new ArgumentNullException("attributeValue");
            }
            IXidMLNode attributeNode = null;
            mNavigatorState.ResetState(mRootNavigator);
            // Editing the node at mRootNavigator keeps that navigator on the element itself.
            mRootNavigator.CreateAttribute(namespacePrefix, attributeName, namesapceURI, attributeValue);
            // The lookup uses only the local name with no namespace manager, so for a namespaced
            // attribute it can miss it and return null, or match a different attribute with the
            // same local name.
            string xPathQuery = "./@" + attributeName;
            XPathNavigator navigator = mRootNavigator.SelectSingleNode(xPathQuery);
            if (navigator != null) {
                attributeNode = new XidMLAttribute(navigator, this);
            } else {
                attributeNode = null;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return attributeNode;
        }

        /// <summary>
        /// Gets the attribute of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The attribute <see cref="IXidMLNode"/>.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="NonExistentAttributeException">The NonExistentAttributeException is thrown when the attribute
        /// does not exist.</exception>
        public IXidMLNode GetAttribute(string attributeName) {
            if (attributeName == null) {
                throw new ArgumentNullException("attributeName");
            }
            IXidMLNode attributeNode = null;
            mNavigatorState.ResetState(mRootNavigator);
            string xPathQuery = "./@" + attributeName;
            XPathNavigator navigator = mRootNavigator.SelectSingleNode(xPathQuery);
            if (navigator != null) {
                attributeNode = new XidMLAttribute(navigator, this);
            } else {
                // A missing attribute throws here instead of returning null, so the null branches
                // in the callers of GetAttribute are never taken.
                throw new NonExistentAttributeException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Attribute '{0} does not exist'", attributeName));
            }
            mNavigatorState.ResetState(mRootNavigator);
            return attributeNode;
        }

        /// <summary>
        /// Gets the value of the specified attribute for the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the value was found or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool GetAttributeValue(string attributeName, out string value) {
            bool success = false;
            // GetAttribute throws NonExistentAttributeException for a missing attribute; the false
            // return only happens if it returns null.
            IXidMLNode attributeNode = GetAttribute(attributeName); //may throw an Exception
            if (attributeNode != null) {
                value = attributeNode.Value;
                success = true;
            } else {
                value = null;
            }
            return success;
        }

        /// <summary>
        /// Gets the value of the specified attribute for the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The value of the attribute or null otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public string GetAttributeValue(string attributeName) {
            IXidMLNode attributeNode = GetAttribute(attributeName); //may throw an Exception
            if (attributeNode != null) {
                return attributeNode.Value;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Sets the value of the attribute of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the attribute was successfully set or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="NonExistingAttributeException">The NonExistingAttributeException is thrown when attempting to set an attribute that does not exit.</exception>
        /// <exception cref="InvalidOperationException" />
        public bool SetAttributeValue(string attributeName, string value) {
            if (attributeName == null) {
                throw new ArgumentNullException("attributeName");
            }
            if (value == null) {
                throw new ArgumentNullException("value");
            }
            IXidMLNode attributeNode = GetAttribute(attributeName); //may throw an Exception
            if (attributeNode == null) {
                // Without a format argument the attribute name itself is used as the format
                // string, so a name containing braces would throw FormatException.
                throw new NonExistingAttributeException(string.Format(
                    System.Globalization.CultureInfo.InstalledUICulture, attributeName));
            }
            return attributeNode.SetValue(value);
        }

        /// <summary>
        /// Sets the value of the attribute of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location if the attribute exists.
        /// Otherwise returns false.
        /// </summary>
        /// <returns>True if the attribute was successfully set or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool TrySetAttributeValue(string attributeName, string value) {
            // The existence check comes first so that a missing attribute gives false instead of
            // the exception SetAttributeValue raises.
            if (AttributeExists(attributeName)) {
                return SetAttributeValue(attributeName, value);
            } else {
                return false;
            }
        }

        /// <summary>
        /// Gets the attributes of the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        protected IList<IXidMLNode> GetAttributes() {
            IList<IXidMLNode> nodeList = new List<IXidMLNode>();
            mNavigatorState.ResetState(mRootNavigator);
            string xPathQuery = "./@*";
            XPathNodeIterator iterator = mRootNavigator.Select(xPathQuery);
            while (iterator.MoveNext()) {
                // Each attribute wrapper records this node as its parent.
                IXidMLNode parentNode = this;
                XidMLAttribute node = new XidMLAttribute(iterator.Current, parentNode);
                nodeList.Add(node);
            }
            mNavigatorState.ResetState(mRootNavigator);
            return nodeList;
        }

        /// <summary>
        /// Removes the specified attribute from the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the attribute was removed or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="NonExistingAttributeException">The NonExistingAttributeException is thrown when attempting to remove an attribute that does not exit.</exception>
        public bool RemoveAttribute(string attributeName) {
            if (attributeName == null) {
                throw new ArgumentNullException("attributeName");
            }
            bool success = false;
            mNavigatorState.ResetState(mRootNavigator);
            string xPathQuery = "./@" + attributeName;
            XPathNavigator navigator = mRootNavigator.SelectSingleNode(xPathQuery);
            if (navigator != null) {
                // DeleteSelf on the attribute navigator removes the attribute from the element
                // that mRootNavigator still points at.
                navigator.DeleteSelf();
            } else {
                throw new NonExistingAttributeException(string.Format(
                    System.Globalization.CultureInfo.InstalledUICulture, attributeName));
            }
            success = true;
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Gets the child nodes of this node.
        /// </summary>
        protected IList<IXidMLNode> GetChildren() {
            IList<IXidMLNode> nodeList = new List<IXidMLNode>();
            mNavigatorState.ResetState(mRootNavigator);
            string xPathQuery = "./*";
            XPathNodeIterator iterator = mRootNavigator.Select(xPathQuery);
            while (iterator.MoveNext()) {
                IXidMLNode parentNode = this;
                XidMLElement node = new XidMLElement(iterator.Current, parentNode);
                nodeList.Add(node);
            }
            mNavigatorState.ResetState(mRootNavigator);
            return nodeList;
        }

        /// <summary>
        /// Appends a child node to this node.
        /// </summary>
        /// <returns>True if the child node was successfully appended or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool AppendChild(IXidMLNode node) {
            if (node == null) {
                throw new ArgumentNullException("node");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            // AppendChild copies the passed node's subtree into this document; the passed object
            // still points at its own source tree until Initialise below repoints it at the copy.
            mRootNavigator.AppendChild(((XidMLNode)node).RootNavigator);
            string xPathQuery = "./*[last()]";
            XPathNavigator navigatorNewNode = mRootNavigator.SelectSingleNode(xPathQuery);
            ((XidMLNode)node).Initialise(navigatorNewNode, ContainerComponent);
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Appends an XML Tree to this node.
        /// </summary>
        /// <returns>The appended <see cref="IXidMLNode"/></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode AppendXMLTree(string xml) {
            if (xml == null) {
                throw new ArgumentNullException("XML");
            }
            mNavigatorState.ResetState(mRootNavigator);
            mRootNavigator.AppendChild(xml);
            IXidMLNode newNode = SelectSingleNode("./*[last()]");
            ((XidMLNode) newNode).ParentComponent = ParentComponent;
            mNavigatorState.ResetState(mRootNavigator);
            return newNode;
        }

        /// <summary>
        /// Appends a child node to the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The <see cref="IXidMLNode"/> with no value.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode AppendChild(string elementName) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            mNavigatorState.ResetState(mRootNavigator);
            // Appending parsed text instead of a node copy means the new child has no link to any
            // existing XidMLNode object.
            string xmlString = "<" + elementName + ">";
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.AppendChild(xmlString);
            // SelectSingleNode resets the navigator before searching, so it finds the element just
            // appended as the last child.
            IXidMLNode newNode = SelectSingleNode("./*[last()]");
            if (newNode != null) {
                ((XidMLNode)newNode).ParentComponent = ParentComponent;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return newNode;
        }

        /// <summary>
        /// Appends a child node to the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The <see cref="IXidMLNode"/> with the specified value.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode AppendChild(string elementName, string elementValue) {
            // An empty elementName is rejected here but reaches the parser in the other
            // AppendChild overload.
            if (string.IsNullOrEmpty(elementName)) {
                throw new ArgumentNullException("elementName");
            }
            mNavigatorState.ResetState(mRootNavigator);
            string xmlString = "<" + elementName + ">";
            if (elementValue != null) {
                xmlString = xmlString + elementValue;
            }
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.AppendChild(xmlString);
            IXidMLNode newNode = SelectSingleNode("./*[last()]");
            if (newNode != null) {
                ((XidMLNode)newNode).ParentComponent = ParentComponent;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return newNode;
        }

        /// <summary>
        /// Prepends a child node to this node.
        /// </summary>
        /// <returns>True if the child node was successfully prepended or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool PrependChild(IXidMLNode node) {
            if (node == null) {
                throw new ArgumentNullException("node");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            mRootNavigator.PrependChild(((XidMLNode)node).RootNavigator);
            string xPathQuery = "./*[1]";
            XPathNavigator navigatorNewNode = mRootNavigator.SelectSingleNode(xPathQuery);
            ((XidMLNode)node).Initialise(navigatorNewNode, ContainerComponent);
            mNavigatorState.ResetState(mRootNavigator);            
            return success;
        }

        /// <summary>
        /// Prepends an Xml Tree to this node.
        /// </summary>
        /// <returns>The <see cref="IXidMLNode"/> that was prepended.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode PrependXMLTree(string xml) {
            if (xml == null) {
                throw new ArgumentNullException("xml");
            }
            mNavigatorState.ResetState(mRootNavigator);
            mRootNavigator.PrependChild(xml);
            IXidMLNode newNode = SelectSingleNode("./*[1]");
            if (newNode != null) {
                ((XidMLNode) newNode).ParentComponent = ParentComponent;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return newNode;
        }

        /// <summary>
        /// Prepends a child node to the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>The <see cref="IXidMLNode"/> with no value.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode PrependChild(string elementName) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            mNavigatorState.ResetState(mRootNavigator);
            string xmlString = "<" + elementName + ">";
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.PrependChild(xmlString);
            IXidMLNode newNode = SelectSingleNode("./*[1]");
            ((XidMLNode)newNode).ParentComponent = ParentComponent;
            mNavigatorState.ResetState(mRootNavigator);
            return newNode;
        }

        /// <summary>
        /// Prepends a child node to the node at the current <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public IXidMLNode PrependChild(string elementName, string elementValue) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            mNavigatorState.ResetState(mRootNavigator);
            string xmlString = "<" + elementName + ">";
            if (elementValue != null) {
                xmlString = xmlString + elementValue;
            }
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.PrependChild(xmlString);
            IXidMLNode newNode = SelectSingleNode("./*[1]");
            ((XidMLNode)newNode).ParentComponent = ParentComponent;
            mNavigatorState.ResetState(mRootNavigator);
            return newNode;
        }

        /// <summary>
        /// Inserts this <see cref="IXidMLNode"/> after the node at the current 
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public void InsertAfter(IXidMLNode node){
            if (node == null){
                throw new ArgumentNullException("node");
            }
            mNavigatorState.ResetState(mRootNavigator);
            // InsertAfter adds a copy as the next sibling of this node; moving mRootNavigator one
            // sibling forward lands on that copy.
            mRootNavigator.InsertAfter(((XidMLNode)node).RootNavigator);
            XPathNavigator navigatorNewNode = null;
            // MoveToNext moves mRootNavigator itself, so the ResetState below is needed to bring
            // this node back to its own position. If the move fails, Initialise gets null and
            // throws ArgumentNullException.
            if (mRootNavigator.MoveToNext()){
                navigatorNewNode = mRootNavigator.SelectSingleNode(".");
            }
            ((XidMLNode)node).Initialise(navigatorNewNode, ContainerComponent);
            mNavigatorState.ResetState(mRootNavigator);            
        }

        /// <summary>
        /// Inserts the XML after the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool InsertXMLTreeAfter(string XML) {
            if (XML == null) {
                throw new ArgumentNullException("XML");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            // Nothing selects the inserted nodes afterwards; the caller only gets true, or the
            // exception XPathNavigator throws on bad XML.
            mRootNavigator.InsertAfter(XML);
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Inserts the element after the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool InsertAfter(string elementName) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            string xmlString = "<" + elementName + ">";
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.InsertAfter(xmlString);
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Inserts the element after the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public void InsertAfter(string elementName, IXidMLNode newChildNode) {
            mNavigatorState.ResetState(mRootNavigator);
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            string xmlString = "<" + elementName + ">";
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.InsertAfter(xmlString);
            newChildNode = SelectSingleNode("./*[last()]");
            if (newChildNode != null) {
                ((XidMLNode)newChildNode).ParentComponent = ParentComponent;
            }
            mNavigatorState.ResetState(mRootNavigator);
        }

        /// <summary>
        /// Inserts the element with a value after the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool InsertAfter(string elementName, string elementValue) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            string xmlString = "<" + elementName + ">";
            if (elementValue != null) {
                xmlString = xmlString + elementValue;
            }
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.InsertAfter(xmlString);
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Inserts this <see cref="IXidMLNode"/> before the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="XidMLProcessingException">The XidMLProcessingException is thrown when the inserted node
        /// cannot be reached during the processing.</exception>
        public bool InsertBefore(IXidMLNode node) {
            if (node == null) {
                throw new ArgumentNullException("node");
            }
            mNavigatorState.ResetState(mRootNavigator);
            mRootNavigator.InsertBefore(((XidMLNode)node).RootNavigator);
            XPathNavigator navigatorNewNode = null;
            // After InsertBefore the copy is the previous sibling, so MoveToPrevious reaches it;
            // failing to move is treated as a processing error.
            if (mRootNavigator.MoveToPrevious()) {
                navigatorNewNode = mRootNavigator.SelectSingleNode(".");
            } else {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                    "Can't reach current node?"));
            }
            ((XidMLNode)node).Initialise(navigatorNewNode, ContainerComponent);
            mNavigatorState.ResetState(mRootNavigator);
            return true;
        }

        /// <summary>
        /// Inserts the XML Tree before the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool InsertXMLTreeBefore(string XML) {
            if (XML == null) {
                throw new ArgumentNullException("XML");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            mRootNavigator.InsertBefore(XML);
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Inserts the node before the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool InsertBefore(string elementName) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            bool success = true;
            mNavigatorState.ResetState(mRootNavigator);
            // This overload writes a self-closing element, unlike the InsertAfter overloads, which
            // write an open and a close tag; both give an empty element.
            string xmlString = "<" + elementName + "/>";
            mRootNavigator.InsertBefore(xmlString);
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Inserts the node with a value before the node at the current
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <returns>True if the node was successfully inserted or false otherwise.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool InsertBefore(string elementName, string elementValue) {
            if (elementName == null) {
                throw new ArgumentNullException("elementName");
            }
            bool success = false;
            mNavigatorState.ResetState(mRootNavigator);
            string xmlString = "<" + elementName + ">";
            if (elementValue != null) {
                xmlString = xmlString + elementValue;
            }
            xmlString = xmlString + "</" + elementName + ">";
            mRootNavigator.InsertBefore(xmlString);
            success = true;
            mNavigatorState.ResetState(mRootNavigator);
            return success;
        }

        /// <summary>
        /// Removes a child node from this node.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public void RemoveChild(IXidMLNode node) {
            if (node == null) {
                throw new ArgumentNullException("node");
            }
            mNavigatorState.ResetState(mRootNavigator);
            // The passed node's own navigator is deleted, so it need not be a child of this node;
            // any node in the same editable document is removed.
            XPathNavigator navigator = ((XidMLNode)node).RootNavigator;
            navigator.DeleteSelf();
            mNavigatorState.ResetState(mRootNavigator);
        }

        /// <summary>
        /// Removes the first matching child node in the subtree of the node located at the 
        /// <see cref="System.Xml.XPath.XPathNavigator"/> location.
        /// </summary>
        /// <param name="xPath">The xPath of the node to be removed.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void RemoveFirstMatchingNodeAtXPath(string xPath) {
            if (string.IsNullOrEmpty(xPath)) {
                throw new ArgumentNullException("xPath");
            }
            mNavigatorState.ResetState(mRootNavigator);
            // xPath is evaluated from this node, so a relative path searches below it; an absolute
            // path can remove a node anywhere in the document. No match is ignored silently.
            XPathNavigator navigator = mRootNavigator.SelectSingleNode(xPath);
            if (navigator != null) {
                navigator.DeleteSelf();
            }
            mNavigatorState.ResetState(mRootNavigator);
        }

        /// <summary>
        /// Deletes itself, including any children.
        /// </summary>
        /// <returns>True if the current node was successfully deleted or false otherwise.</returns>
        public bool DeleteSelf() {
            bool success = false;
            mNavigatorState.ResetState(mRootNavigator);
            // After DeleteSelf this object's navigator no longer points at a node in the tree, so
            // the object should not be used again.
            XPathNavigator navigator = RootNavigator;
            navigator.DeleteSelf();
            success = true;
            return success;
        }

        /// <summary>
        /// Replaces this node with the specified node
        /// </summary>
        /// <param name="node">The replacement node.</param>
        public void ReplaceSelf(IXidMLNode node) {
            if (node == null) {
                throw new ArgumentNullException("node");
            }
            mNavigatorState.ResetState(mRootNavigator);
            XPathNavigator navigator = ((XidMLNode)node).RootNavigator;
            // The replacement is copied into the document in place of this node, so afterwards
            // mRootNavigator no longer points at a live node; the state is saved from it and then
            // restored onto the passed node's navigator rather than re-selected.
            mRootNavigator.ReplaceSelf(navigator);
            // SaveState runs after the replace, so later ResetState calls on this object restore
            // the position taken after the replace, not the one captured in the constructor.
            mNavigatorState.SaveState(mRootNavigator);
            mNavigatorState.ResetState(navigator);
        }
        #region Common Protected methods
        /// <summary>
        /// Calculate the location, using xPath, of the Xml node that this object represents.
        /// </summary>
        /// <returns>A string containing the location, using xPath, of the Xml node that this object represents.</returns>
        internal virtual string GetNodeXPath() {
            // xPath starts with the local name and each ancestor's qualified name is put in front
            // of it. Example: for Id under Group under Root the result is "Root/Group/Id".
            string xPath = NodeName;
            bool isXidMLAttribute = false;
            if (this is IXidMLAttribute) {
                isXidMLAttribute = true;
            }
            // navigatorName is overwritten inside the loop before it is read, so the "@" form set
            // here never appears in the result; attributes come out without the "@".
            string navigatorName = "";
            if (!isXidMLAttribute) {
                navigatorName = QualifiedName;
            } else {
                navigatorName = "@" + QualifiedName;
            }
            // we're now at the node at the desired xPath
            // now traverse back up the tree and add the names of the parent nodes
            XPathNavigator parentNode = mRootNavigator.SelectSingleNode("..");
            while (parentNode != null) {
                navigatorName = parentNode.Name;
                // The document root node has an empty Name and is skipped, so the path has no
                // leading "/".
                if (navigatorName != null && navigatorName.Length > 0) {
                    xPath = navigatorName + "/" + xPath;
                }
                parentNode = parentNode.SelectSingleNode("..");
            }
            mNavigatorState.ResetState(mRootNavigator);
            return xPath;
        }
        #endregion

        #region Selection Methods
        /// <summary>
        /// Selects a set of XidML nodes, using the 'xPath' XPath query, and returns the selected XidML nodes and optionally, the matching node count.
        /// </summary>
        /// <returns>The matching node count when the passed out parameter contains a valid collection of <see cref="IXidMLNode"/> or zero when these are none found.</returns>
        /// <exception cref="ArgumentNullException" />
        public int Select(string xPath, out IXidMLNodeIterator nodes) {
            if (xPath == null) {
                throw new ArgumentNullException("xPath");
            }

            // Check whether the xPath selects an attribute or an element
            bool isLookingForAttribute = false;
            // The attribute-or-element choice is made from the query text alone: any "/@" anywhere
            // in the query makes every result an XidMLAttribute. A query such as "@id" without a
            // slash is wrapped as an element.
            if (xPath.Contains("/@")) {
                isLookingForAttribute = true;
            }

            mNavigatorState.ResetState(mRootNavigator);
            nodes = new XidMLNodeIterator();
            XPathNavigator navigator = mRootNavigator.Clone();
            // The clone is passed as the IXmlNamespaceResolver, so prefixes in the query resolve
            // against the namespaces in scope at this node.
            XPathNodeIterator iterator = mRootNavigator.Select(xPath, navigator);
            int count = iterator.Count;
            // Count is taken before MoveNext so that the returned count holds the total number of
            // matches; the loop then wraps each match in turn.
            while (iterator.Count > 0 && iterator.MoveNext()) {
                XidMLNode node = null;
                if (!isLookingForAttribute) {
                    node = new XidMLElement(iterator.Current);
                } else {
                    node = new XidMLAttribute(iterator.Current);
                }
                // Selected nodes record this node as AntecendentNode; their own parent node is
                // left unset.
                node.AntecendentNode = this;
                nodes.AddNode(node);
            }
            mNavigatorState.ResetState(mRootNavigator);
            return count;
        }

        /// <summary>
        /// Select a single <see cref="IXidMLNode"/>, using the 'xPath' XPath query.
        /// </summary>
        /// <param name="xPath">A string representing an XPath query to select a single XidML node.</param>
        /// <returns>The XidML node that was found or null otherwise.</returns>
        /// <exception cref="ArgumentNullException" />
        public IXidMLNode SelectSingleNode(string xPath) {
            IXidMLNode node = null;
            if (xPath == null) {
                throw new ArgumentNullException("xPath");
            }
            // Check whether the xPath selects an attribute or an element
            bool isLookingForAttribute = false;
            if (xPath.Contains("/@")) {
                isLookingForAttribute = true;
            }

            mNavigatorState.ResetState(mRootNavigator);
            XPathNavigator navigator = mRootNavigator.Clone();
            // The cloned navigator serves as namespace resolver, so prefixes already declared in
            // the document can be used in xPath.
            XPathNavigator foundNavigatorNode = mRootNavigator.SelectSingleNode(xPath, navigator);
            if (foundNavigatorNode != null) {
                if (!isLookingForAttribute) {
                    // A null parent is passed; the new node is linked back to this one only
                    // through AntecendentNode.
                    node = new XidMLElement(foundNavigatorNode, null);
                } else {
                    node = new XidMLAttribute(foundNavigatorNode, null);
                }
                (node as XidMLNode).AntecendentNode = this;
                // The reset runs only when a match is found; when nothing matches, null is
                // returned without restoring state.
                mNavigatorState.ResetState(mRootNavigator);
            }
            return node;
        }

        /// <summary>
        /// Select a single <see cref="IXidMLNode"/>, using the 'xPath' XPath query and the specified namespace information and returns the found node.
        /// </summary>
        /// <param name="xPath">A string representing an XPath query to select a single XidML node.</param>
        /// <param name="namespacePrefix">The namespace prefix.</param>
        /// <param name="namespaceURI">The namespace URI.</param>
        public IXidMLNode SelectSingleNode(string xPath, string namespacePrefix, string namespaceURI) {
            IXidMLNode node = null;
            if (xPath == null) {
                throw new ArgumentNullException("xPath");
            }
            // Check whether the xPath selects an attribute or an element
            bool isLookingForAttribute = false;
            if (xPath.Contains("/@")) {
                isLookingForAttribute = true;
            }

            mNavigatorState.ResetState(mRootNavigator);
            // A fresh NameTable and manager hold only the single prefix given, so prefixes that
            // the document declares but that are not passed here do not resolve in xPath.
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            // AddNamespace throws ArgumentNullException when either argument is null.
            namespaceManager.AddNamespace(namespacePrefix, namespaceURI);
            XPathNavigator navigator = mRootNavigator.Clone();
            XPathNavigator foundNavigatorNode = mRootNavigator.SelectSingleNode(xPath, namespaceManager);
            if (foundNavigatorNode != null) {
                if (!isLookingForAttribute) {
                    node = new XidMLElement(foundNavigatorNode, null);
                } else {
                    node = new XidMLAttribute(foundNavigatorNode, null);
                }
                ((XidMLNode)node).AntecendentNode = this;
                mNavigatorState.ResetState(mRootNavigator);
            }
            return node;
        }

        /// <summary>
        /// Selects the single node using the xPath, namespacePrefix and the namespaceURI and returns the node value.
        /// </summary>
        /// <returns>The value of the <see cref="IXidMLNode"/> found or an empty string otherwise.</returns>
        public string SelectNodeValue(string xPath, string namespacePrefix, string namespaceURI) {
            // An empty string is returned both when no node matches and when the matched node's
            // value is empty, so callers cannot tell the two apart.
            string value = "";
            if (xPath is null) {
                throw new ArgumentNullException(nameof(xPath));
            }
            mNavigatorState.ResetState(mRootNavigator);
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace(namespacePrefix, namespaceURI);
            XPathNavigator navigator = mRootNavigator.Clone();
            XPathNavigator foundNavigatorNode = mRootNavigator.SelectSingleNode(xPath, namespaceManager);
            if (foundNavigatorNode != null) {
                value = foundNavigatorNode.Value;
                mNavigatorState.ResetState(mRootNavigator);
            }
            return value;
        }
        #endregion

        public string SelectNodeValue(string xPath){
            string value = "";
            if (xPath is null){
                throw new ArgumentNullException(nameof(xPath));
            }
            mNavigatorState.ResetState(mRootNavigator);
            XPathNavigator navigator = mRootNavigator.Clone();
            XPathNavigator foundNavigatorNode = mRootNavigator.SelectSingleNode(xPath, navigator);
            if (foundNavigatorNode != null){
                value = foundNavigatorNode.Value;
                mNavigatorState.ResetState(mRootNavigator);
            }
            return value;
        }

        public bool NodeExists(string xPath){
            if (xPath is null){
                throw new ArgumentNullException(nameof(xPath));
            }
            bool exists = false;
            mNavigatorState.ResetState(mRootNavigator);
            // No resolver is passed here, so a query that uses a namespace prefix cannot be
            // resolved.
            XPathNavigator foundNavigatorNode = mRootNavigator.SelectSingleNode(xPath);
            if (foundNavigatorNode != null){
                exists = true;
            }
            return exists;
        }

        /// <summary>
        /// Determines if a node exists using the specified XPath and includes the namespace information.
        /// </summary>
        /// <exception cref="ArgumentNullException" />
        public bool NodeExists(string xPath, string namespacePrefix, string namespaceURI){
            // Unlike the overload without namespaces, an empty string is rejected here as well as
            // null.
            if (string.IsNullOrEmpty(xPath)) {
                throw new ArgumentNullException("xPath");
            }
            if (string.IsNullOrEmpty(namespacePrefix)) {
                throw new ArgumentNullException("namespacePrefix");
            }
            if (string.IsNullOrEmpty(namespaceURI)) {
                throw new ArgumentNullException("namespaceURI");
            }
            bool exists = false;
            mNavigatorState.ResetState(mRootNavigator);
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace(namespacePrefix, namespaceURI);
            XPathNavigator foundNavigatorNode = mRootNavigator.SelectSingleNode(xPath, namespaceManager);
            if (foundNavigatorNode != null) {
                exists = true;
            }
            return exists;
        }

        /// <summary>
        /// Gets a count of the child nodes using the specified XPath which is relative to the current <see cref="XPathNavigator"/>.
        /// </summary>
        public int NodeCount(string xPath){
            // A null xPath is not checked here, so it goes straight to Select.
            mNavigatorState.ResetState(mRootNavigator);
            XPathNavigator navigator = mRootNavigator.Clone();
            XPathNodeIterator iterator = mRootNavigator.Select(xPath, navigator);
            int count = iterator.Count;
            mNavigatorState.ResetState(mRootNavigator);
            return count;
        }

        #region Private Methods
        /// <summary>
        /// Gets the parent XidML node.
        /// </summary>
        /// <returns>True if a <see cref="IXidMLNode"/> was found or false otherwise.</returns>
        protected bool GetParentXidMLNode(out IXidMLNode parentNode) {
            bool returnValue = false;
            mNavigatorState.ResetState(mRootNavigator);
            XPathNavigator parentNavigatorNode = mRootNavigator.SelectSingleNode("..");
            if (parentNavigatorNode != null) {
                // The parent wrapper is built without a parent node or component of its own.
                parentNode = new XidMLNode(parentNavigatorNode);
                returnValue = true;
            } else {
                parentNode = null;
            }
            mNavigatorState.ResetState(mRootNavigator);
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Enumerates the set of nodes found by an XPath query.
        /// </summary>
        /// <param name="xpath">An XPath query to select the nodes to be enumerated.</param>
        /// <returns>An enumerator yielding the selected <see cref="IXidMLNode"/> objects</returns>
        public IEnumerable<IXidMLNode> Select(string xpath)
        {
            // The whole result set is collected before the first node is yielded; only the
            // yielding is deferred until enumeration starts.
            this.Select(xpath, out IXidMLNodeIterator iterator);
            foreach (IXidMLNode node in iterator)
            {
                yield return node;
            }
        }
    }
}
