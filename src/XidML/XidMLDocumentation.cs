/*
 * Maintains a Documentation XML element, reading and rewriting its SecurityLevel, CreatedBy,
 * CreatedDate, LastUpdated, ShortDescription, LongDescription and References children in this
 * object's own root node. Most setters edit that node and then call Update, which passes this
 * object to the documentation delegate when one is set and otherwise copies the node into the
 * parent component's Documentation element. The LastUpdated setter instead always copies into the
 * parent and raises a change event. References are read by building DocumentationReference objects
 * from the XML on every call, and written by appending Reference markup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security;
using System.Xml.XPath;
using IXVIVEL.Localization;
using IXVIVEL.XML;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML
{
    internal class XidMLDocumentation : XidMLObject, IDocumentation
    {
        #region Constructors

        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        [DebuggerStepThrough]
        public XidMLDocumentation(string xml)
        {
            InitialiseWithXML(xml);
        }
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        [DebuggerStepThrough]
        public XidMLDocumentation()
        {
            // Starts from an empty Documentation element, so each child element is created the
            // first time it is set.
            InitialiseWithXML("<Documentation/>");
        }

        [DebuggerStepThrough]
        public XidMLDocumentation(XPathNavigator navigator)
        {
            if(navigator == null)
                throw new ArgumentNullException("navigator");
         
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            // The navigator's position is restored after the name check and again after OuterXml
            // is read, leaving the caller's navigator where it was.
            navigatorHelper.SaveState(navigator);
            // Name is the qualified name, so a prefixed element such as 'x:Documentation' is
            // refused.
            if (navigator.Name != "Documentation")
                throw new XidMLProcessingException("Not a 'Documentation' element");
            navigatorHelper.ResetState(navigator);

            // Initialises from the element's outer markup string, not from the navigator itself.
            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }

        [DebuggerStepThrough]
        public XidMLDocumentation(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            // rootXidMLNode must be an XidMLNode; for any other implementation the cast yields a
            // null navigator, which is then used unchecked.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode)?.RootNavigator;

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);
            XPathNodeIterator iterator = navigator.Select(".");
            // A selection with no node, or a root not named Documentation, is rejected before
            // anything is read.
            if (iterator.Count == 0 || iterator.Current.Name != "Documentation")
                throw new XidMLProcessingException("Not a 'Documentation' element");
            navigatorHelper.ResetState(navigator);

            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }

        #endregion

        #region IDocumentation Implementation

        public string SecurityLevel
        {
            get
            {
                return GetSecurityLevel();
            }

            set
            {
                SetSecurityLevel(value);
            }
        }

        public string CreatedBy
        {
            [DebuggerStepThrough]
            get
            {
                return GetCreatedBy();
            }
            [DebuggerStepThrough]
            set
            {
                SetCreatedBy(value);
            }
        }

        /// <summary>
        /// Write-only: the value goes into the CreatedBy element through SetUpdatedBy, and nothing
        /// named UpdatedBy is written.
        /// </summary>
        public string UpdatedBy
        {
            [DebuggerStepThrough]
            set
            {
                SetUpdatedBy(value);
            }
        }

        public string CreatedDateAsString
        {
            [DebuggerStepThrough]
            get
            {
                return GetCreatedDateAsString();
            }
            [DebuggerStepThrough]
            set
            {
                SetCreatedDateAsString(value);
            }
        }

        /// <summary>
        /// Reads convert the stored text from invariant to local time; assigning null stores a
        /// freshly generated timestamp.
        /// </summary>
        public string LastUpdatedAsString
        {
            [DebuggerStepThrough]
            get
            {
                return GetLastUpdatedAsString();
            }
            [DebuggerStepThrough]
            set
            {
                SetLastUpdatedAsString(value);
            }
        }

        public string ShortDescription
        {
            [DebuggerStepThrough]
            get
            {
                return GetShortDescription();
            }
            [DebuggerStepThrough]
            set
            {
                SetShortDescription(value);
            }
        }

        public string LongDescription
        {
            [DebuggerStepThrough]
            get
            {
                return GetLongDescription();
            }
            [DebuggerStepThrough]
            set
            {
                SetLongDescription(value);
            }
        }

        /// <summary>
        /// Rebuilt from the XML on each access and returned read-only; change it through
        /// StoreReference and RemoveReference.
        /// </summary>
        public IList<IDocumentationReference> References
        {
            [DebuggerStepThrough]
            get
            {
                return GetReferences();
            }
        }

        /// <summary>
        /// Appends docRef's root node under References, creating References at the end of the root
        /// first if it is missing; only a DocumentationReference is then linked back to this
        /// documentation.
        /// </summary>
        public void StoreReference(IDocumentationReference docRef)
        {
            if (docRef == null)
                throw new ArgumentNullException("docRef");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode references = root.SelectSingleNode("./References");

            if (references != null)
            {
                references.AppendChild(docRef.GetRootXidMLNode());
            }
            else
            {
                // A null result from creating References is treated as failure and throws before
                // anything is appended.
                references = root.AppendChild("References");

                if (references != null)
                {
                    IXidMLNode referenceNode = docRef.GetRootXidMLNode();
                    references.AppendChild(referenceNode);
                }
                else
                {
                    throw new XidMLProcessingException("No 'References' element");
                }
            }

            (docRef as DocumentationReference)?.StoreParentDocumentation(this);

            // Propagated only after the node is appended and linked, so the receiver sees the
            // finished reference.
            Update();


        }

        /// <summary>
        /// Builds a query with one equality predicate per non-null field, so omitted fields match
        /// anything; for Alias 'x', no Location and Description 'd' it becomes
        /// ./References/Reference[Alias[.='x']][Description[.='d']]. The first matching Reference
        /// is taken.
        /// </summary>
        public void RemoveReference(IDocumentationReference docRef)
        {
            if (docRef == null)
                throw new ArgumentNullException("docRef");

            IXidMLNode root = GetRootXidMLNode();
            string xpath = "./References/Reference";

            if(docRef.Alias != null)
            {
                // The values are placed inside XPath literals that are quoted to suit their
                // content.
                xpath += "[Alias[.=" + ToXPathLiteral(docRef.Alias) + "]]";
            }
            if (docRef.Location != null)
            {
                // Location is compared by its OriginalString text, so it matches only the exact
                // stored spelling.
                xpath += "[Location[.=" + ToXPathLiteral(docRef.Location.OriginalString) + "]]";
            }
            if (docRef.Description != null)
            {
                xpath += "[Description[.=" + ToXPathLiteral(docRef.Description) + "]]";
            }

            IXidMLNode refNode = root.SelectSingleNode(xpath);
            if (refNode != null)
            {
                refNode.RemoveChild(refNode);
            }
            else
            {
                // With no match nothing is changed, Update is skipped, and the exception names all
                // three values.
                throw new NonDocumentReferenceException(string.Format(CultureInfo.InvariantCulture, "Alias '{0}', Location '{1}', Description '{2}'", docRef.Alias, docRef.Location, docRef.Description));
            }

            Update();
        }


        /// <summary>
        /// The alias, location and description are escaped before being joined into the
        /// fragment.
        /// </summary>
        public void StoreReference(Uri uri, string alias, string description)
        {
            if (uri == null)
                throw new ArgumentNullException("uri");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode references = root.SelectSingleNode("./References");

            if (references == null)
            {
                // When missing, References is appended at the end of the root; a null result stops
                // with an exception.
                references = root.AppendXMLTree("<References/>");

                if (references == null)
                {
                    throw new XidMLProcessingException("no 'References' element");
                }
            }

            // Alias and Description are written only when non-null, Location always; each value is
            // escaped, so 'a<b' is stored as 'a&lt;b'.
            string item = "<Reference>";
            if (alias != null)
            {
                item += "<Alias>" + SecurityElement.Escape(alias) + "</Alias>";
            }
            // OriginalString keeps relative URIs as given; the one-argument overload below writes
            // AbsoluteUri for absolute URIs and OriginalString otherwise.
            item += "<Location>" + SecurityElement.Escape(uri.OriginalString) + "</Location>";
            if (description != null)
            {
                item += "<Description>" + SecurityElement.Escape(description) + "</Description>";
            }
            item += "</Reference>";

            // The returned node is used only to check that the fragment was added.
            references = references.AppendXMLTree(item);

            if (references == null)
            {
                throw new XidMLProcessingException("Couldn't add XML fragment");
            }
            Update();
        }


        public void StoreReference(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException("uri");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode references = root.SelectSingleNode("./References");

            if (references == null)
            {
                references = root.AppendXMLTree("<References/>");

                if (references == null)
                {
                    throw new XidMLProcessingException("No 'References' element");
                }
            }

            string item = "<Reference>";
            item += "<Location>" + SecurityElement.Escape(uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString) + "</Location>";
            item += "</Reference>";

            // The fragment holds only a Location child; the three-argument overload is the one
            // that adds an alias or description.
            references = references.AppendXMLTree(item);

            if (references == null)
            {
                throw new XidMLProcessingException("Couldn't add XML fragment");
            }

            Update();
        }


        #endregion

        #region Protected Methods

        protected string GetShortDescription()
        {
            return GetRootXidMLNode().SelectNodeValue("./ShortDescription");
        }

        protected void SetShortDescription(string shortDescription)
        {
            if (shortDescription == null)
                throw new ArgumentNullException("shortDescription");

            IXidMLNode root = GetRootXidMLNode();

            // An existing element has its text replaced; a new one is placed first under the root,
            // so ShortDescription leads the children.
            IXidMLNode shortDescriptionNode = root.SelectSingleNode("./ShortDescription");

            if (shortDescriptionNode != null)
            {
                shortDescriptionNode.Value = shortDescription;
            }
            else // didn't exist
            {
                // Escaping is needed here because the text is spliced into markup, not assigned as
                // a node value.
                string xmlFragment = "<ShortDescription>" + SecurityElement.Escape(shortDescription) + "</ShortDescription>";

                root.PrependXMLTree(xmlFragment);
            }

            Update();
        }

        protected string GetLongDescription()
        {
            return GetRootXidMLNode().SelectNodeValue("./LongDescription");
        }

        protected void SetLongDescription(string longDescription)
        {
            if (longDescription == null)
                throw new ArgumentNullException("longDescription");

            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode longDescriptionNode = root.SelectSingleNode("./LongDescription");

            if (longDescriptionNode != null)
            {
                longDescriptionNode.Value = longDescription;
            }
            else
            {

                string xmlFragment = "<LongDescription>" + SecurityElement.Escape(longDescription) + "</LongDescription>";

                // A new LongDescription goes straight after ShortDescription when that exists,
                // otherwise first under the root; since SetShortDescription prepends, the order
                // Short then Long holds either way.
                IXidMLNode shortDescriptionNode = root.SelectSingleNode("./ShortDescription");

                if (shortDescriptionNode != null)
                {
                    shortDescriptionNode.InsertXMLTreeAfter(xmlFragment);
                }
                else // there was no shortDescription!
                {
                    root.PrependXMLTree(xmlFragment);
                }

            }

            Update();
        }

        /// <exception cref="XidMLProcessingException"/>
        protected IList<IDocumentationReference> GetReferences()
        {
            // The navigator's position is saved here and restored after the loop, so the object's
            // navigator is left where it was.
            XPathNavigator navigator = GetXPathNavigator();

            if (navigator == null)
                throw new XidMLProcessingException("No navigator object");

            IList<IDocumentationReference> references = new List<IDocumentationReference>();

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);
            XPathNodeIterator selectedReferenceNodes = navigator.Select("./References/Reference");

            // No Reference elements, or a null iterator, skip the loop and yield an empty list.
            if (selectedReferenceNodes?.Count > 0)
            {
                while (selectedReferenceNodes.MoveNext())
                {
                    XPathNavigator childNavigator = selectedReferenceNodes.Current;
                    // use its helper for multiple queries on expression object
                    XMLNavigatorHelper childNavigatorHelper = new XMLNavigatorHelper();
                    // Each lookup below is followed by a reset, so the next relative path is again
                    // resolved from the Reference element.
                    childNavigatorHelper.SaveState(childNavigator);

                    DocumentationReference docRef = new DocumentationReference(selectedReferenceNodes.Current, null);

                    // A missing Alias, Location or Description child leaves that field unset on
                    // the new reference.
                    XPathNavigator temp = childNavigator.SelectSingleNode("./Alias");
                    if (temp != null)
                    {
                        docRef.Alias = temp.Value;
                    }

                    childNavigatorHelper.ResetState(childNavigator);

                    temp = childNavigator.SelectSingleNode("./Location");
                    if (temp != null)
                    {
                        // RelativeOrAbsolute accepts both kinds; text that is not a valid URI
                        // throws UriFormatException and aborts the whole read.
                        docRef.Location = new Uri(temp.Value, UriKind.RelativeOrAbsolute);
                    }

                    childNavigatorHelper.ResetState(childNavigator);

                    temp = childNavigator.SelectSingleNode("./Description");
                    if (temp != null)
                    {
                        docRef.Description = temp.Value;
                    }

                    docRef.StoreParentDocumentation(this);
                    childNavigatorHelper.ResetState(childNavigator);

                    references.Add(docRef);

                }

            }

            navigatorHelper.ResetState(navigator);

            // The cast always succeeds because the list was created as a List, so callers get a
            // read-only wrapper.
            return (references as List<IDocumentationReference>)?.AsReadOnly();
        }


        /// <exception cref="ArgumentNullException"/>
        protected void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
                throw new ArgumentNullException("component");

            IXidMLNode myRootNode = GetRootXidMLNode();
            IXidMLNode parentRootNode = component.GetRootXidMLNode();

            // The parent's Documentation child is replaced by this root node, or this node is
            // inserted as the parent's first child when there is none.
            IXidMLNode docNode = parentRootNode.SelectSingleNode("./Documentation");

            if (docNode != null)
            {
                docNode.ReplaceSelf(myRootNode);
            }
            else
            {
                parentRootNode.PrependChild(myRootNode);
            }


            // An XidMLFile is notified through UpdateDocumentationDelegate; any other component
            // that is an FtiComponent refreshes itself through its own Update.
            if (component is XidMLFile)
            {
                (component as XidMLFile)?.UpdateDocumentationDelegate(this);
            }
            else
            {
                (component as FtiComponent)?.Update();
            }

        }

        protected string GetSecurityLevel()
        {
            return GetRootXidMLNode().SelectNodeValue("./SecurityLevel");
        }

        /// <exception cref="ArgumentNullException"/>
        protected void SetSecurityLevel(string securityLevel)
        {
            if (securityLevel == null)
                throw new ArgumentNullException("securityLevel");

            IXidMLNode root = GetRootXidMLNode();

            // SecurityLevel, CreatedBy and CreatedDate are appended at the end of the root when
            // absent, unlike the descriptions, which are placed first.
            IXidMLNode securityLevelNode = root.SelectSingleNode("./SecurityLevel");

            if (securityLevelNode != null)
            {
                securityLevelNode.Value = securityLevel;
            }
            else // SecurityLevel didn't exist...
            {
                string xmlFragment = "<SecurityLevel>" + SecurityElement.Escape(securityLevel) + "</SecurityLevel>";

                root.AppendXMLTree(xmlFragment);
            }

            Update();
        }

        protected string GetCreatedBy()
        {
            return GetRootXidMLNode().SelectNodeValue("./CreatedBy");
        }

        /// <exception cref="ArgumentNullException"/>
        protected void SetCreatedBy(string createdBy)
        {
            if (createdBy == null || createdBy == null)
                throw new ArgumentNullException("createdBy");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode createdByNode = root.SelectSingleNode("./CreatedBy");

            if (createdByNode != null)
            {
                createdByNode.Value = createdBy;
            }
            else
            {
                // there is no CreatedBy element yet
                string xmlFragment = "<CreatedBy>" + SecurityElement.Escape(createdBy) + "</CreatedBy>";
                root.AppendXMLTree(xmlFragment);
            }

            Update();
        }

        /// <summary>
        /// Reports whether updatedBy differs from the last CreatedBy child: children 'A' then 'B'
        /// with updatedBy 'B' give false. With no CreatedBy child the index is -1 and
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        private bool UpdateCreatedBy(IXidMLNode rootNode, string updatedBy)
        {
            IList<IXidMLNode> descendants = rootNode.ChildElements;
            List<IXidMLNode> createdByLst = new List<IXidMLNode>(); 
            foreach(IXidMLNode descendant in descendants)
            {
                if (descendant.NodeName.Equals("CreatedBy"))
                {
                    createdByLst.Add(descendant);
                }
            }

            if (createdByLst[createdByLst.Count - 1].Value.Equals(updatedBy))
                return false;

            return true;
        }

        /// <exception cref="ArgumentNullException"/>
        protected void SetUpdatedBy(string updatedBy)
        {
            // skip setting updatedby is createdBy and updatedby are the same.
            // This was updatedby is last entry
            if (updatedBy == null)
                throw new ArgumentNullException("updatedBy");

            // On a differing name every CreatedBy child is removed and one holding the new name is
            // put first, so replacing 'A' with 'B' leaves a single leading CreatedBy 'B' before
            // Update runs.
            if (!GetCreatedBy().Equals(updatedBy))
            {
                // need to delete createdBy and Created by
                foreach (var descendant in GetRootXidMLNode().ChildElements)
                {
                    if (descendant.NodeName.Equals("CreatedBy"))
                    {
                        GetRootXidMLNode().RemoveChild(descendant);
                    }
                }
                GetRootXidMLNode().PrependXMLTree("<CreatedBy>" + SecurityElement.Escape(updatedBy) + "</CreatedBy>");
                Update();
            }
        }

        protected string GetCreatedDateAsString()
        {
            return GetRootXidMLNode().SelectNodeValue("./CreatedDate");
        }

        protected void SetCreatedDateAsString(string dateTime)
        {
            IXidMLNode root = GetRootXidMLNode();

            IXidMLNode createdDate = root.SelectSingleNode("./CreatedDate");

            if (createdDate != null)
            {
                createdDate.Value = dateTime;
            }
            else
            {
                // The text is stored as given, without date parsing or time conversion, unlike the
                // LastUpdated getter.
                string xmlFragment = "<CreatedDate>" + SecurityElement.Escape(dateTime) + "</CreatedDate>";

                root.AppendXMLTree(xmlFragment);
            }

            Update();
        }

        /// <summary>
        /// Get the last updated date as a string in the target XidML file's RootXidMLNode.
        /// </summary>
        /// <returns>DateTime as a string</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        protected string GetLastUpdatedAsString()
        {
            return DateTimeConverter.ConvertInvariantTimeToLocal(GetRootXidMLNode().SelectNodeValue("./LastUpdated"));
        }

        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        protected void SetLastUpdatedAsString(string lastUpdated = null)
        {
            // Some operations (moving parameters for example) need to insert a specific time
            string newDate = lastUpdated ?? LastUpdatedString.GetLastUpdatedString();

            IXidMLNode root = GetRootXidMLNode();
            // An existing LastUpdated has its text replaced; a missing one is appended at the end
            // of the root.
            IXidMLNode lastUpdatedNode = root.SelectSingleNode("./LastUpdated");

            if (lastUpdatedNode != null)
            {
                lastUpdatedNode.Value = newDate;
            }
            else // element didn't exist
            {
                string xmlFragment = "<LastUpdated>" + newDate + "</LastUpdated>";

                root.AppendXMLTree(xmlFragment);
            }

            // No Update call here: with a parent component this always copies the node into it
            // directly, without consulting UpdateDelegate, then raises a ComponentChangedInfo
            // naming the parent when an event manager is set; with no parent the change stays in
            // this object.
            if (GetParentComponent() != null)
            {
                UpdateComponentNavigator(GetParentComponent());

                if (EventManager != null)
                {
                    ComponentChangedInfo mci = new ComponentChangedInfo
                    {
                        ComponentName = GetParentComponent().Name,
                        ComponentType = XidMLComponentInfo.GetComponentTypeForComponent(GetParentComponent())
                    };
                    EventNotify(mci);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps a value as an XPath 1.0 literal, which has no escape character: single quotes
        /// unless the value holds one, then double quotes, and with both kinds the pieces are
        /// joined with concat, so a'b"c gives concat('a', "'", 'b"c'). A null value throws, so
        /// callers check first.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (!value.Contains("'"))
                return "'" + value + "'";
            if (!value.Contains("\""))
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// A set delegate takes priority; without one the node is copied into the parent component;
        /// with neither, edits remain only in this object's tree.
        /// </summary>
        internal void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
            else
            {
                if (GetParentComponent() != null)
                {
                    UpdateComponentNavigator(GetParentComponent());
                }
            }
        }
        #endregion

        internal XidMLFile.DocumentationUpdateDelegate mDocumentationUpdateDelegate;

        /// <summary>
        /// When set, Update passes this object to it instead of writing into the parent component.
        /// </summary>
        internal XidMLFile.DocumentationUpdateDelegate UpdateDelegate
        {
            get
            {
                return mDocumentationUpdateDelegate;
            }
            set
            {
                mDocumentationUpdateDelegate = value;
            }
        }
    }
}
