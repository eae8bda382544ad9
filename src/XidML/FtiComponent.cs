using IXVIVEL.XidML.Builder;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Base class for all Fti components, all Fti components inherit from this class
    /// </summary>
    internal class FtiComponent : XidMLObject, IFtiComponent
    {
        /// <summary>
        /// Every instance starts as v10 unless a constructor is given another version;
        /// SupportsModes and the documentation factory both read this value.
        /// </summary>
        protected SupportedXidMLVersions mXidMLVersion = SupportedXidMLVersions.V3_0_0;

        protected string mName = "";

        private XmlNamespaceManager NamespaceManager = new XmlNamespaceManager( new NameTable() );
        #region Constructors

        /// <summary>
        /// Builds a component with no XML attached; the root node and navigator must be stored
        /// before any name, enabled or documentation access is made.
        /// </summary>
        internal FtiComponent(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base()
        {
            mXidMLVersion = version;
        }


        /// <summary>
        /// The version is stored before InitialiseWithXML runs so that anything it builds sees the
        /// requested version.
        /// </summary>
        internal FtiComponent(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base()
        {
            mXidMLVersion = version;
            InitialiseWithXML( xml );
        }


        /// <summary>
        /// The new component lives in its own temporary XmlDocument, detached from any parent file,
        /// until it is added somewhere.
        /// </summary>
        internal FtiComponent(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base()
        {
            mXidMLVersion = version;
            if (rootElementName == null)
            {
                throw new ArgumentNullException( "rootElementName" );
            }

            if (componentName == null)
            {
                throw new ArgumentNullException( "componentName" );
            }

            // Create the DOM we require to temporarily store the fragment of XML individually
            XmlDocument tempDocument = new XmlDocument();
            // For example, rootElementName "Instrument" and componentName "IMU1" give the fragment
            // <Instrument Name="IMU1"/>.
            XmlElement rootElement = tempDocument.CreateElement( rootElementName );
            rootElement.SetAttribute( "Name", componentName );
            tempDocument.AppendChild( rootElement );

            //Next change the order of processing...
            XmlNode newRootNode = tempDocument.DocumentElement;
            // StoreRootNode also creates the navigator and reads the Name attribute back through
            // SetName, so it must run after the element and attribute exist.
            StoreRootNode( newRootNode );
            StoreXPathNavigator( this.Navigator );
        }


        internal FtiComponent(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base()
        {
            mXidMLVersion = version;
            if (rootNavigator == null)
            {
                throw new ArgumentNullException( "rootNavigator" );
            }

            this.InitialiseWithNavigator( rootNavigator );
        }

        /// <summary>
        /// Copy constructor for any 'IFtiComponent' object
        /// </summary>
        /// <param name="rootXidMLNode"></param>
        internal FtiComponent(IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base()
        {
            mXidMLVersion = version;
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException( "rootXidMLNode" );
            }
            // The cast means only XidMLNode implementations are accepted; any other IXidMLNode
            // gives a null here and fails on the next member access.
            XPathNavigator rootNavigator = (rootXidMLNode as XidMLNode).RootNavigator;
            this.StoreXPathNavigator( rootNavigator );

            //Create a new instance of the XmlNode helper class
            XMLNavigatorHelper xmlNodeHelper = new XMLNavigatorHelper();

            //Save the state of the 'Iterator' so any selection of nodes below doesn't mess up the navigator state...
            xmlNodeHelper.SaveState( rootNavigator );
            mRootXidMLNode = new XidMLNode( rootNavigator );
            // This cast only works for navigators created over an XmlNode, such as those from
            // XmlDocument.
            this.RootNode = ((IHasXmlNode)rootNavigator).GetNode();
            xmlNodeHelper.ResetState( rootNavigator );
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the instance xid ml version
        /// </summary>
        internal SupportedXidMLVersions XidMLVersion
        {
            get { return this.mXidMLVersion; }
        }

        /// <summary>
        /// Gets and sets the name of the component
        /// </summary>
        public string Name
        {
            get
            {
                return this.GetName();
            }
            set
            {
                this.SetName( value );
            }
        }


        /// <summary>
        /// Enables the the current Fti object
        /// </summary>
        public virtual bool Enabled
        {
            get { return GetEnabled(); }
            set { SetEnabled( value ); }
        }


        /// <summary>
        /// An IEnumerable contains a list of all <see cref="IXidMLExtension"/> objects in the XidML file
        /// </summary>
        public System.Collections.Generic.ICollection<IXidMLExtension> AddendumList
        {
            get
            {
                // This always throws, so callers must not rely on reading extensions through this
                // property.
                throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Gets all the Documentation in the XidML component
        /// </summary>
        public IDocumentation Documentation
        {
            get
            {
                return GetDocumentation();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates and adds a new Documentation element to the XidML component
        /// </summary>
        /// <returns></returns>
        public IDocumentation AddDocumentation()
        {
            // If documentation already exists it is returned unchanged, so repeated calls never
            // add a second Documentation element.
            IDocumentation documentation = this.GetDocumentation();
            if (documentation == null)
            {
                // The factory uses this component's version, so the new Documentation matches the
                // component it is added to.
                XidMLInterfaceManager interfaceManager = new XidMLInterfaceManager( mXidMLVersion );
                documentation = interfaceManager.ComponentBuilder.DocumentationFactory.Create();
                AddDocumentation( documentation );
            }
            return documentation;
        }


        /// <summary>
        /// Creates a new 'IFtiComponentAddendum' object ready for the user then needs to add it to this 'IFtiComponent'
        /// object
        /// </summary>
        public virtual IXidMLExtension CreateXidMLExtension()
        {
            return new XidMLAddendum();
        }


        /// <summary>
        /// Creates a new 'IFtiComponentAddendum' object ready for the user then needs to add it to this 'IFtiComponent'
        /// object
        /// </summary>
        /// <remarks>
        /// This is basically a convenience method, and allows the user to create and add an 'IFtiComponentAddendum' object
        /// in one step
        /// </remarks>
        public virtual IXidMLExtension CreateAndAddXidMLExtension()
        {
            IXidMLExtension addendum = this.CreateXidMLExtension();
            // The extension is created and appended in one step; AddExtension throws
            // DuplicateAddendumException if its namespace is already present.
            this.AddExtension( addendum );
            return addendum;
        }


        /// <summary>
        /// Creates a new 'IFtiComponentAddendum'
        /// </summary>
        /// <param name="namespaceIdentifier"></param>
        /// <param name="namespaceUri"></param>
        /// <param name="vendorName"></param>
        /// <returns></returns>
        public virtual IXidMLExtension CreateXidMLExtension(string namespaceIdentifier, string namespaceUri, string vendorName)
        {
            // An empty string is rejected the same way as null, and both raise
            // ArgumentNullException.
            if (string.IsNullOrEmpty( namespaceIdentifier ))
            {
                throw new ArgumentNullException( "namespaceIdentifier" );
            }

            if (string.IsNullOrEmpty( namespaceUri ))
            {
                throw new ArgumentNullException( "namespaceUri" );
            }

            if (string.IsNullOrEmpty( vendorName ))
            {
                throw new ArgumentNullException( "vendorName" );
            }
            return new XidMLAddendum( namespaceIdentifier, namespaceUri, vendorName );
        }


        /// <summary>
        /// Creates a new 'IFtiComponentAddendum'
        /// </summary>
        /// <param name="namespaceIdentifier"></param>
        /// <param name="namespaceUri"></param>
        /// <param name="vendorName"></param>
        /// <returns></returns>
        public virtual IXidMLExtension CreateAndAddXidMLExtension(string namespaceIdentifier, string namespaceUri,
            string vendorName)
        {
            IXidMLExtension addendum = this.CreateXidMLExtension( namespaceIdentifier, namespaceUri, vendorName );
            this.AddExtension( addendum );
            return addendum;
        }



        /// <summary>
        /// Adds a 'IFtiComponentAddendum' to the current 'IFtiComponent' object
        /// </summary>
        /// <param name="extension"></param>
        public virtual void AddExtension(IXidMLExtension extension)
        {
            if (extension == null)
            {
                throw new ArgumentNullException( "addendum" );
            }

            // Extensions are unique by the pair of namespace prefix and URI; the check must run
            // before the node is appended to the component.
            if (ExtensionExists( extension.NamespacePrefix, extension.NamespaceURI ))
            {
                throw new DuplicateAddendumException( string.Format( CultureInfo.InstalledUICulture,
                    "An Addendum with the namespace prefix '{0}' and namespace URI '{1}' laready exists",
                    extension.NamespacePrefix, extension.NamespaceURI ) );
            }
            IXidMLNode parentNode = this.GetRootXidMLNode();
            IXidMLNode childNode = ((XidMLObject)extension).GetRootXidMLNode();
            // The child is appended to this component's XML first, and only then is the parent
            // file refreshed.
            parentNode.AppendChild( childNode );

            // save away the parent component
            ((XidMLObject)extension).StoreParentComponent( this );
            // The file is located by the current Name, so a rename has to finish before this call
            // is made.
            this.UpdateFileNavigator( this, this.Name );
        }


        /// <summary>
        /// Checks to see if the 'IFtiComponentAddendum' already exists in the current 'IFtiComponent' object
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public bool ExtensionExists(IXidMLExtension extension)
        {
            if (extension == null)
            {
                throw new ArgumentNullException( "extension" );
            }
            return ExtensionExists( extension.NamespacePrefix, extension.NamespaceURI );
        }


        /// <summary>
        /// Checks to see if the 'IFtiComponentAddendum' already exists in the current 'IFtiComponent' object
        /// </summary>
        /// <param name="namespacePrefix"></param>
        /// <param name="namespaceURI"></param>
        /// <returns></returns>
        public virtual bool ExtensionExists( string namespacePrefix, string namespaceURI )
        {
            if( string.IsNullOrEmpty( namespacePrefix ) )
            {
                throw new System.ArgumentNullException( "namespacePrefix" );
            }

            if( string.IsNullOrEmpty( namespaceURI ) )
            {
                throw new System.ArgumentNullException( "namespaceURI" );
            }

            //Create the namespace manager to resolve the namespace URI, if this isn't possible then we won't be able to find the extension
            XmlNamespaceManager namespaceManager = CreateNamespaceManager( namespacePrefix, namespaceURI );

            // For example, prefix "abc" gives "./Addendum[@abc:* or abc:*]", which matches an
            // Addendum that has any attribute or any child element in that namespace.
            string namespaceFilter = string.Format( CultureInfo.InstalledUICulture, "./Addendum[@{0}:* or {0}:*]", namespacePrefix );
            // The prefix and URI are passed along so the query can resolve the prefix; the manager
            // built just above is not used by this call.
            return GetRootXidMLNode().NodeExists( namespaceFilter, namespacePrefix, namespaceURI );
        }


        /// <summary>
        /// A initial implementation function for acessing a Addendum extension, this may change in the future
        /// </summary>
        /// <returns></returns>
        public virtual IXidMLExtension GetIXVIVELXidMLExtension()
        {
            XmlNamespaceManager namespaceManager = CreateNamespaceManager( "ixvivel", Common.XidMLConstants.AddendumNameSpaceUri );
            // This uses the same Addendum filter as ExtensionExists, but with a fixed prefix and
            // namespace.
            string xpathFilter = string.Format( "./Addendum[@{0}:* or {0}:*]", "ixvivel" );
            IXidMLAddendum xidMLExtension = null;
            IXidMLNode xidMLNode = GetRootXidMLNode().SelectSingleNode( xpathFilter, "ixvivel", Common.XidMLConstants.AddendumNameSpaceUri );
            // It returns null when no matching Addendum exists. A match is wrapped and linked back
            // to this component.
            if (xidMLNode != null)
            {
                xidMLExtension = new XidMLAddendum( xidMLNode );
                ((XidMLObject)xidMLExtension).StoreParentComponent(this);
            }
            return xidMLExtension;
        }
        #endregion

        /// <summary>
        /// A component holds at most one Documentation element. An existing one is replaced in
        /// place, and a new one goes in as the first child.
        /// </summary>
        protected void AddDocumentation(IDocumentation documentation)
        {
            if (documentation == null)
                throw new ArgumentNullException( "" );

            IXidMLNode parentNode = GetRootXidMLNode();
            IXidMLNode documentationFileNode = documentation.GetRootXidMLNode();
            // Only a direct child is looked at, so Documentation nested deeper in the tree is
            // ignored.
            IXidMLNode node = parentNode.SelectSingleNode( "./Documentation" );
            if ( node != null)
            {
                node.ReplaceSelf( documentationFileNode );
            }
            else
            {
                parentNode.PrependChild( documentationFileNode );
            }
            ((XidMLDocumentation)documentation).StoreParentComponent( this );
        }


        /// <summary>
        /// Creates a new 'XmlNamespaceManager' holding the specified namespace
        /// </summary>
        /// <param name="namespacePrefix"></param>
        /// <param name="namespaceURI"></param>
        /// <returns></returns>
        protected XmlNamespaceManager CreateNamespaceManager( string namespacePrefix, string namespaceURI )
        {
            if( string.IsNullOrEmpty( namespacePrefix ) )
            {
                throw new System.ArgumentNullException( "namespacePrefix" );
            }
            if( string.IsNullOrEmpty( namespaceURI ) )
            {
                throw new System.ArgumentNullException( "namespaceURI" );
            }

            // Each call returns a fresh manager that holds only this one prefix mapping.
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager( new NameTable() );
            namespaceManager.AddNamespace( namespacePrefix, namespaceURI );

            return namespaceManager;
        }

     
        /// <summary>
        /// Stores the namespace details in the internal 'NamespaceManager' unless they are already present
        /// </summary>
        /// <param name="namespacePrefix"></param>
        /// <param name="namespaceURI"></param>
        protected void StoreNamespaceDetails( string namespacePrefix, string namespaceURI )
        {
            if( string.IsNullOrEmpty( namespacePrefix ) )
            {
                throw new System.ArgumentNullException( "namespacePrefix" );
            }

            if( string.IsNullOrEmpty( namespaceURI ) )
            {
                throw new System.ArgumentNullException( "namespaceURI" );
            }

            if (NamespaceManager == null)
            {
                NamespaceManager = new XmlNamespaceManager( new NameTable() );
            }
            
            // The mapping is added again unless both lookups already agree. A prefix that is
            // rebound to a new URI replaces the old binding.
            string prefix = NamespaceManager.LookupPrefix( namespaceURI );
            string URI = NamespaceManager.LookupNamespace( namespacePrefix );
            if (prefix == namespacePrefix && URI == namespaceURI)
            {
                // Nothing to do here, the namespace is already stored
            }
            else
            {
                NamespaceManager.AddNamespace( namespacePrefix, namespaceURI );
            }
        }


        /// <summary>
        /// Updates *this*Xml component in the parent file
        /// </summary>
        internal virtual void Update()
        {
            //Now update the file navigator...
            UpdateFileNavigator( this );
        }


        /// <summary>
        /// Gets the name of the component
        /// </summary>
        /// <returns></returns>
        internal string GetName()
        {

            //Get the first 'Name' attribute regardless of what element supports it...
            IXidMLNode nameAttribute = GetRootXidMLNode().SelectSingleNode( "./@Name" );
            // If there is no Name attribute, the last cached name is returned; a new component
            // starts with an empty name.
            if (nameAttribute != null)
            {
                mName = nameAttribute.Value;
            }
            return mName;
        }


        /// <summary>
        ///  Sets the name of the component
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <exception cref="XidMLProcessingException">Thrown if there is no 'Name' attribute to update</exception>
        internal virtual bool SetName(string name)
        {
            // This never returns false. When the attribute is missing it throws instead.
            bool found = false;

            //Get the first 'Name' attribute regardless of what element supports it...
            IXidMLNode nameAttribute = GetRootXidMLNode().SelectSingleNode( "./@Name" );
            if (nameAttribute != null)
            {
                string oldName = nameAttribute.Value;
                // Renaming to the same name is skipped, so the file and the component list are not
                // touched.
                if (oldName != name)
                {
                    nameAttribute.Value = name;
                    // The parent's component dictionary is re-keyed before the file navigator is
                    // looked up by oldName, which is still the name stored in the file.
                    this.UpdateComponentNameInComponentList( oldName, name );
                    this.UpdateFileNavigator( this, oldName );
                }
                found = true;
            }
            else
            {
                throw new XidMLProcessingException( string.Format( CultureInfo.InstalledUICulture,
                    "No 'Name' attribute" ) );
            }
            return found;
        }





        /// <summary>
        /// Sets the 'Enabled' attribute setting the default value to true if not present
        /// </summary>
        /// <param name="enabled"></param>
        private void SetEnabled( bool enabled )
        {
            // Only the literals "true" and "false" are written; other spellings are accepted only
            // when reading.
            string enabledString = "true";
            if( enabled == false )
            {
                enabledString = "false";
            }

            IXidMLNode enabledAttribute = GetRootXidMLNode().SelectSingleNode( "./@Enabled" );
            if (enabledAttribute != null)
            {
                enabledAttribute.Value = enabledString;
            }
            else
            {
                GetRootXidMLNode().AddAttribute( "Enabled", enabledString );
            }
            // Pushes the changed XML into the parent file under the current name.
            Update();
        }


        /// <summary>
        /// Gets the 'Enabled' attribute setting the default value to true if not present
        /// </summary>
        /// <returns></returns>
        private bool GetEnabled()
        {
            // A missing attribute means the schema default applies.
            bool enabled = SchemaDefaults.ComponentDefaults.Enabled;

            IXidMLNode enabledAttribute = GetRootXidMLNode().SelectSingleNode( "./@Enabled" );
            if (enabledAttribute != null)
            {
                string enabledValue = enabledAttribute.Value;
                // "FALSE" in any case and "0" mean disabled. Any other value, including an unknown
                // word, counts as enabled.
                if (enabledValue.ToUpper() == "FALSE" || enabledValue == "0")
                {
                    enabled = false;
                }
            }
            return enabled;
        }

        /// <summary>
        /// Stores the root node of the component and creates the navigator for it
        /// </summary>
        /// <param name="rootNode"></param>
        [Obsolete("This method will eventually be phased out.  Please do not use")]
        public override void StoreRootNode( XmlNode rootNode )
        {
            // The navigator is created from the new root, and it replaces whatever navigator was
            // held before.
            this.RootNode = rootNode;
            this.StoreXPathNavigator( this.RootNode.CreateNavigator() );

            //Create a new instance of the XmlNode helper class
            XMLNavigatorHelper xmlNodeHelper = new XMLNavigatorHelper();

            //Save the state of the navigator so any selection of nodes below doesn't mess up the navigator state...
            xmlNodeHelper.SaveState( Navigator );
            mRootXidMLNode = new XidMLNode( Navigator );
            // This reads the Name through the navigator, so the cached mName is filled before any
            // other code asks for it.
            XPathNavigator attributeNavigator = Navigator.SelectSingleNode( "./@Name" );
            if( attributeNavigator != null )
            {
                // SetName with an unchanged value only confirms the attribute. It does not touch
                // the file or the component list.
                SetName( attributeNavigator.Value );
            }
            xmlNodeHelper.ResetState( Navigator );
        }


        /// <summary>
        /// Clone the current Fti component
        /// </summary>
        /// <returns></returns>
        public virtual IFtiComponent Clone()
        {
            IFtiComponent newComponent = null;

            //Use the base class 'XPathNavigator' to store away the current position in the document...
            XPathNavigator navigator = GetXPathNavigator();
            if (navigator != null)
            {
                //Create a new instance of the XmlNode helper class
                XMLNavigatorHelper xmlNodeHelper = new XMLNavigatorHelper();

                //Save the state of the 'Iterator' so any selection of nodes below doesn't mess up the navigator state...
                xmlNodeHelper.SaveState( navigator );
                newComponent = null;
                XmlNode rootNode = GetRootNode();
                // XmlNode.Clone is a deep copy, so the clone shares no nodes with the source tree.
                XmlNode clonedNode = rootNode.Clone();
                XPathNavigator newNavigator = clonedNode.CreateNavigator();
                var rootName = newNavigator.Name;
                // The factory uses this component's own version, as ShallowClone does.
                XidMLComponentFactory factory = new XidMLComponentFactory( this.XidMLVersion );
                factory.CreateComponent( rootName, this, clonedNode, this.GetName(), ref newComponent );
                newComponent.StoreXPathNavigator( newNavigator );
                // The clone is detached and starts with the source's name.
                newComponent.Name = this.GetName();
                xmlNodeHelper.ResetState( navigator );
            }
            return newComponent;
        }


        public virtual IFtiComponent ShallowClone()
        {
            IFtiComponent newComponent = null;

            //Use the base class 'XPathNavigator' to store away the current position in the document...
            XPathNavigator navigator = GetXPathNavigator();
            if (navigator != null)
            {
                //Create a new instance of the XmlNode helper class
                XMLNavigatorHelper xmlNodeHelper = new XMLNavigatorHelper();

                //Save the state of the 'Iterator' so any selection of nodes below doesn't mess up the navigator state...
                xmlNodeHelper.SaveState( navigator );
                newComponent = null;
                XmlNode rootNode = GetRootNode();
                XmlNode clonedNode = rootNode.Clone();
                XPathNavigator newNavigator = clonedNode.CreateNavigator();
                var rootName = newNavigator.Name;
                // As in Clone, this factory uses this component's own version.
                XidMLComponentFactory factory = new XidMLComponentFactory( this.XidMLVersion );
                factory.CreateComponent( rootName, this, clonedNode, this.GetName(), ref newComponent );
                newComponent.StoreXPathNavigator( newNavigator );
                newComponent.Name = this.GetName();
                xmlNodeHelper.ResetState( navigator );
            }
            return newComponent;
        }


        /// <summary>
        /// Gets the documentation element, or null if there is none
        /// </summary>
        /// <returns></returns>
        protected IDocumentation GetDocumentation()
        {
            IXidMLNode parentNode = GetRootXidMLNode();
            IXidMLNode documentationNode = parentNode.SelectSingleNode( "./Documentation" );
            if (documentationNode != null)
            {
                // A new wrapper is built on every call, so callers get distinct objects over the
                // same XML node.
                IDocumentation _documentation = new XidMLDocumentation( documentationNode );
                (_documentation as XidMLObject).StoreParentComponent( this );
                return _documentation;
            }
            else
            {
                return null;
            }
        }

        internal delegate void PackageReferenceUpdateDelegate( string name, IPackageReference packageReference );
        /// <summary>
        /// Gets the name of the root node
        /// </summary>
        internal string RootNodeName
        {
            get
            {
                // This assumes the root XidMLNode has been stored; a component without XML gives a
                // null reference here.
                return mRootXidMLNode.NodeName;
            }
        }



        #region Utility Methods


        #region General XidML Object Event Support
        /// <summary>
        /// Gets/sets the event manager for this object.  The act of setting the event manager will create 
        /// event handlers for mandatory events and create user event signals for external user events
        /// </summary>
        internal override XidMLEventManager EventManager
        {
            get { return base.mEventManager; }
            set { base.mEventManager = value; }
        }


        /// <summary>
        /// Should be called by child objects when they want to signal an event to any listeners
        /// </summary>
        /// <param name="info"></param>
        internal override void EventNotify(ComponentChangedInfo info)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException( "info" );
            }
            // Without an event manager, notifications are silently dropped.
            if (base.mEventManager != null)
            {
                base.mEventManager.EventNotify( info );
            }
        }


        /// <summary>
        /// A standard event method that updates the name in the parent 'IFtiFile'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="changeInfo"></param>
        protected void OnInstrumentNameChangedEventHandler( IXidMLNode sender, XidMLChangedInfo changeInfo )
        {
            if (sender == null)
            {
                throw new System.ArgumentNullException( "sender" );
            }
            if (changeInfo == null)
            {
                throw new System.ArgumentNullException( "changeInfo" );
            }

            //Get the current node name, requery the component list and see if the name changed is updated...
            IXidMLNode rootNode = GetRootXidMLNode();
            // For example, a root named "Instrument" gives "Instrument/@Name", which the first
            // change location must end with.
            string rootNodeName = rootNode.QualifiedName;
            string xpath = rootNodeName + "/@Name";
            if (changeInfo.DataChangeType == XidMLDataChangeType.Update && changeInfo.SchemaXPathLocationList.Count > 0)
            {
                if (changeInfo.SchemaXPathLocationList[0].EndsWith( xpath ))
                {
                    IXidMLFile file = GetParentXidMLFile();
                    if( file != null )
                    {
                        // The list is re-keyed only when the old name is known to the file and the
                        // new name is not yet taken, so an existing entry is never overwritten.
                        if (file.ComponentExists( changeInfo.OldValue, this ))
                        {
                            if (!file.ComponentExists( changeInfo.NewValue, this ))
                            {
                                this.UpdateComponentNameInComponentList( changeInfo.OldValue, changeInfo.NewValue );
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Searches known fti component types in the XidML file and updates the key with the latest component name
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        protected void UpdateComponentNameInComponentList( string oldName, string newName )
        {
            if (oldName == null)
            {
                throw new ArgumentNullException( "oldName" );
            }
            if (newName == null)
            {
                throw new ArgumentNullException( "newName" );
            }

            // A component that is not in any file has no list to update, so the method quietly
            // does nothing.
            XidMLFile file = GetParentXidMLFile() as XidMLFile;
            if( file != null )
            {
                Dictionary<string, IFtiComponent> components;
                if (file.mComponentTypes.TryGetValue( XidMLComponentInfo.GetComponentTypeForComponent( this ), out components ))
                {
                    IFtiComponent component;
                    if (components.TryGetValue( oldName, out component ))
                    {
                        if (components.ContainsKey( oldName ))
                        {
                            components.Remove( oldName );
                        }
                        // If newName is already taken, the entry under oldName has already been
                        // removed and this component drops out of the dictionary.
                        if (!components.ContainsKey( newName ))
                        {
                            components.Add( newName, component );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the node name that's pointed to by the XPath parameter 
        /// </summary>
        /// <param name="componentName"></param>
        /// <param name="derivedComponent"></param>
        protected void UpdateFileNavigator( IFtiComponent derivedComponent, string componentName )
        {
            if (derivedComponent == null)
            {
                throw new System.ArgumentNullException( "derivedComponent" );
            }

            if (componentName == null)
            {
                throw new System.ArgumentNullException( "componentName" );
            }
            // Components that are detached from any file are not written back.
            IXidMLFile file = this.GetParentXidMLFile();
            if (file == null)
            {
                return;
            }

            XPathNavigator fileNavigator = null;
            (file as XidMLFile).GetXPathNavigator( ref fileNavigator );
            XPathNavigator navigator = derivedComponent.GetXPathNavigator();
            string[] xpathSelectorStrings;
            // The component can be found by more than one XPath. Only the first one that matches
            // is replaced.
            XidMLComponentInfo.GetXPathForComponent( componentName, derivedComponent, out xpathSelectorStrings );
            int count = xpathSelectorStrings.Length;
            for (int i = 0; i < count; i++)
            {
                XPathNavigator node = fileNavigator.SelectSingleNode( xpathSelectorStrings[i] );
                if (node != null)
                {
                    fileNavigator.MoveTo( node );
                    // The whole matching node in the file is replaced with this component's
                    // current XML.
                    node.ReplaceSelf( navigator );
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the node name that's pointed to by the XPath parameter 
        /// </summary>
        /// <param name="derivedComponent"></param>
        protected void UpdateFileNavigator( IFtiComponent derivedComponent )
        {
            if( derivedComponent == null )
            {
                throw new System.ArgumentNullException( "derivedComponent" );
            }
            UpdateFileNavigator( derivedComponent, derivedComponent.Name );
        }

        /// <summary>
        /// Replaces the root of the parent file with the specified navigator
        /// </summary>
        /// <param name="navigator"></param>
        internal void UpdateFileNavigator( XPathNavigator navigator )
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException( "navigator" );
            }

            IXidMLFile file = this.GetParentXidMLFile();
            if (file == null)
            {
                return;
            }
            XPathNavigator fileXPathNavigator = (file as XidMLFile).XPathNavigator;
            // "." selects the file navigator's current node, so the whole subtree at that position
            // is replaced.
            XPathNavigator mFtiFileNavigator = fileXPathNavigator.SelectSingleNode( "." );
            if( mFtiFileNavigator != null )
            {
                mFtiFileNavigator.ReplaceSelf( navigator );
            }
        }


        /// <summary>
        /// Gets whether the current object has support for modes
        /// </summary>
        public bool SupportsModes
        {
            get
            {
                // Modes need v20 or later; enum order is what gives the comparison its meaning.
                return (mXidMLVersion >= SupportedXidMLVersions.V3_1_0);
            }
        }
#endregion
    }
}
