/*
 * Base class for objects backed by an XidML XML fragment. It holds the fragment's root XmlNode, an
 * XPathNavigator over it and a wrapping IXidMLNode, and offers derived classes XPath reads and
 * helpers that insert elements in a set order. A subclass first calls one of the Initialise
 * methods, which set RootNode, Navigator and mRootXidMLNode together; the XPath helpers then work
 * through GetRootXidMLNode, which wraps the stored Navigator anew on each call. References to the
 * parent file, the parent component and the event manager are kept as plain fields, and change
 * events go to the event manager when one is set.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;

using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    internal abstract class XidMLObject : IXidMLObject
    {
        #region Class Members

        /// <summary>
        /// Created once, when the type is first used, and shared by every instance of every derived
        /// class.
        /// </summary>
        protected static IXidMLDescriptor mXidMLDescriptor = XidMLDescriptorFactory.Create();
        #endregion

        #region Attributes

        protected IXidMLFile            ParentXidMLFile;

        protected IFtiComponent         mParentComponent;
        protected XidMLEventManager     mEventManager;

        /// <summary>
        /// RootNode, Navigator and mRootXidMLNode are set together by InitialiseWithXmlNode and
        /// stay null until an Initialise method or StoreRootXidMLNode runs.
        /// </summary>
        protected XmlNode       RootNode        = null;
        protected XPathNavigator Navigator = null;
        protected IXidMLNode mRootXidMLNode;

        #endregion

        #region Constructor Members

        /// <summary>
        /// Parses the text into a new XmlDocument, so the object owns a detached copy; malformed
        /// XML makes LoadXml throw an XmlException before any field changes.
        /// </summary>
        protected void InitialiseWithXML(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            InitialiseWithXmlNode(document.DocumentElement);
        }

        /// <summary>
        /// Rejects null, then points all three root fields at this node without copying it, so
        /// later edits change the document that owns the node.
        /// </summary>
        protected void InitialiseWithXmlNode(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                throw new ArgumentNullException("xmlNode");
            }

            RootNode = xmlNode;
            XPathNavigator navigatorState = RootNode.CreateNavigator();

            //Currently XidMLNode keeps changing a navigator's location (expands element nodes into string in order to read attribute/text children values;, which causes us to loose the state here.
            //So save this state, perform a (new XidMLNode(navigatorState) operation then restore the state
            var xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(navigatorState);

            StoreXPathNavigator(navigatorState);
            // Navigator and the XidMLNode built next both refer to this one navigator object, so
            // moving it through one moves it for the other.
            xmlNavigatorHelper.ResetState(navigatorState);

            mRootXidMLNode          = new XidMLNode(navigatorState);
        }

        protected void InitialiseWithNavigator(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // The position is saved before OuterXml is read and restored afterwards, so the
            // caller's navigator ends where it started.
            var xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(navigator);
            // Only the outer XML text of the current node is taken, so this object works on a copy
            // and later changes do not reach the caller's document.
            InitialiseWithXML(navigator.OuterXml);
            xmlNavigatorHelper.ResetState(navigator);
        }

        protected void InitialiseWithNavigator(XPathNavigator navigator, string expectedRootNodeName)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            if (string.IsNullOrEmpty(expectedRootNodeName))
            {
                throw new ArgumentNullException("navigator");
            }

            // Uses ordinal, case-sensitive string equality on the qualified name; for example,
            // expecting "Parameter" while the navigator sits on an "Instrument" element throws
            // before any state is set.
            if (navigator.Name != expectedRootNodeName)
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Expecting a '{0}' element", expectedRootNodeName));
            }

            InitialiseWithNavigator(navigator);
        }

        #endregion

        #region Properties

        internal IXidMLDescriptor XidMLDescriptor { get { return mXidMLDescriptor; } }

        /// <summary>
        /// Property is not available externally, case potential problems with non-threadsafe duplicated node referencing.
        /// </summary>
        internal IXidMLNode RootXidMLNode
        {
            // Each read wraps the stored Navigator in a new XidMLNode and does not return
            // mRootXidMLNode.
            get { return GetRootXidMLNode(); }
            // The value is cast with as, so an IXidMLNode that is not an XidMLNode reaches
            // StoreRootXidMLNode as null and causes an ArgumentNullException.
            set { StoreRootXidMLNode(value as XidMLNode); }
        }

        internal virtual XidMLEventManager EventManager
        {
            get { return mEventManager; }
            set { mEventManager = value; }
        }

        #endregion

        #region Methods

        #region new XidMLObject Members

        public IXidMLFile GetParentXidMLFile()
        {
            return ParentXidMLFile;
        }

        public void StoreParentXidMLFile(IXidMLFile parentXidMLFile)
        {
            ParentXidMLFile = parentXidMLFile;
        }

        /// <summary>
        /// Extracts the url of the parent xidml file's location as a string
        /// If the object does not have a parent xidml file, an empty string
        /// will be returned.
        /// </summary>
        public string GetParentFileName()
        {
            string parentFileName = "";
            var parentXidMlFile = GetParentXidMLFile() as XidMLFile;
            if (parentXidMlFile == null || parentXidMlFile.DocumentObject == null || string.IsNullOrEmpty(parentXidMlFile.DocumentObject.BaseURI))
            {
                return parentFileName;
            }
            var parentDocument = parentXidMlFile.DocumentObject;
            Uri uri = new Uri(parentDocument.BaseURI);
            parentFileName = uri.LocalPath;
            return parentFileName;
        }

        #endregion

        #region Data Access

        public XPathNavigator GetXPathNavigator()
        {
            return Navigator;
        }

        public void StoreXPathNavigator(XPathNavigator xPathNavigator)
        {
            Navigator = xPathNavigator;
        }

        public virtual XmlNode GetRootNode()
        {
            return RootNode;
        }

        public virtual IXidMLNode GetRootXidMLNode()
        {
            // Builds a new wrapper around the current Navigator on every call; the XPath helpers
            // below all start from it, so their relative paths are evaluated from the root
            // element.
            var xidMLNode = new XidMLNode(Navigator);
            return xidMLNode;
        }

        /// <summary>
        /// Copies the node and all its children, creates a new XPathNavigator so independently managed.
        /// </summary>
        internal bool          StoreRootXidMLNode(XidMLNode rootXidMLNode)
        {
            // Serialises the given node with OuterXml and parses that text again through
            // InitialiseWithXML, so all three root fields are replaced by an independent copy; the
            // method returns true whenever it does not throw.
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // store must be new XidMLNode
            InitialiseWithXML(rootXidMLNode.RootNavigator.OuterXml);
            return true;
        }
        
        /// <summary>
        /// Doesnt copy nodes, so will keep reference to the existing XPathNavigator . No match available.
        /// </summary>
        [Obsolete("this will eventually be phased out")]
        public virtual void StoreRootNode(XmlNode rootNode)
        {
            // Adopts the given node itself through InitialiseWithXmlNode, so edits are written
            // into that node's own document; a null node throws ArgumentNullException.
            InitialiseWithXmlNode(rootNode);
        }

        #endregion

        public virtual IFtiComponent CloneXXX()
        {
            IFtiComponent componentClone = null;
            XPathNavigator xPathNavigator = GetXPathNavigator();
            if (xPathNavigator != null)
            {
                componentClone = new FtiComponent(SupportedXidMLVersions.V3_0_0);

                XmlNode xmlNode = GetRootNode();
                XmlNode clonedNode = xmlNode.Clone();
            }
            return componentClone;
        }

        internal virtual void StoreParentComponent(IFtiComponent component)
        {
            // A null component is rejected, so this method never sets mParentComponent to null.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            mParentComponent = component;
        }

        internal IFtiComponent GetParentComponent()
        {
            return mParentComponent;
        }

        internal virtual void EventNotify(ComponentChangedInfo info)
        {
            // info is checked for null even when no event manager is set; without a manager the
            // notification is dropped.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (mEventManager != null)
            {
                mEventManager.EventNotify(info);
            }
        }
        #endregion
        #region concrete coding
        public string GetValueAtXPath(string xPath)
        {
            if (xPath == null)
            {
                throw new ArgumentNullException("xPath");
            }

            // The path is evaluated from a fresh root wrapper; what comes back when nothing
            // matches is decided by SelectNodeValue.
            return GetRootXidMLNode().SelectNodeValue(xPath);
        }

        public virtual bool NodeExists(string xPath)
        {
            if (xPath == null)
            {
                throw new ArgumentNullException("xPath");
            }

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            return rootXidMLNode.NodeExists(xPath);
        }
        #endregion

        #region Protected Methods

        /// <returns>An empty string if node does not exist</returns>
        protected string GetNodeNameAtXPath(string xPath)
        {
            if (xPath == null)
            {
                throw new ArgumentNullException("xPath");
            }

            // Stays "" when the path matches nothing; otherwise it takes the name of the matched
            // node.
            string nodeName = "";

            IXidMLNode xidMLNode = GetRootXidMLNode();
            IXidMLNode childNode = xidMLNode.SelectSingleNode(xPath);
            if (childNode != null)
            {
                nodeName = childNode.NodeName;
            }
            return nodeName;
        }

        public IXidMLNode GetNodeAtXPath(string xPath)
        {
            if (xPath == null)
            {
                throw new ArgumentNullException("xPath");
            }

            // Returns whatever SelectSingleNode gives; the insert helpers below treat a null
            // result as absent and insert a new element.
            return(GetRootXidMLNode().SelectSingleNode(xPath));
        }

        protected IXidMLNode GetOrAppendNode(string nodeName)
        {
            IXidMLNode xidMLNode = GetRootXidMLNode();
            // Only direct children of the root are searched, since the path is built as ./name;
            // for nodeName "Description" it looks for ./Description and, if that is absent,
            // appends a new Description element as the last child.
            IXidMLNode foundNode = xidMLNode.SelectSingleNode(string.Format("./{0}", nodeName));
            if (foundNode == null)
            {
                foundNode = xidMLNode.AppendChild(nodeName);

                if (foundNode == null)
                {
                    // Thrown when AppendChild yields null, so this method never returns null.
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Error processing XidML", new object[0]));
                }
            }
            return foundNode;
        }

        /// <summary>
        /// Get an existing node in a component definition.  If the component node is not there, insert one that is the first
        /// child of the component root.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns>The requested node - never null.</returns>
        protected IXidMLNode GetOrPrependNode(string nodeName)
        {
            IXidMLNode xidMLNode = GetRootXidMLNode();
            // Same lookup as GetOrAppendNode, but a missing element is added as the first child of
            // the root, not the last.
            IXidMLNode foundNode = xidMLNode.SelectSingleNode(string.Format("./{0}", nodeName));
            if (foundNode == null)
            {
                foundNode = xidMLNode.PrependChild(nodeName);

                if (foundNode == null)
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Error processing XidML", new object[0]));
                }
            }
            return foundNode;
        }

        /// <summary>
        /// Each element has its own sequence, eg. character strings for a Name. each require different insert points.
        /// </summary>
        protected IXidMLNode InsertElementAfter(IXidMLNode parentNode, string[] elementSequence, string elementName, string elementValue)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("targetNode");
            }

            if (elementSequence == null)
            {
                throw new ArgumentNullException("elementSequence");
            }

            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }

            // Attempt to reuse the node
            IXidMLNode node = GetNodeAtXPath(string.Format("./{0}", elementName));
            // The check for an existing element runs under the object's root through
            // GetNodeAtXPath, while placement below uses parentNode; an existing element has its
            // text overwritten with elementValue, even when that is null or empty.
            if (node == null)
            {
                if (elementSequence.Length > 0)
                {
                    bool nodeHasBeenInserted = false;

                    // Walks the sequence from its end, so the new element lands after the
                    // latest-listed sibling that is present; with {Name, Description, Alias} and a
                    // parent holding Name and Description but no Alias, the element goes right
                    // after Description.
                    for (int index = elementSequence.Length - 1; index >= 0; index--)
                    {
                        IXidMLNode previousNode = parentNode.SelectSingleNode(string.Format("./{0}", elementSequence[index]));
                        if (previousNode != null)
                        {
                            // A null or empty value creates an empty element instead of one
                            // holding empty text.
                            if (!string.IsNullOrEmpty (elementValue))
                            {
                                previousNode.InsertAfter(elementName, elementValue);
                            }
                            else
                            {
                                previousNode.InsertAfter(elementName);
                            }

                            // node stays null on this path, because the result of InsertAfter is
                            // not assigned; only the prepend and reuse paths give the caller a
                            // node.
                            nodeHasBeenInserted = true;
                            break;
                        }
                    }

                    // When no listed sibling is present, and also for an empty sequence below, the
                    // element becomes the first child of parentNode.
                    if (!nodeHasBeenInserted)
                    {
                        if (!string.IsNullOrEmpty(elementValue))
                        {
                            node = parentNode.PrependChild(elementName, elementValue);
                        }
                        else
                        {
                            node = parentNode.PrependChild(elementName);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(elementValue))
                    {
                        node = parentNode.PrependChild(elementName, elementValue);
                    }
                    else
                    {
                        node = parentNode.PrependChild(elementName);
                    }
                }
            }
            else
            {
                node.Value = elementValue;
            }
            return node;
        }

        protected IXidMLNode InsertElementAfter(IXidMLNode parentNode, string[] elementSequence, IXidMLNode node)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("targetNode");
            }

            if (elementSequence == null)
            {
                throw new ArgumentNullException("elementSequence");
            }

            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            // Attempt to reuse the node
            IXidMLNode existingNode = GetNodeAtXPath(string.Format("./{0}", node.NodeName));
            // Matches on the given node's name; an existing element is replaced by the given node
            // through ReplaceSelf instead of having its text copied.
            if (existingNode == null)
            {
                if (elementSequence.Length > 0)
                {
                    bool nodeHasBeenInserted = false;

                    // Same reverse walk as the string overload: the node goes after the
                    // latest-listed sibling present, and is prepended when none is.
                    for (int index = elementSequence.Length-1; index >= 0; index--)
                    {
                        IXidMLNode previousNode = parentNode.SelectSingleNode(string.Format("./{0}", elementSequence[index]));
                        if (previousNode != null)
                        {
                            previousNode.InsertAfter(node);
                            nodeHasBeenInserted = true;
                            break;
                        }
                    }

                    if (!nodeHasBeenInserted)
                    {
                        parentNode.PrependChild(node);
                    }
                }
                else
                {
                    parentNode.PrependChild(node);
                }
            }
            else
            {
                existingNode.ReplaceSelf(node);
            }
            // Returns the element that was there before, or null when the node was newly inserted.
            return existingNode;
        }

        /// <summary>
        /// Used by all elements, except each has its own sequence, eg. character strings for a Name. each require different insert points.
        /// </summary>
        protected IXidMLNode InsertElementBefore(IXidMLNode parentNode, string[] elementSequence, string elementName, string elementValue)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("targetNode");
            }
            
            if (elementSequence == null)
            {
                throw new ArgumentNullException("elementSequence");
            }

            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }

            // If exists then take reference, so value updates will cascade/update the owning xml file
            IXidMLNode node = GetNodeAtXPath(string.Format("./{0}", elementName));
            if (node == null)
            {
                if (elementSequence.Length > 0)
                {
                    bool nodeHasBeenInserted = false;

                    // Walks the sequence from its start and inserts before the first listed
                    // sibling that is present; with {Name, Description, Alias} and only Alias
                    // present, the element goes right before Alias.
                    for (int index = 0; index < elementSequence.Length; index++)
                    {
                        IXidMLNode previousNode = parentNode.SelectSingleNode(string.Format("./{0}", elementSequence[index]));
                        if (previousNode != null)
                        {
                            if (!string.IsNullOrEmpty(elementValue))
                            {
                                previousNode.InsertBefore(elementName, elementValue);
                            }
                            else
                            {
                                previousNode.InsertBefore(elementName);
                            }

                            nodeHasBeenInserted = true;
                            break;
                        }
                    }

                    // When no listed sibling is present, and also for an empty sequence below, the
                    // element is appended as the last child of parentNode; only these append paths
                    // and the reuse path give the caller a node.
                    if (!nodeHasBeenInserted)
                    {
                        if (!string.IsNullOrEmpty(elementValue))
                        {
                            node = parentNode.AppendChild(elementName, elementValue);
                        }
                        else
                        {
                            node = parentNode.AppendChild(elementName);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(elementValue))
                    {
                        node = parentNode.AppendChild(elementName, elementValue);
                    }
                    else
                    {
                        node = parentNode.AppendChild(elementName);
                    }
                }
            }
            else
            {
                // An existing element keeps its position and only has its text replaced, so
                // references already held to it stay valid.
                node.Value = elementValue;
            }
            return node;
        }

        /// <summary>
        /// Stores a reference, so further update should cascade thru
        /// Use this signature to insert the default mode node (mode:0)
        /// </summary>
        protected IXidMLNode InsertElementBefore(IXidMLNode parentNode, string[] elementSequence, IXidMLNode node)
        {
            if (parentNode == null)
            {
                throw new ArgumentNullException("targetNode");
            }

            if (elementSequence == null)
            {
                throw new ArgumentNullException("elementSequence");
            }

            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            // If exists then take reference, so value updates will cascade/update the owning xml file
            IXidMLNode existingNode = GetNodeAtXPath(string.Format("./{0}", node.NodeName));
            if (existingNode == null)
            {
                if (elementSequence.Length > 0)
                {
                    bool nodeHasBeenInserted = false;

                    // Same forward walk as the string overload: the node goes before the first
                    // listed sibling present, and is appended when none is.
                    for (int index = 0; index < elementSequence.Length; index++)
                    {
                        IXidMLNode previousNode = parentNode.SelectSingleNode(string.Format("./{0}", elementSequence[index]));
                        if (previousNode != null)
                        {
                            previousNode.InsertBefore(node);
                            nodeHasBeenInserted = true;
                            break;
                        }
                    }

                    if (!nodeHasBeenInserted)
                    {
                        parentNode.AppendChild(node);
                    }
                }
                else
                {
                    parentNode.AppendChild(node);
                }
            }
            else
            {
                // Exists but should now update to the refereced value
                existingNode.Value = node.Value;
            }
            // An existing element takes the given node's Value and keeps its position; the result
            // is that existing element, or null when the node was newly inserted.
            return existingNode;
        }


        protected void AddComponentToGlobalComponentList(IFtiComponent component)
        {
            // Does nothing for objects that are not attached to a file; otherwise the component's
            // runtime type picks the set name passed to ProcessExistingComponent, and a type that
            // matches none of the checks is ignored.
            if (GetParentXidMLFile() == null)
            {
                return;
            }
           
            XidMLFile parentXidMLFile = GetParentXidMLFile() as XidMLFile;
            // The checks run in this order and stop at the first match, so a type that passes more
            // than one test goes to the set of the earlier check.
            if (component is Instrumentation.Instrument)
            {
                parentXidMLFile.ProcessExistingComponent("InstrumentSet", component, false);
            }
            else if (component is XidMLInstrumentGroup)
            {
                parentXidMLFile.ProcessExistingComponent("InstrumentGroupSet", component, false);
            }
            else if (component is Parameter)
            {
                parentXidMLFile.ProcessExistingComponent("ParameterSet", component, false);
            }
            else if (component is XidMLParameterGroup)
            {
                parentXidMLFile.ProcessExistingComponent("ParameterGroupSet", component, false);
            }
            else if (component is ParameterUnit)
            {
                parentXidMLFile.ProcessExistingComponent("ParameterUnitSet", component, false);
            }
            else if (component is Package)
            {
                parentXidMLFile.ProcessExistingComponent("PackageSet", component, false);
            }
            else if (component is XidMLPackageGroup)
            {
                parentXidMLFile.ProcessExistingComponent("PackageGroupSet", component, false);
            }
            else if (component is Link)
            {
                parentXidMLFile.ProcessExistingComponent("DataLinkSet", component, false);
            }
            else if (component is XidMLLinkGroup)
            {
                parentXidMLFile.ProcessExistingComponent("DataLinkGroupSet", component, false);
            }
            else if (component is Algorithm)
            {
                parentXidMLFile.ProcessExistingComponent("AlgorithmSet", component, false);
            }
            else if (component is XidMLAlgorithmGroup)
            {
                parentXidMLFile.ProcessExistingComponent("AlgorithmGroupSet", component, false);
            }        
        }
        #endregion
    }
}
