using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;

using System.Xml;
using System.Xml.XPath;
using IXVIVEL.Base;
using IXVIVEL.Localization;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML
{
    internal partial class Package : FtiComponent, IPackage
    {
        /// <summary>
        /// Callback signatures handed to child objects (properties, source, destination,
        /// sequencing, mappings, locations, fill values). Each child calls one of these to push its
        /// edited XML back into this package's tree.
        /// </summary>
        internal delegate void DestinationUpdateDelegate(IPackageDestination destination);
        internal delegate void FillValueUpdateDelegate(IFillValue fillValue);
        internal delegate void PackageMappingUpdateDelegate(IPackageParameterMapping mappings);
        /// <summary>
        /// oldCoordinates holds the coordinate values the location had before the edit. They are
        /// needed because the location node in the tree still carries those old values and is found
        /// by them.
        /// </summary>
        internal delegate void ParameterLocationUpdateDelegate(IDictionary<string, IPackageCoordinate> oldCoordinates
                                                             , IParameterPackageContentLocation newLocation);
        internal delegate void PropertiesUpdateDelegate(IPackageProperties properties);
        internal delegate void SequencingUpdateDelegate(ISequencing sequencing);
        internal delegate void SourceUpdateDelegate(IPackageSource source);

        /// <summary>
        /// The Update...Delegate wrappers below are the methods assigned to a child's
        /// UpdateDelegate. They only forward to the protected virtual Update... methods, so
        /// subclasses can override the behaviour without changing the wiring.
        /// </summary>
        internal void UpdatePropertiesDelegate(IPackageProperties properties)
        {
            UpdateProperties(properties);
        }

        internal void UpdateSourceDelegate(IPackageSource source)
        {
            UpdateSource(source);
        }

        internal void UpdateDestinationDelegate(IPackageDestination source)
        {
            UpdateDestination(source);
        }

        internal void UpdateSequencingDelegate(ISequencing sequencing)
        {
            UpdateSequencing(sequencing);
        }

        internal void UpdatePackageParameterMappingDelegate(IPackageParameterMapping mapping)
        {
            UpdatePackageParameterMapping(mapping);
        }

        
        internal void UpdateParameterLocationDelegate(IDictionary<string, IPackageCoordinate> oldCoordinates
                                                     , IParameterPackageContentLocation newLocation)
        {
            UpdateParameterLocation(oldCoordinates, newLocation);
        }

        internal void UpdateFillValueDelegate(IFillValue fillValue)
        {
            UpdateFillValue(fillValue);
        }

        private readonly ConcurrentDictionary<string, string> mModes = new ConcurrentDictionary<string, string>();

        #region Public API

        /// <summary>
        /// This is an Ordered List
        /// </summary>
        public IEnumerable<string> Modes
        {
            get
            {
                return GetModes();
            }
        }

        /// <summary>
        /// Returns the Mode values in document order. The navigator position is saved and restored
        /// so that callers sharing the navigator are not moved.
        /// </summary>
        private IEnumerable<string> GetModes()
        {
            IList<string> modes = new List<string>();
            var xpathNavigator = this.GetXPathNavigator();
            var helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(xpathNavigator);
            var modeNodes = xpathNavigator.Select("./Modes/Mode");
            while (modeNodes != null && modeNodes.MoveNext())
                modes.Add(modeNodes.Current.Value);
            helper.ResetState(xpathNavigator);
            return modes;
        }

        /// <summary>
        /// Adds a Mode to the Modes element of the Package
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void AddMode(string mode)
        {
            SetMode(mode);
        }        

        /// <summary>
        /// Sets the Mode of the Modes element of the Package
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetMode(string mode)
        {
            // Adding a mode that already exists does nothing, so AddMode and SetMode never create
            // duplicate Mode elements.
            if (ModeExists(mode))
                return;

            var modesNode = GetOrCreateRootModeNode();
            // The check is repeated because GetOrCreateRootModeNode may have just inserted an
            // empty Modes element.
            if (modesNode != null && !ModeExists(mode))
            {
                modesNode.AppendChild("Mode", mode);
                this.Update();
            }
        }

        /// <summary>
        /// Returns the Modes element, creating it if it is absent. It throws only when the package
        /// has no root node to insert into.
        /// </summary>
        private IXidMLNode GetOrCreateRootModeNode()
        {
            var modeNode = GetRootModeNode();
            if (modeNode == null)
            {
                var rootXidMLNode = GetRootXidMLNode();
                if (rootXidMLNode != null)
                {
                    // These are the elements that may precede Modes. The new element is inserted
                    // after whichever of them is present, which keeps the element order the format
                    // expects.
                    string[] previousSibling = { "Documentation", "ReferencedToAbsoluteTime", "PackageRate", "PlaceParametersContiguously", "Sequencing" };
                    InsertElementAfter(rootXidMLNode, previousSibling, "Modes", "");
                    modeNode = GetRootModeNode();
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Can't create 'Mode' node for package '{0}'", this.Name));
                }
            }
            return modeNode;
        }

        /// <summary>
        /// Does the Mode exist?
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        public bool ModeExists(string mode)
        {
            return (GetModeNode(mode) != null);
        }

        private IXidMLNode GetModeNode(string mode)
        {
            // The mode text is placed inside a single-quoted XPath literal, so the match is on the
            // exact text of a Mode element.
            return GetRootXidMLNode().SelectSingleNode(string.Format("./Modes/Mode[.='{0}']", mode));
        }

        private IXidMLNode GetRootModeNode()
        {
            return GetRootXidMLNode().SelectSingleNode("./Modes");
        }

        /// <summary>
        /// Removes the package mode.
        /// </summary>
        /// <param name="mode">The package mode to remove.</param>
        public void RemoveMode(string mode)
        {
            // An empty name is rejected the same way as null.
            if (string.IsNullOrEmpty(mode))
                throw new ArgumentNullException("mode");
            var modeNode = GetModeNode(mode);
            if (modeNode == null)
                throw new NonExistentModeException(string.Format(CultureInfo.InvariantCulture, "Mode '{0}' does not exist!", mode));

            var modesNode = GetRootModeNode();
            // When the mode being removed is the last one, the whole Modes element is deleted
            // instead, so no empty Modes element is left in the package.
            if (modesNode.Select("./Mode").Count() > 1)
            {
                modeNode.DeleteSelf();
                Update();
            }
            else
            {
                modesNode.DeleteSelf();
                Update();
            }
        }

        /// <summary>
        /// Attempt to remove a Mode from Modes element of the package
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        public bool TryRemoveMode(string mode)
        {
            // Any failure inside RemoveMode, including a mode that does not exist, is reported as
            // false rather than thrown.
            if (string.IsNullOrEmpty(mode))
                return false;
            try
            {
                RemoveMode(mode);
                Update();
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Replaces a location node with the edited location's XML. The old node is found by its
        /// previous coordinate values, first directly under Content/Mapping, and then at any depth
        /// below this package.
        /// </summary>
        protected virtual void UpdateParameterLocation(IDictionary<string, IPackageCoordinate> oldCoordinates
                                           , IParameterPackageContentLocation newLocation)
        {
            if (oldCoordinates == null) throw new ArgumentNullException("oldCoordinateValue");
            if (newLocation == null) throw new ArgumentNullException("newLocation");
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            // The replacement node is the root node of the location object itself, so the location
            // must be an XidMLObject.
            IXidMLNode newRootXidMLNode = ((newLocation as XidMLObject).GetRootXidMLNode());

            string xpath = GetXPathOfParameterLocation(oldCoordinates, newLocation);
            IXidMLNode locationNode = rootXidMLNode.SelectSingleNode(xpath);
            if (locationNode != null)
            {
                locationNode.ReplaceSelf(newRootXidMLNode);
                this.Update();
            }
            else
            {
                xpath = GetXPathOfParameterReferenceLocation(oldCoordinates, newLocation);
                locationNode = rootXidMLNode.SelectSingleNode(xpath);
                if (locationNode != null)
                {
                    locationNode.ReplaceSelf(newRootXidMLNode);
                    this.Update();
                }
                else
                {
                    // If neither lookup finds the node, the exception message is the last XPath
                    // that was tried.
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
                }
            }

        }

        /// <summary>
        /// Updates a package-attribute (a child object of a Package) element with the given PackageProperties.
        /// </summary>
        /// <param name="properties">The PackageProperties element instance to associate with the package attribute.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="XidMLProcessingException"/>
        protected virtual void UpdateProperties(IPackageProperties properties)
        {
            // UpdateProperties, UpdateSource and UpdateDestination replace the first matching
            // element found at any depth below the package. UpdateSequencing only looks at direct
            // children. Each of them throws if there is no existing element to replace, so none of
            // them creates a new element.
            if (properties == null) throw new ArgumentNullException("source");

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode newRootXidMLNode = ((properties as XidMLObject).GetRootXidMLNode());

            string xpath = string.Format(".//Properties");
            IXidMLNode propertiesNode = rootXidMLNode.SelectSingleNode(xpath);
            if (propertiesNode != null)
            {
                propertiesNode.ReplaceSelf(newRootXidMLNode);
                this.Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
            }
        }        

        /// <summary>
        /// Updates a package-attribute (a child object of a Package) element's Source element with the given PackageProperties.
        /// </summary>
        /// <param name="source">The PackageSource element instance to associate with the package attribute's Source element.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="XidMLProcessingException"/>
        protected virtual void UpdateSource(IPackageSource source)
        {
            if (source == null) throw new ArgumentNullException("source");

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode newRootXidMLNode = ((source as XidMLObject).GetRootXidMLNode());

            string xpath = (string.Format(".//Source"));
            IXidMLNode sourceNode = rootXidMLNode.SelectSingleNode(xpath);            
            if (sourceNode != null)
            {
                sourceNode.ReplaceSelf(newRootXidMLNode);
                this.Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
            }
        }

        /// <summary>
        /// Updates a package-attribute (a child object of a Package) element's Destination element with the given PackageProperties.
        /// </summary>
        /// <param name="destination">The PackageDestination element instance to associate with the package attribute's Source element.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="XidMLProcessingException"/>
        protected virtual void UpdateDestination(IPackageDestination destination)
        {
            if (destination == null) throw new ArgumentNullException("destination");

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode newRootXidMLNode = ((destination as XidMLObject).GetRootXidMLNode());

            string xpath = (string.Format(".//Destination"));
            IXidMLNode sourceNode = rootXidMLNode.SelectSingleNode(xpath);
            if (sourceNode != null)
            {
                sourceNode.ReplaceSelf(newRootXidMLNode);
                this.Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
            }
        }

        /// <summary>
        /// Updates a package-attribute (a child object of a Package) element's Sequencing element with the given Sequencing element.
        /// </summary>
        /// <param name="sequencing">The Sequencing element instance to associate with the package attribute's Source element.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="XidMLProcessingException"/>
        protected virtual void UpdateSequencing(ISequencing sequencing)
        {
            if (sequencing == null) throw new ArgumentNullException("sequencing");

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode newRootXidMLNode = ((sequencing as XidMLObject).GetRootXidMLNode());

            string xpath = (string.Format("./Sequencing"));
            IXidMLNode sourceNode = rootXidMLNode.SelectSingleNode(xpath);
            if (sourceNode != null)
            {
                sourceNode.ReplaceSelf(newRootXidMLNode);
                this.Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
            }
        }

        /// <summary>
        /// A fill value edits its FillValue node inside this package's tree, so only the package
        /// needs writing back.
        /// </summary>
        /// <param name="fillValue">The edited fill value.</param>
        protected virtual void UpdateFillValue(IFillValue fillValue)
        {
            this.Update();
        }

        /// <summary>
        /// Updates a package mapping with the given package parameter mapping data.
        /// </summary>
        /// <param name="mapping">The PackageParameterMapping to update the package with.</param>
        protected virtual void UpdatePackageParameterMapping(IPackageParameterMapping mapping)
        {
            if (mapping == null) throw new ArgumentNullException("mapping");

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode newRootXidMLNode = ((mapping as XidMLObject).GetRootXidMLNode());

            string paramOrPackageName = mapping.Name;

            // A mapping is matched either by the text of its ParameterReference or by the Name
            // attribute of its Parameter. The mapping's Name therefore selects both reference and
            // instance mappings.
            string xpath = string.Format("./Content/Mapping[ParameterReference[.='{0}'] or Parameter[@Name='{0}']]"
                                       , paramOrPackageName);

            IXidMLNode mappingNode = rootXidMLNode.SelectSingleNode(xpath);

            if (mappingNode != null)
            {
                mappingNode.ReplaceSelf(newRootXidMLNode);
                this.Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
            }
        }

        /// <summary>
        /// A package needs to call the XidMLFile that has this package in its <see cref="XidMLFile.ComponentCollection"></see>
        /// to perform an Update.
        /// This property was introduced to cleanly break bi-directional cascading events.
        /// A Package (we know) only calls UpdateFileNavigator() directly once--to push a new, updated,
        /// xpath navigator to the XidMLFile during an update of a package.
        /// Yet it needs to be able to call the higher-level Update() that causes a file to save itself.
        /// (It interacts with the file differently in different circumstances.)
        /// This delegate gets invoked by the Package in its Update().
        /// </summary>
        internal XidMLFile.PackageUpdateDelegate UpdateDelegate
        {
            get { return mPackageUpdateDelegate; }
            set { mPackageUpdateDelegate = value; }
        }

        internal XidMLFile.PackageUpdateDelegate mPackageUpdateDelegate = null;
        
        /// <summary>
        /// Calls the <see cref="Package.UpdateFileNavigator">FtiComponent.Update()</see>
        /// which notifies the <see cref="XidMLFile"></see>of the change.
        /// See also: <see cref="FtiComponent.Update"></see>
        /// The XidMLFile is then responsible for calling <see cref="XidMLFile.Save"></see> for chained updates, subsequently handling any errors
        /// using XidMLFile.XidMLFileErrorEventHandler event.
        /// </summary>
        internal override void Update()
        {
            // Check the delegate first, else call base impl
            if (UpdateDelegate != null) UpdateDelegate(this);
            else UpdateFileNavigator(this);
        }

        #region Protected parts of the Package API

        protected XidMLInterfaceManager mInterfaceManager;

        /// <summary>
        /// Holds parameters by name for ParameterExists. Writes are guarded by locking on this
        /// collection.
        /// </summary>
        protected ParameterCollection mParameterCache = new ParameterCollection();

        #endregion

        #region 'Constructors'

        /// <summary>
        /// Every constructor builds an interface manager for the same schema version as the base
        /// object. The IXidMLNode constructor always uses the default version.
        /// </summary>
        internal Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
        {
            mInterfaceManager = new XidMLInterfaceManager(version);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        internal Package(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(xml, version)
        {
            mInterfaceManager = new XidMLInterfaceManager(version);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        /// <param name="rootElementName">Name of the root element.</param>
        /// <param name="componentName">Name of the component.</param>
        internal Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
            mInterfaceManager = new XidMLInterfaceManager(version);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        /// <param name="rootNavigator">The root navigator.</param>
        internal Package(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootNavigator, version)
        {
            mInterfaceManager = new XidMLInterfaceManager(version);
        }

        internal Package(IXidMLNode rootXidMLNode) : base(rootXidMLNode, SupportedXidMLVersions.V3_0_0)
        {
            mInterfaceManager = new XidMLInterfaceManager();
        }

        #endregion

        #region IPackage Members

        /// <summary>
        /// Gets the type of the package.
        /// </summary>
        /// <value>The type of the package.</value>
        public virtual string Type
        {
            get { return GetPackageType(); }
        }

        /// <summary>
        /// Gets the type of the package.
        /// </summary>
        /// <value>The type of the package.</value>
        public virtual string Subtype
        {
            get { return GetSubtype(); }
        }

        /// <summary>
        /// Gets the properties of this package.
        /// </summary>
        /// <value>The properties.</value>
        public virtual IPackageProperties Properties
        {
            get
            {
                return GetProperties();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this package has properties.
        /// </summary>
        /// <value><c>true</c> if it has properties; otherwise, <c>false</c>.</value>
        public bool HasProperties
        {
            get { return GetHasProperties(); }
        }

        /// <summary>
        /// Gets the source of the package.
        /// </summary>
        /// <value>The source of the package.</value>
        public virtual IPackageSource Source
        {
            get
            {
                return GetSource();
            }
        }

        /// <summary>
        /// Gets the destination of the package.
        /// </summary>
        /// <value>The destination of the package.</value>
        public IPackageDestination Destination
        {
            get { return GetDestination(); }
        }

        /// <summary>
        /// Gets the destination of the package.
        /// </summary>
        /// <value>The destination of the package.</value>
        protected virtual IPackageDestination GetDestination()
        {
            IPackageDestination result = null;
            IXidMLNode destinationNode = GetRootXidMLNode().SelectSingleNode(".//Destination");
            if (destinationNode != null)
            {
                result = PackagePartFactory.CreateDestination(this.RootNodeName, destinationNode);
            }
            return result;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the packages first parameter's data begins at the absolute time of the file.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [referenced to absolute time]; otherwise, <c>false</c>.
        /// </value>
        public bool ReferencedToAbsoluteTime
        {
            get
            {
                return GetReferencedToAbsoluteTime();
            }
            set
            {
                AddReferencedToAbsoluteTime(value);
            }
        }        

        /// <summary>
        /// Gets or sets the rate of the iteration of this package index.
        /// </summary>
        /// <value>The package rate.</value>
        public virtual double PackageRate
        {
            get
            {
                return GetPackageRate();
            }
            set
            {
                SetPackageRate(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [place parameters contiguously].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [place parameters contiguously]; otherwise, <c>false</c>.
        /// </value>
        public bool PlaceParametersContiguously
        {
            get
            {
                return GetPlaceParametersContiguously();
            }
            set
            {
                SetPlaceParametersContiguously(value ? "true" : "false");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has source.
        /// </summary>
        /// <value><c>true</c> if this instance has source; otherwise, <c>false</c>.</value>
        public virtual bool HasSource
        {
            get { return SourceExists(); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has destination.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has destination; otherwise, <c>false</c>.
        /// </value>
        public bool HasDestination
        {
            get { return GetHasDestination(); }
        }

        /// <summary>
        /// Gets the sequencing.
        /// </summary>
        /// <value>The sequencing.</value>
        public ISequencing Sequencing
        {
            get
            {
                return GetSequencing();
            }
            set { SetSequencing(value); }
        }

        /// <summary>
        /// Does this package have a Sequencing element
        /// </summary>
        /// <value><c>true</c> if [has sequencing]; otherwise, <c>false</c>.</value>
        public bool HasSequencing
        {
            get { return GetHasValueSequencing(); }
        }

        #region ISequencing Members
        /// <summary>
        /// Add sequencing details to Package
        /// </summary>
        public ISequencing AddSequencing()
        {
            ISequencing Result = null;
            if (!HasSequencing)
            {
                // A new Sequencing element starts with SequenceNumber 0.
                string xmlToAdd = "<Sequencing><SequenceNumber>0</SequenceNumber></Sequencing>";
                Result = new Sequencing(xmlToAdd);

                // Housekeeping wires the new Sequencing object back to this package, so later
                // edits to it are routed through UpdateSequencing.
                DoSequencingHouseKeeping(Result);

                IXidMLNode sequencingNode = ((Result as Sequencing).RootXidMLNode);
                // Sequencing is placed after whichever of these elements is present. Modes is
                // listed after Sequencing when it is created, which keeps that order.
                string[] previousSibling = { "Documentation", "ReferencedToAbsoluteTime", "PackageRate", "PlaceParametersContiguously" };
                InsertElementAfter(GetRootXidMLNode(), previousSibling, sequencingNode);
            }
            else
            {
                // At most one Sequencing element is allowed, so a second call throws instead of
                // returning the existing one.
                throw new SequencingElementAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Sequencing element already exists"));
            }

            return Result;
        }

        #endregion
        private ISequencing GetSequencing()
        {
            ISequencing result = null;
            IXidMLNode sequencingNode = GetSequencingNode();
            if (sequencingNode != null)
            {
                // A new wrapper is built on every read, and each one is wired to write back into
                // this package.
                result = new Sequencing(sequencingNode);
                DoSequencingHouseKeeping(result);
            }
            return result;
        }

        private bool GetHasValueSequencing()
        {
            return (GetSequencingNode() != null);
        }

        private IXidMLNode GetSequencingNode()
        {
            IXidMLNode sequencingNode = null;
            sequencingNode = GetNodeAtXPath("./Sequencing");
            return sequencingNode;
        }

        /// <summary>
        /// Puts the given Sequencing in place of this package's one, or where AddSequencing puts a
        /// new one when there is none.
        /// </summary>
        private void SetSequencing(ISequencing sequencing)
        {
            if (sequencing == null) throw new ArgumentNullException("sequencing");

            DoSequencingHouseKeeping(sequencing);
            IXidMLNode sequencingNode = ((sequencing as XidMLObject).GetRootXidMLNode());
            string[] previousSibling = { "Documentation", "ReferencedToAbsoluteTime", "PackageRate", "PlaceParametersContiguously" };
            InsertElementAfter(GetRootXidMLNode(), previousSibling, sequencingNode);
            this.Update();
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Get the Parameters
        /// </summary>
        public IParameterCollection Parameters
        {
            get
            {
                return GetAllParameters();
            }
        }

        #endregion

        #region IPackage Members


        /// <summary>
        /// Gets Parameter and ParameterReference Mappings
        /// </summary>
        public IMappingCollection Mappings
        {
            get
            {
                return GetMappings();
            }
        }

        /// <summary>
        /// Gets Parameter and ParameterReference Mappings
        /// </summary>
        public KeyedCollection<string, IPackageParameterMapping> ParameterMappings
        {
            get
            {
                return GetParameterMappings();
            }
        }

        /// <summary>
        /// Get the Packages 
        /// </summary>
        public IPackagesCollection Packages
        {
            get
            {
                return GetAllPackages();
            }
        }

        /// <summary>
        /// Gets Package and PackageReference Mappings
        /// </summary>
        public KeyedCollection<string, IEmbeddedPackageMapping> PackageMappings
        {
            get
            {
                return GetEmbeddedPackageMappings();
            }
        }

        /// <summary>
        /// Get the FillValues 
        /// </summary>
        public IFillValueCollection FillValues
        {
            get
            {
                return GetFillValues();
            }
        }

        /// <summary>
        /// Gets Filll Value Mappings
        /// </summary>
        public ICollection<IPackageFillValueMapping> FillValueMappings
        {
            get
            {
                return GetFillValueMappings();
            }
        }

        #endregion

        /// <summary>
        /// Shallow clone of the current Package, only with Name copied
        /// </summary>
        /// <returns></returns>
        public override IFtiComponent ShallowClone()
        {
            // Returns null when no navigator is available.
            IFtiComponent retVal = null;
            XPathNavigator navigator = this.GetXPathNavigator();
            if (navigator != null)
            {
                IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
                helper.SaveState(navigator);
                retVal = null;
                // The root node is cloned and the Content element is removed from the clone. The
                // copy therefore keeps the package's settings but has no mappings. This package's
                // own tree is not modified.
                XmlNode self = this.GetRootNode();
                XmlNode clone = self.Clone();
                XPathNavigator cloneNavigator = clone.CreateNavigator();


                XPathNavigator contentNavigator = cloneNavigator.SelectSingleNode(".//Content");
                if (contentNavigator != null)
                    contentNavigator.DeleteSelf();
                retVal = IXVIVEL.XidML.Builder.XidMLPackageFactory.CreatePackage(cloneNavigator);
                retVal.StoreXPathNavigator(cloneNavigator);
                retVal.Name = this.Name;
                helper.ResetState(navigator);
            }
            return retVal;
        }

        #region TO MOVE UP TO XidMLPackage

        #region Instance Parameter API

        /// <summary>
        /// Adds a new instance parameter to this package, using the given package content location.
        /// This method is used when adding a parameter/mapping, whose parameter's position information is
        /// not known in advance, e.g. a regular chunk parameter.  If the position of the parameter is known in advance (e.g. an image parameter),
        /// an alternative, more concise method, can be used (ie. AddParameter(IParameter, 
        ///                                                    double,
        ///                                                    int,
        ///                                                    IImageCoordinate,
        ///                                                    IImageCoordinate)
        /// </summary>
        /// <param name="parameter">The parameter to add to this package.</param>
        /// <param name="location">The location to map the parameter to.</param>
        public virtual void AddParameter(IParameter parameter, IPackageContentLocation location)
        {
            if (parameter == null) throw new ArgumentNullException("parameter");
            if (location == null) throw new ArgumentNullException("location");
            // A name is rejected if it exists as a Parameter instance or as a ParameterReference
            // anywhere in the package. Instances and references share one namespace.
            if (GetParameterNodeUsingName(parameter.Name) != null
             || GetParameterReferenceNodeUsingName(parameter.Name) != null)
            {
                throw new ParameterAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameter.Name));
            }

            // The mapping is first appended to Content containing only the parameter. It is then
            // found again by name so the location nodes can be attached to the node that is now in
            // the tree.
            string xidMLMappingXml = GetMappingXml();
            string xmlToAdd = ((parameter as XidMLObject).GetXPathNavigator()).OuterXml;
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            IXidMLNode mappingXidMLNode = GetMappingNode(parameter.Name);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add parameter '{0}' to package '{1}'", parameter.Name, this.Name));
            mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            // Update runs before the parameter is registered in the file's component list and in
            // the cache.
            this.Update();
            AddComponentToGlobalComponentList(parameter);
            CacheParameter(parameter);            
        }        

        /// <summary>
        /// Adds a new instance parameter to this package, using the given package content location.
        /// This method is used when adding a parameter/mapping, whose parameter's position information is known in advance.
        /// e.g. an image parameter, for which an alternative, less-verbose method, can be used (e.g. ImagePackage.AddParameter(IParameter, 
        ///                                                    double,
        ///                                                    int,
        ///                                                    IImageCoordinate,
        ///                                                    IImageCoordinate)
        /// </summary>
        /// <param name="parameter">The parameter to add to this package.</param>
        /// <param name="locations">The locations to map the parameter to.</param>
        public virtual void AddParameter(IParameter parameter, IList<IPackageContentLocation> locations)
        {
            if (parameter == null) throw new ArgumentNullException("parameter");
            if (locations == null) throw new ArgumentNullException("locations");
            if (GetParameterNodeUsingName(parameter.Name) != null
             || GetParameterReferenceNodeUsingName(parameter.Name) != null)
            {
                throw new ParameterAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameter.Name));
            }

            string xidMLMappingXml = GetMappingXml();
            string xmlToAdd = ((parameter as XidMLObject).GetXPathNavigator()).OuterXml;
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            IXidMLNode mappingXidMLNode = GetMappingNode(parameter.Name);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add parameter '{0}' to package '{1}'", parameter.Name, this.Name));
            // Locations are appended in list order. An empty list yields a mapping that has no
            // Location children.
            foreach (var location in locations)
            {
                mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            }
            this.Update();                                    
            AddComponentToGlobalComponentList(parameter);
            CacheParameter(parameter);
        }

        /// <summary>
        /// Adds a new reference to the parameter with the given name, using the given package content location.
        /// This method is used when adding a parameter/mapping, whose parameter's position information is
        /// not known in advance, e.g. a regular chunk parameter.  If the position of the parameter is known in advance (e.g. an image parameter),
        /// an alternative, more concise method, can be used (ie. AddParameter(IParameter, 
        ///                                                    double,
        ///                                                    int,
        ///                                                    IImageCoordinate,
        ///                                                    IImageCoordinate)
        /// </summary>
        /// <param name="parameterName">The name of the parameter to add to this package.</param>
        /// <param name="location">The location to map the parameter to.</param>
        public virtual void AddParameterReference(string parameterName, IPackageContentLocation location)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (location == null) throw new ArgumentNullException("location");
            if (GetParameterNodeUsingName(parameterName) != null
             || GetParameterReferenceNodeUsingName(parameterName) != null)
            {
                throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
            }

            string xidMLMappingXml = GetMappingXml();
            // The name is inserted into the XML as text, so the reference element's value is
            // exactly parameterName.
            string xmlToAdd = string.Format("<ParameterReference>{0}</ParameterReference>", parameterName);
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            IXidMLNode mappingXidMLNode = GetMappingNode(parameterName);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add parameter '{0}' to package '{1}'", parameterName, this.Name));
            mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            this.Update();            
            // The reference is cached only if the parent file defines a parameter of that name,
            // because CacheParameterReference checks this.
            CacheParameterReference(parameterName);
        }

        /// <summary>
        /// Adds a new reference to a paramter, using the given package content location.
        /// This method is used when adding a parameter/mapping, whose parameter's position information is known in advance.
        /// e.g. an image parameter, for which an alternative, less-verbose method, can be used (e.g. ImagePackage.AddParameter(IParameter, 
        ///                                                    double,
        ///                                                    int,
        ///                                                    IImageCoordinate,
        ///                                                    IImageCoordinate)
        /// </summary>
        /// <param name="parameterName">The parameter to add to this package.</param>
        /// <param name="locations">The locations to map the parameter to.</param>
        public virtual void AddParameterReference(string parameterName, IList<IPackageContentLocation> locations)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (locations == null) throw new ArgumentNullException("locations");
            if (GetParameterNodeUsingName(parameterName) != null
             || GetParameterReferenceNodeUsingName(parameterName) != null)
            {
                throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
            }

            string xidMLMappingXml = GetMappingXml();
            string xmlToAdd = string.Format("<ParameterReference>{0}</ParameterReference>", parameterName);
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            IXidMLNode mappingXidMLNode = GetMappingNode(parameterName);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add parameter '{0}' to package '{1}'", parameterName, this.Name));
            foreach (var location in locations)
            {
                mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            }
            this.Update();            
            CacheParameterReference(parameterName);            
        }

        /// <summary>
        /// Adds multiple parameter references (and their associated package content locations) to this package.
        /// </summary>
        /// <param name="parameterLocations">The parameter locations to add to the package.</param>
        public virtual void AddMultipleParameterReferences(IParameterLocationCollection parameterLocations)
        {
            if (parameterLocations == null) throw new ArgumentNullException("parameterLocations");

            // The initial capacity allows about 190 characters per mapping. For example, 100 names
            // reserve 19000 characters, which avoids repeated growth while the string is built.
            System.Text.StringBuilder xmlToAdd = new System.Text.StringBuilder("", (parameterLocations.ParameterNames.Count() * 190));
            foreach (string parameterName in parameterLocations.ParameterNames)
            {
                // All mappings are built as one XML string and inserted in a single tree operation
                // rather than one node at a time.
                System.Text.StringBuilder xmlMapping = new System.Text.StringBuilder("<Mapping><ParameterReference></ParameterReference>");
                // 29 is the length of "<Mapping><ParameterReference>" (9 + 20 characters), so the
                // name lands between the opening and closing ParameterReference tags.
                xmlMapping.Insert(29, parameterName);
                foreach (IPackageContentLocation location in parameterLocations.GetParameterLocations(parameterName))
                {
                    string locationOuterXml = ((location as XidMLObject).GetRootXidMLNode().OuterXml);
                    xmlMapping.Append(locationOuterXml);
                    // The cache is filled once per location, but repeated adds of the same name
                    // are left to ParameterCollection to handle.
                    CacheParameterReference(parameterName);
                }
                xmlMapping.Append("</Mapping>");
                xmlToAdd.Append(xmlMapping);
            }
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            // The new mappings are placed after the last existing child of Content, so existing
            // children keep their order. When Content is empty, the mappings become its children
            // directly.
            IXidMLNode lastMappingNode = contentXidMLNode.SelectSingleNode("./*[last()]");
            if (lastMappingNode != null)
                lastMappingNode.InsertXMLTreeAfter(xmlToAdd.ToString());
            else
                contentXidMLNode.AppendXMLTree(xmlToAdd.ToString());
            this.Update();
        }

        /// <summary>
        /// Adds multiple parameter references (and their associated package content locations) to this package.
        /// </summary>
        /// <remarks>
        /// Temporarily overcome the performance problems by using the appendXMLTreeAfter method
        /// before the validation was added but the SelectSingleNode(string.Format("./Mapping[ParameterReference[.='{0}']]", parameterName)
        /// and the Location insertion performance problems have to be solved soon.
        /// </remarks>
        [Obsolete]
        public virtual void AddMultipleParameterReferences_OLD(IParameterLocationCollection parameterLocations)
        {
            if (parameterLocations == null) throw new ArgumentNullException("parameterLocations");
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            string xidMLMappingXml = GetMappingXml();
            foreach (string parameterName in parameterLocations.ParameterNames)
            {
                string xmlToAdd = string.Format("<ParameterReference>{0}</ParameterReference>", parameterName);
                string mappingXml = string.Format(xidMLMappingXml, xmlToAdd);
                // Mappings that already exist are reused, so the locations of a name that is
                // already referenced are added to its existing mapping.
                IXidMLNode mappingXidMLNode = contentXidMLNode.SelectSingleNode(string.Format("./Mapping[ParameterReference[.='{0}']]", parameterName));
                if (mappingXidMLNode == null)
                    mappingXidMLNode = contentXidMLNode.AppendXMLTree(mappingXml);
                // Each later location is inserted after the current last child. Because the same
                // anchor node is kept, these later locations appear in reverse order directly
                // after it.
                var locationsNode = mappingXidMLNode.SelectSingleNode("./*[last()]");
                foreach (IPackageContentLocation location in parameterLocations.GetParameterLocations(parameterName))
                {
                    if (locationsNode == null)
                    {
                        if (mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode()))
                            locationsNode = mappingXidMLNode.SelectSingleNode("./*[last()]");
                        else
                            throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add a location node to package '{0}'", this.Name));
                    }
                    else
                    {
                        locationsNode.InsertAfter((location as XidMLObject).GetRootXidMLNode());
                    }
                }
            }
            this.Update();
        }

        /// <summary>
        /// Adds a new instance parameter with the given package content location.
        /// </summary>
        /// <remarks>This method is used when adding a parameter/mapping, whose parameter's position information is
        /// not known in advance, e.g. a regular chunk parameter.  If the position of the parameter is known in advance (e.g. an image parameter),
        /// an alternative, more concise method, can be used, e.g. ImagePackage.CreateAndAddParameter(IParameter, 
        ///                                                    double,
        ///                                                    int,
        ///                                                    IImageCoordinate,
        ///                                                    IImageCoordinate)
        /// </remarks>
        /// <param name="parameterName">The parameter name to add to this package.</param>
        /// <param name="location">The location to map the parameter to.</param>
        public virtual IParameter CreateAndAddParameter(string parameterName, IPackageContentLocation location)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (location == null) throw new ArgumentNullException("location");
            // Only Parameter instances are checked here. A ParameterReference with the same name
            // does not block creation.
            if (GetParameterNodeUsingName(parameterName) != null)
            {
                throw new ParameterAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
            }

            string xidMLMappingXml = GetMappingXml();
            // The descriptor's default parameter XML is a format string that takes the parameter
            // name as argument {0}.
            string xmlToAdd = string.Format(XidMLObject.mXidMLDescriptor.GetParameterDescriptor().GetDescriptor().GetDefaultXML(), parameterName);
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            IXidMLNode mappingXidMLNode = GetMappingNode(parameterName);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add parameter '{0}' to package '{1}'", parameterName, this.Name));
            mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            this.Update();
            // The returned parameter is read back from the tree after Update, so it reflects what
            // was actually stored.
            IParameter result = GetParameter(parameterName);
            CacheParameter(result);
            AddComponentToGlobalComponentList(result);
            return result;
        }

        /// <summary>
        /// Adds a new instance parameter with the given package content location.
        /// </summary>
        /// <remarks>
        /// This method is used when adding a parameter/mapping, whose parameter's position 
        /// information is known in advance. e.g. for an image parameter.
        /// </remarks>
        /// <param name="parameterName">The parameter to add to this package.</param>
        /// <param name="locations">The locations to map the parameter to.</param>
        public virtual IParameter CreateAndAddParameter(string parameterName, IList<IPackageContentLocation> locations)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (locations == null) throw new ArgumentNullException("locations");

            if (GetParameterNodeUsingName(parameterName) != null)
            {
                throw new ParameterAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
            }

            string xidMLMappingXml = GetMappingXml();
            string xmlToAdd = string.Format(XidMLObject.mXidMLDescriptor.GetParameterDescriptor().GetDescriptor().GetDefaultXML(), parameterName);
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            IXidMLNode mappingXidMLNode = GetMappingNode(parameterName);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add parameter '{0}' to package '{1}'", parameterName, this.Name));
            foreach (var location in locations)
            {
                mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            }
            this.Update();
            IParameter result = GetParameter(parameterName);
            CacheParameter(result);
            AddComponentToGlobalComponentList(result);            
            return result;
        }

        /// <summary>
        /// Adds multiple parameter references (and their associated package content locations) to this package.
        /// </summary>
        /// <param name="parameterLocations">The parameter locations to add to the package.</param>
        internal virtual void CreateAndAddMultipleParameters(IParameterLocationCollection parameterLocations)
        {
            if (parameterLocations == null) throw new ArgumentNullException("parameterLocations");
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            string xidMLMappingXml = GetMappingXml();
            foreach (string parameterName in parameterLocations.ParameterNames)
            {
                string xmlToAdd = string.Format(XidMLObject.mXidMLDescriptor.GetParameterDescriptor().GetDescriptor().GetDefaultXML(), parameterName);
                string mappingXml = string.Format(xidMLMappingXml, xmlToAdd);
                // Neither the names nor the locations are checked against existing content, and
                // nothing is cached or registered with the file.
                IXidMLNode mappingXidMLNode = contentXidMLNode.AppendXMLTree(mappingXml);
                foreach (IPackageContentLocation location in parameterLocations.GetParameterLocations(parameterName))
                {
                    mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
                }
            }
            this.Update();
        }

        /// <summary>
        /// Adds a new fill value to this package, with the given offset.
        /// </summary>
        /// <remarks>
        /// This method is used when adding a fill value, whose position information is
        /// not known in advance, e.g. a regular chunk package.  If the position of the package location is known in advance (e.g. an image package),
        /// an alternative, more concise method, can be used (e.g. <ImagePackage.AddFillValue(double, 
        ///                                                    string,
        ///                                                    int,
        ///                                                    IImageCoordinate,
        ///                                                    IImageCoordinate>)
        /// </remarks>
        /// <param name="value">The fill value.</param>
        /// <param name="location">The location to map the parameter to.</param>
        public virtual void AddFillValue(string value, IPackageContentLocation location)
        {
            if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
            if (location == null) throw new ArgumentNullException("location");
            // A location is occupied if any mapping already has a Location with the same
            // coordinate values.
            if (LocationExists(location))
            {
                throw new PackageLocationOccupiedException(string.Format(CultureInfo.InvariantCulture, "Package location '{0}' is already occupied", location.Offset.Value));
            }
            string xidMLMappingXml = GetMappingXml();
            string xmlToAdd = GetFillValueXml(value);
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            // A fill value mapping has no name, so the node returned by the append is used
            // directly instead of being looked up again.
            IXidMLNode mappingXidMLNode = contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            this.Update();
        }

        /// <summary>
        /// Adds a new fill value to this package, mapped to each of the given locations.
        /// </summary>
        /// <param name="value">The fill value.</param>
        /// <param name="locations">The locations to map the fill value to.</param>
        public virtual void AddFillValue(string value, IList<IPackageContentLocation> locations)
        {
            if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
            if (locations == null) throw new ArgumentNullException("locations");
            // An empty location list is rejected here, unlike AddParameter, which accepts an empty
            // list.
            if (locations.Count == 0) throw new NoLocationsToAddException(string.Format(CultureInfo.InvariantCulture, "No location to add!"));
            // All locations are checked before anything is written. An occupied location therefore
            // leaves the package unchanged.
            foreach (var item in locations)
            {
                if (LocationExists(item))
                {
                    throw new PackageLocationOccupiedException(string.Format(CultureInfo.InvariantCulture, "Package location '{0}' is already occupied", item.Offset.Value));
                }
            }
            string xidMLMappingXml = GetMappingXml();
            string xmlToAdd = GetFillValueXml(value);
            xidMLMappingXml = string.Format(xidMLMappingXml, xmlToAdd);
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            IXidMLNode mappingXidMLNode = contentXidMLNode.AppendXMLTree(xidMLMappingXml);
            if (mappingXidMLNode == null)
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add file value'"));
            foreach (var location in locations)
            {
                mappingXidMLNode.AppendChild((location as XidMLObject).GetRootXidMLNode());
            }
            this.Update();
        }

        /// <summary>
        /// Gets value of the field.
        /// </summary>
        /// <param name="location">The location to get the value from.</param>
        public virtual string GetFillValue(IPackageContentLocation location)
        {
            if (location == null) throw new ArgumentNullException("location");
            string xmlRetval = "";
            string locationSpecificXPath = GetCoordinateSpecificXPath(location);
            string xpath = ".//Content/Mapping/Location" + locationSpecificXPath;
            IXidMLNode fillValueNode = GetRootXidMLNode().SelectSingleNode(xpath);
            if (fillValueNode == null)
                throw new NonExistentPackageContentLocationException(string.Format(CultureInfo.InvariantCulture, "Package location '{0}' does not exist in package '{1}'", location.Offset.Value, this.Name));

            if (fillValueNode.ParentNode != null)
            {
                IXidMLNode valueNode = fillValueNode.ParentNode.SelectSingleNode("./FillValue");
                if (valueNode != null)
                    xmlRetval = valueNode.Value;
            }
            else
            {
                throw new XidMLProcessingException(string.Format("Can't find parent node for '{0}' in package '{1}'", fillValueNode.NodeName, this.Name)); 
            }
            return xmlRetval;
        }   

        /// <summary>
        /// Removes the mapping (paramter mapping or fill value mapping) in the package for the specified location.
        /// </summary>
        /// <param name="location">The location of the mapping to be removed.</param>
        public virtual void RemoveMapping(IPackageContentLocation location)
        {
            // The whole Mapping that owns the location is removed, together with all of its other
            // locations.
            if (location == null) throw new ArgumentNullException("location");
            string locationSpecificXPath = GetLocationSpecificXPath(location);
            IXidMLNode locationNode = GetRootXidMLNode().SelectSingleNode(locationSpecificXPath);
            if (locationNode == null)
                throw new NonExistentPackageContentLocationException(string.Format(CultureInfo.InvariantCulture, "Package location '{0}' does not exist in package '{1}'", location.Offset.Value, this.Name));
            if (locationNode.ParentNode != null)
            {
                locationNode.ParentNode.DeleteSelf();
            }
            else
            {
                throw new XidMLProcessingException(string.Format("Can't find parent node for '{0}' in package '{1}'", locationNode.NodeName, this.Name));
            }
            this.Update();
        }

        public virtual void RemoveFillValue(IPackageContentLocation location)
        {
            if (location == null) throw new ArgumentNullException("location");
            string locationSpecificXPath = GetLocationSpecificXPath(location);
            IXidMLNode locationNode = GetRootXidMLNode().SelectSingleNode(locationSpecificXPath);
            if (locationNode == null)
                throw new NonExistentPackageContentLocationException(string.Format(CultureInfo.InvariantCulture, "Package location '{0}' does not exist in package '{1}'", location.Offset.Value, this.Name));
            if (locationNode.ParentNode != null)
            {
                // The owning mapping is deleted only if it holds a FillValue. A location that
                // belongs to a parameter causes an exception and nothing is deleted.
                if (locationNode.ParentNode.SelectSingleNode("./FillValue") != null)
                {
                    locationNode.ParentNode.DeleteSelf();
                }
                else
                {
                    throw new NonExistentPackageContentLocationException(string.Format(CultureInfo.InvariantCulture, "No FillValue with location '{0}' does not exist in package '{1}'", location.Offset.Value, this.Name));
                }
            }
            else
            {
                throw new XidMLProcessingException(string.Format("Can't find parent node for '{0}' in package '{1}'", locationNode.NodeName, this.Name));
            }

            this.Update();
        }

        public void RemoveFillValueLocation(IPackageContentLocation location)
        {
            if (location == null) throw new ArgumentNullException("location");
            string locationSpecificXPath = GetLocationSpecificXPath(location);
            string xpath = string.Format("./Content/Mapping/*/Location{0}", locationSpecificXPath);
            IXidMLNode locationNode = GetRootXidMLNode().SelectSingleNode(locationSpecificXPath);
            if (locationNode == null)
                throw new NonExistentPackageContentLocationException(string.Format(CultureInfo.InvariantCulture, "Package location '{0}' does not exist in package '{1}'", location.Offset.Value, this.Name));

            // As with RemoveMapping, the whole owning Mapping is deleted.
            locationNode.ParentNode.DeleteSelf();
            this.Update();
        }

        // Get Fill Values
        private IFillValueCollection GetFillValues()
        {
            FillValueCollection retVal = new FillValueCollection();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            string xpath = ".//Content/Mapping/FillValue";
            XPathNodeIterator valuesNodes = navigator.Select(xpath);
            // Without a parent file the result is always empty.
            if (ParentXidMLFile != null)
            {

                while (valuesNodes.MoveNext())
                {
                    IFillValue param = new FillValue();                    
                    (param as FillValue).StoreXPathNavigator(valuesNodes.Current.Clone());
                    DoFillValueHousekeeping(param);
                    retVal.Add(param);
                }
            }
            helper.ResetState(navigator);
            return retVal;
        }

        // Get Fill Values
        private ICollection<IPackageFillValueMapping> GetFillValueMappings()
        {
            IList<IPackageFillValueMapping> retVal = new List<IPackageFillValueMapping>();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            // Only mappings that contain a FillValue child are selected. Each one is wrapped so
            // that edits are routed back through this package.
            XPathNodeIterator valuesNodes = navigator.Select(".//Content/Mapping[FillValue]");
            if (valuesNodes != null)
            {
                while (valuesNodes.MoveNext())
                {
                    retVal.Add(CreateFillValueMappingUsingMappingNode(new XidMLNode(valuesNodes.Current)));
                }
            }
            helper.ResetState(navigator);
            return retVal;
        }

        #endregion

        # region TECH DEBT: For Removal.
        [Obsolete]
        public virtual void RemoveParameterInstance(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            IXidMLNode mappingNode = GetParameterInstanceMappingNodeUsingName(parameterName);
            if (mappingNode == null)
                throw new NonExistentParameterException(string.Format(CultureInfo.InvariantCulture, "Could not find a parameter called '{0}'", parameterName));
            mappingNode.DeleteSelf();
            this.Update();
            // The name is also removed from the file's ParameterSet component list, so the file
            // stops listing the parameter.
            if (this.GetParentXidMLFile() != null)
            {
                (this.GetParentXidMLFile() as XidMLFile).GetComponentTypeList("ParameterSet").Remove(parameterName);
            }

            RemoveParameterFromCache(parameterName);
        }

        [Obsolete]
        public virtual bool TryRemoveParameterInstance(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) return false;
            IXidMLNode mappingNode = GetParameterInstanceMappingNodeUsingName(parameterName);
            if (mappingNode == null)
                return false;
            mappingNode.DeleteSelf();
            this.Update();
            if (this.GetParentXidMLFile() != null)
            {
                (this.GetParentXidMLFile() as XidMLFile).GetComponentTypeList("ParameterSet").Remove(parameterName);
            }

            RemoveParameterFromCache(parameterName);
            return true;
        }

        [Obsolete]
        public virtual bool TryRemoveMultipleParameterInstances(ICollection<string> parameterNames)
        {
            if (parameterNames == null) return false;

            // Processing stops and returns false at the first name without an instance mapping.
            // Names processed before it have already been removed from the tree, the file list and
            // the cache.
            foreach (var parameterName in parameterNames)
            {
                IXidMLNode mappingNode = GetParameterInstanceMappingNodeUsingName(parameterName);
                if (mappingNode == null)
                    return false;

                mappingNode.DeleteSelf();
                if (this.GetParentXidMLFile() != null)
                {
                    (this.GetParentXidMLFile() as XidMLFile).GetComponentTypeList("ParameterSet").Remove(parameterName);
                }

                RemoveParameterFromCache(parameterName);
            }
            // A single Update covers the whole batch.
            this.Update();
            return true;
        }

        [Obsolete]
        public virtual void RemoveParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            IXidMLNode mappingNode = GetParameterReferenceMappingNodeUsingName(parameterName);
            if (mappingNode == null)
                throw new NonExistentParameterReferenceException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", parameterName));
            mappingNode.DeleteSelf();
            this.Update();
            RemoveParameterFromCache(parameterName);
        }

        [Obsolete]
        public virtual bool TryRemoveParameterReference(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) return false;
            IXidMLNode mappingNode = GetParameterReferenceMappingNodeUsingName(parameterName);
            if (mappingNode == null)
                return false;
            mappingNode.DeleteSelf();
            this.Update();
            RemoveParameterFromCache(parameterName);
            return true;
        }

        [Obsolete]
        public virtual bool TryRemoveMultipleParameterReferences(ICollection<string> parameters)
        {
            if (parameters == null) return false;

            // A null, empty or unmapped name stops the loop and returns false. Earlier names in
            // the collection are already removed.
            foreach (var parameterName in parameters)
            {
                if (string.IsNullOrEmpty(parameterName)) return false;
                IXidMLNode mappingNode = GetParameterReferenceMappingNodeUsingName(parameterName);
                if (mappingNode == null)
                    return false;
                mappingNode.DeleteSelf();
                RemoveParameterFromCache(parameterName);
            }
            this.Update();
            return true;
        }

        [Obsolete]
        public virtual IParameter GetParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");

            // An instance held in the package takes precedence over a reference. A reference is
            // resolved through the parent file and needs that file to define the parameter.
            IParameter retVal = null;
            // first see if the package has a copy of the parameter.
            IXidMLNode parameterNode = GetParameterNodeUsingName(parameterName);
            if (parameterNode != null)
            {
                // The instance is built from a copy of the node's XML.
                retVal = new Parameter((parameterNode as XidMLNode).OuterXml);
                DoParameterHousekeeping(retVal);

            }
            else
            {
                // parameter is references, so look in parent xidml file for the parameter.
                IXidMLNode parameterReferenceNode = GetParameterReferenceNodeUsingName(parameterName);
                if (parameterReferenceNode != null
                    && ParentXidMLFile != null)
                {
                    if (ParentXidMLFile.ParameterExists(parameterName))
                    {
                        retVal = ParentXidMLFile.GetNamedParameter(parameterName);
                        DoParameterHousekeeping(retVal);
                    }
                    else
                    {
                        throw new NonExistentParameterException(string.Format(CultureInfo.InvariantCulture, "Paramater '{0}' does not exist", parameterName));
                    }
                }
                else
                {
                    throw new NonExistentParameterException(string.Format(CultureInfo.InvariantCulture, "Paramater '{0}' does not exist", parameterName));
                }
            }
            return retVal;
        }

        [Obsolete]
        public virtual IPackageParameterMapping GetParameterMapping(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            // first see if the package has a copy of the parameter.
            IXidMLNode mappingNode = GetParameterMappingNodeUsingName(parameterName);
            if (mappingNode == null)
                throw new NonExistentParameterException(string.Format(CultureInfo.InvariantCulture, "The Parameter or ParameterReference '{0}' does not exist", parameterName));
            return CreateParameterMappingUsingMappingNode(mappingNode);
        }

        [Obsolete]
        public virtual void RenameParameterReference(string oldName, string newName)
        {
            if (string.IsNullOrEmpty(oldName)) throw new ArgumentNullException("oldName");
            if (string.IsNullOrEmpty(newName)) throw new ArgumentNullException("newName");

            // The new name must not already be used by a reference or an instance in this package,
            // so the rename cannot create a duplicate.
            IXidMLNode parameterReferenceNode = GetParameterReferenceNodeUsingName(oldName);
            if (parameterReferenceNode == null)
            {
                throw new NonExistentParameterReferenceException(string.Format(CultureInfo.InvariantCulture, "Paramater reference'{0}' does not exist", oldName));
            }
            IXidMLNode newParameterReferenceNode = GetParameterReferenceNodeUsingName(newName);
            if (newParameterReferenceNode != null)
            {
                throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Paramater reference'{0}' already exists", newName));
            }
            IXidMLNode newParameterNode = GetParameterNodeUsingName(newName);
            if (newParameterNode != null)
            {
                throw new ParameterAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "Paramater reference'{0}' already exists", newName));
            }
            // Only the reference text changes. The locations stay attached to the same mapping.
            parameterReferenceNode.Value = newName;
            // The cache entry moves to the new name, but only if the parent file defines a
            // parameter under it.
            RemoveParameterFromCache(oldName);
            if (ParentXidMLFile != null
             && ParentXidMLFile.ParameterExists(newName))
            {
                CacheParameter(ParentXidMLFile.GetNamedParameter(newName));
            }
            this.Update();
        }

        [Obsolete]
        public virtual void AddMultipleLocationsToParameter(string parameterName
                            , IList<IPackageContentLocation> parameterLocations)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (parameterLocations == null) throw new ArgumentNullException("locations");

            IXidMLNode mappingNode = GetParameterMappingNodeUsingName(parameterName);
            if (mappingNode == null)
            {
                throw new NonExistentParameterReferenceException(string.Format(CultureInfo.InvariantCulture, "Parameter '{0}' does not exist or is not referenced", parameterName));
            }
            if (parameterLocations == null) throw new ArgumentNullException("parameterLocations");
            IXidMLNode contentXidMLNode = GetOrCreateContentElement();
            string xidMLMappingXml = GetMappingXml();
            // The anchor is the mapping's last child, which may be the Parameter or
            // ParameterReference element itself when no locations exist yet.
            var locationNode = mappingNode.SelectSingleNode("./*[last()]");
            foreach (IPackageContentLocation location in parameterLocations)
            {
                if (locationNode == null)
                {
                    if (mappingNode.AppendChild((location as XidMLObject).GetRootXidMLNode()))
                        locationNode = mappingNode.SelectSingleNode("./*[last()]");
                    else
                        throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Couldn't add a location node to package '{0}'", this.Name));
                }
                else
                {
                    locationNode.InsertAfter((location as XidMLObject).GetRootXidMLNode());
                }
            }
            this.Update();
        }

        [Obsolete]
        public virtual IPackageContentLocation AddLocationToParameter(string parameterName
                                    ,IPackageContentLocation location)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (location == null) throw new ArgumentNullException("location");
            // Delegates to the list overload with a single location and returns the same object
            // that was passed in.
            this.AddMultipleLocationsToParameter(parameterName, new List<IPackageContentLocation> { location });
            return location;
            
        }

        [Obsolete]
        public virtual IList<IPackageContentLocation> GetParameterLocations(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            if (GetParameterNodeUsingName(parameterName) == null
                && GetParameterReferenceNodeUsingName(parameterName) == null)
            {
                throw new NonExistentParameterException(string.Format(CultureInfo.InvariantCulture, "The parameter or parameter reference '{0}' does not exists", parameterName));
            }
            IList<IPackageContentLocation> retVal = new List<IPackageContentLocation>();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(((this.GetRootXidMLNode() as XidMLNode).RootNavigator));
            // Reference mappings are searched first. If none match, instance mappings are
            // searched. The name is placed inside a double-quoted XPath literal.
            string xpath = string.Format(@".//Content/Mapping[ParameterReference[.=""{0}""]]/Location", parameterName);
            XPathNodeIterator parameterLocationNodes = (this.GetRootXidMLNode() as XidMLNode).RootNavigator.Select(xpath);
            if (parameterLocationNodes != null && parameterLocationNodes.Count == 0)
            {
                xpath = string.Format(@".//Content/Mapping[Parameter[@Name=""{0}""]]/Location", parameterName);
                parameterLocationNodes = (this.GetRootXidMLNode() as XidMLNode).RootNavigator.Select(xpath);
            }
            if (parameterLocationNodes != null && parameterLocationNodes.Count > 0)
            {
                while (parameterLocationNodes.MoveNext())
                {
                    IPackageContentLocation location = CreatePackageLocation(new XidMLNode(parameterLocationNodes.Current));
                    // Each returned location knows its parameter name and writes edits back
                    // through UpdateParameterLocation.
                    DoPackageLocationHousekeeping(parameterName, location);

                    retVal.Add(location);
                }
            }
            helper.ResetState(((this.GetRootXidMLNode() as XidMLNode).RootNavigator));
            return retVal;
        }

        /// <summary>
        /// Does a location exist in this package?
        /// </summary>
        /// <param name="location">The location.</param>
        public virtual bool LocationExists(IPackageContentLocation location)
        {
            if (location == null) throw new ArgumentNullException("location");
            string locationSpecificXPath = GetCoordinateSpecificXPath(location);
            // Location elements are looked for directly below Mapping.
            string xpath = string.Format("./Content/Mapping/Location{0}", locationSpecificXPath);
            return GetRootXidMLNode().NodeExists(xpath);
        }

        /// <summary>
        /// Does the parameter exist in this package
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        public virtual bool ParameterExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            // The cache is checked first. If the name is not cached, the answer comes from the
            // parent file, so a parameter that exists in the file counts as existing even if this
            // package does not map it. Without a file and without a cache hit, the result is
            // false.
            if (mParameterCache.HasItem(parameterName)) return true;
            if (ParentXidMLFile != null)
                return ParentXidMLFile.ParameterExists(parameterName);
            else
                return false;
        }

        /// <summary>
        /// Does the Parameter Reference exist in this package
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        public virtual bool ParameterReferenceExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            return (GetParameterReferenceNodeUsingName(parameterName) != null);
        }

        /// <summary>
        /// Does the Parameter instance exist in this package
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        public virtual bool ParameterInstanceExists(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            return (GetParameterNodeUsingName(parameterName) != null);
        }

        /// <summary>
        /// Gets the properties node.
        /// </summary>
        /// <param name="propertiesNode">The properties node.</param>
        /// <returns></returns>
        public virtual bool GetPropertiesNode(out IXidMLNode propertiesNode)
        {
            bool result = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            propertiesNode = rootXidMLNode.SelectSingleNode(".//Properties");
            if (propertiesNode != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Gets the source node.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <returns></returns>
        internal bool GetSourceNode(out IXidMLNode sourceNode)
        {
            bool result = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            // The ".//" path searches below this package.
            sourceNode = rootXidMLNode.SelectSingleNode(".//Source");
            if (sourceNode != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Gets the destination node.
        /// </summary>
        /// <param name="destinationNode">The destination node.</param>
        internal bool GetDestinationNode(out IXidMLNode destinationNode)
        {
            bool result = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            destinationNode = rootXidMLNode.SelectSingleNode(".//Destination");
            if (destinationNode != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Gets the destination node.
        /// </summary>
        /// <param name="contentNode">The destination node.</param>
        internal bool GetContentNode(out IXidMLNode contentNode)
        {
            bool result = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            contentNode = rootXidMLNode.SelectSingleNode(".//Content");
            if (contentNode != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Creates a package location using the specified package location.
        /// </summary>
        /// <param name="packageLocation">The package location.</param>
        internal virtual IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null) throw new ArgumentNullException("packageLocation");
            // The location is rebuilt from a copy of the node's XML.
            IPackageContentLocation location = new ParameterPackageContentLocation(packageLocation.OuterXml);
            return location;
        }

        #endregion

        #endregion

        #region Protected API

        /// <summary>
        /// Gets the package type.
        /// </summary>
        /// <value>The type of the package.</value>
        protected virtual string GetPackageType()
        {
            // The package type is the name of the root element.
            return GetRootXidMLNode().NodeName;
        }

        /// <summary>
        /// Gets the package type.
        /// </summary>
        /// <value>The type of the package.</value>
        protected virtual string GetSubtype()
        {
            return "";
        }
        

        /// <summary>
        /// Gets the properties of this package.
        /// </summary>
        /// <value>The properties.</value>
        protected bool GetHasProperties()
        {
            return (GetRootXidMLNode().NodeExists(".//Properties"));
        }

        /// <summary>
        /// Gets the properties of this package.
        /// </summary>
        /// <value>The properties.</value>
        protected virtual IPackageProperties GetProperties()
        {
            IPackageProperties result = null;
            IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode(".//Properties");
            if (propertiesNode != null)
            {
                // The factory picks the concrete properties type from the root element name. The
                // result is parented to this package.
                result = PackagePartFactory.CreateProperties(this.RootNodeName, propertiesNode);
                (result as XidMLObject).StoreParentComponent(this);
            }
            return result;
        }
        
        /// <summary>
        /// Caches all instance parameters in this package.
        /// </summary>
        protected void CacheAllParameters()
        {
            // Instances are cached first, then references. The whole fill is done under a single
            // lock.
            lock (mParameterCache)
            {
                IParameterCollection ips = GetAllInstanceParameters();
                foreach (var param in ips)
                {
                    mParameterCache.Add(param.Name, param);
                }                
                IParameterCollection result = GetAllReferencedParameters();
                foreach (var param in result)
                {
                    mParameterCache.Add(param.Name, param);
                }
            }
        }

        /// <summary>
        /// Adds a parameter reference to the cache
        /// </summary>
        /// <param name="parameterReference"></param>
        protected void CacheParameterReference(string parameterReference)
        {
            if (string.IsNullOrEmpty(parameterReference)) throw new ArgumentNullException("parameterReference");
            if (ParentXidMLFile != null)
            {
                XPathNavigator navigator = GetXPathNavigator();
                IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
                helper.SaveState(navigator);
                string xpath = string.Format(@".//ParameterReference[.='{0}']", parameterReference);
                if (navigator.SelectSingleNode(xpath) != null)
                {
                    lock (mParameterCache)
                    {
                        // A reference is cached only if it appears in this package and the parent
                        // file defines the parameter. Without a parent file, nothing is cached.
                        if (!string.IsNullOrEmpty(parameterReference)
                            && ParentXidMLFile.ParameterExists(parameterReference))
                        {
                            mParameterCache.Add(parameterReference, ParentXidMLFile.GetNamedParameter(parameterReference));
                        }
                    }
                }
                helper.ResetState(navigator);
            }
        }

        /// <summary>
        /// Caches the parameter with the given name in this package.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected void CacheParameter(IParameter parameter)
        {
            if (parameter == null) throw new ArgumentNullException("parameter");
            lock (mParameterCache)
            {
                // An existing entry is kept. Caching the same name again does not replace it.
                if (!mParameterCache.HasItem(parameter.Name))
                {
                    mParameterCache.Add(parameter.Name, parameter);
                }
            }
        }

        /// <summary>
        /// Removes a parameter from the cache
        /// </summary>
        /// <param name="parameter">The parameter to remove</param>
        protected void RemoveParameterFromCache(IParameter parameter)
        {
            if (parameter == null) throw new ArgumentNullException("parameter");
            lock (mParameterCache)
            {
                if (mParameterCache.HasItem(parameter.Name))
                {
                    mParameterCache.Remove(parameter.Name);
                }
            }
        }

        /// <summary>
        /// Removes a parameter/parameter-reference reference from the cache
        /// </summary>
        /// <param name="parameterName">The parameter reference or parameter name to remove.</param>
        protected void RemoveParameterFromCache(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameter");
            lock (mParameterCache)
            {
                if (mParameterCache.HasItem(parameterName))
                {
                    mParameterCache.Remove(parameterName);
                }
            }
        }

        /// <summary>
        /// Adds an node, with the given value, to the package element, to say whether the packages first parameter's data begins at the absolute time of the file.
        /// </summary>
        /// <param name="value">Indicates whether to reference the packages first parameter's data to the absolute time of the file.</param>
        protected void AddReferencedToAbsoluteTime(bool value)
        {
            // The stored value is always "Yes" or "No".
            string valueString = "No";
            if (value) valueString = "Yes";
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode referencedToAbsoluteTimeNode = rootXidMLNode.SelectSingleNode("./ReferencedToAbsoluteTime");
            if (referencedToAbsoluteTimeNode != null)
            {
                referencedToAbsoluteTimeNode.Value = valueString;
            }
            else
            {                

                // The element goes after Documentation when that exists, and otherwise becomes the
                // first child.
                IXidMLNode documentationNode = rootXidMLNode.SelectSingleNode("./Documentation");
                if (documentationNode != null)
                {
                    documentationNode.InsertAfter("ReferencedToAbsoluteTime", valueString);
                }
                else
                {
                    rootXidMLNode.PrependChild("ReferencedToAbsoluteTime", valueString);
                }
            }
            // This refreshes only the file's navigator and does not invoke UpdateDelegate.
            UpdateFileNavigator(this);
        }

        /// <summary>
        /// Gets whether the packages first parameters data are referenced to the absolute time of the file.
        /// </summary>
        /// <param name="value">Whether the packages first parameters data are referenced to the absolute time of the file.</param>
        protected virtual bool GetReferencedToAbsoluteTime(out string value)
        {
            bool result = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode referencedToAbsoluteTimeNode = rootXidMLNode.SelectSingleNode("./ReferencedToAbsoluteTime");
            if (referencedToAbsoluteTimeNode != null)
            {                
                value = referencedToAbsoluteTimeNode.Value;
                result = true;
            }
            else
            {
                value = null;
            }
            return result;
        }

        /// <summary>
        /// Gets the package rate of the iteration of this package index.
        /// </summary>
        /// <param name="packageRate">The package rate.</param>
        protected virtual double GetPackageRate()
        {
            // -1 is returned when there is no PackageRate element or when it is empty. Any other
            // text is parsed with invariant culture, so "12.5" is read the same way in every
            // locale.
            double result = -1;
            string packageRateString;
            if (GetPackageRate(out packageRateString))
            {
                if (!string.IsNullOrEmpty(packageRateString))
                    result = LocalNumConverters.GetDoubleFromInvariantString(packageRateString);
            }
            return result;
        }

        /// <summary>
        /// Gets the package rate of the iteration of this package index.
        /// </summary>
        /// <param name="packageRate">The package rate.</param>
        protected virtual bool GetPackageRate(out string packageRate)
        {
            bool result = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode packageRateNode = rootXidMLNode.SelectSingleNode(".//PackageRate");
            if (packageRateNode != null)
            {
                packageRate = packageRateNode.Value;
                result = true;
            }
            else
            {
                packageRate = null;
            }
            return result;
        }

        /// <summary>
        /// Sets the package rate of the iteration of this package index.
        /// </summary>
        /// <param name="packageRate">The package rate.</param>
        protected virtual void SetPackageRate(double packageRate)
        {
            // The rate is formatted invariantly, so the stored decimal separator is always ".".
            SetPackageRate(LocalNumConverters.GetInvariantString(packageRate));
        }

        /// <summary>
        /// Sets the package rate of the iteration of this package index.
        /// </summary>
        /// <param name="packageRate">The package rate.</param>
        protected void SetPackageRate(string packageRate)
        {
            if (packageRate == null) throw new ArgumentNullException("packageRate");
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            string xpath = ".//PackageRate";
            IXidMLNode packageRateNode = rootXidMLNode.SelectSingleNode(xpath);
            if(packageRateNode != null)
            {
                packageRateNode.SetValue(packageRate);
            }
            else
            {
                string packageRateString = "<PackageRate>" + packageRate + "</PackageRate>";
                // PackageRate goes after Documentation or ReferencedToAbsoluteTime, whichever is
                // present.
                string[] previousSibling = { "Documentation", "ReferencedToAbsoluteTime" };
                InsertElementAfter(rootXidMLNode, previousSibling, new XidMLNode(packageRateString));
            }
            UpdateFileNavigator(this);
        }


        /// <summary>
        /// Gets the data link reference of this package.
        /// </summary>
        protected string GetDataLinkReference()
        {
            string dataLinkReference = null;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode dataLinkReferenceNode;
            string xpath = ".//DataLinkReference";
            dataLinkReferenceNode= rootXidMLNode.SelectSingleNode(xpath);
            if (dataLinkReferenceNode != null)
            {
                dataLinkReference = dataLinkReferenceNode.Value;
            }
            return dataLinkReference;
        }

        /// <summary>
        /// Tells whether the packages first parameters data begin at the absolute time of the file
        /// </summary>
        protected bool GetReferencedToAbsoluteTime()
        {
            // The schema default applies when the element is absent.
            string value = GeneralPackageSchemaDefaults.ReferencedToAbsoluteTime;
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode(".//ReferencedToAbsoluteTime");
            if (node != null)
            {
                value = node.Value;
            }
            // Only the exact text "Yes" means true. "yes" or "true" read as false.
            if (value.Equals("Yes")) { return true; }
            else {return false;}
        }

        /// <summary>
        /// Gets a value indicating whether [place parameters contiguously].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [place parameters contiguously]; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool GetPlaceParametersContiguously()
        {
            // The schema default applies when the element is absent.
            bool value = GeneralPackageSchemaDefaults.PlaceParametersContiguously;
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./PlaceParametersContiguously");
            if (node != null)
            {
                string valueString = node.Value;
                // A present element is true only for "true" in any letter case or for "1". Any
                // other text leaves the default unchanged rather than forcing false.
                if(valueString.ToLower() == "true" || valueString == "1")
                    value = true;
            }
            return value;
        }

        /// <summary>
        /// Sets the place parameters contiguously.
        /// </summary>
        /// <param name="value"></param>
        protected void SetPlaceParametersContiguously(string value)
        {
            if (value == null) throw new ArgumentNullException("value");
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            string xpath = "./PlaceParametersContiguously";
            IXidMLNode placeParametersContiguouslyNode = rootXidMLNode.SelectSingleNode(xpath);
            if (placeParametersContiguouslyNode != null)
            {
                placeParametersContiguouslyNode.SetValue(value);
            }
            else
            {                
                string packageRateString = "<PlaceParametersContiguously>" + value + "</PlaceParametersContiguously>";
                // PlaceParametersContiguously goes after the last present element among
                // Documentation, ReferencedToAbsoluteTime and PackageRate.
                string[] previousSibling = { "Documentation", "ReferencedToAbsoluteTime", "PackageRate" };
                InsertElementAfter(rootXidMLNode, previousSibling, new XidMLNode(packageRateString));
            }
            this.Update();
        }


        #region arameters

        /// <summary>
        /// Gets all Instance and Referenced Parameters
        /// </summary>
        /// <returns></returns>
        protected IParameterCollection GetAllParameters()
        {
            // Instances are added first, then references. Whether a name appearing in both is
            // allowed depends on ParameterCollection.Add.
            ParameterCollection retVal = new ParameterCollection();

            IParameterCollection rootInstanceParameters = GetAllInstanceParameters();
            foreach (IParameter param in rootInstanceParameters)
            {
                retVal.Add(param.Name, param);
            }

            IParameterCollection rootReferencedParameters = GetAllReferencedParameters();
            foreach (IParameter param in rootReferencedParameters)
            {
                retVal.Add(param.Name, param);
            }
            return retVal;
        }

        /// <summary>
        /// Gets all instance parameters
        /// </summary>
        /// <returns></returns>
        protected IParameterCollection GetAllInstanceParameters_OLD()
        {
            ParameterCollection retVal = new ParameterCollection();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            string xpath = ".//Content/Mapping/Parameter";
            XPathNodeIterator parameterNodes = navigator.Select(xpath);
            while (parameterNodes.MoveNext())
            {
                IParameter param = new Parameter(parameterNodes.Current.OuterXml);
                retVal.Add(param.Name, param);
            }
            helper.ResetState(navigator);
            return retVal;
        }

        /// <summary>
        /// Gets all instance parameters
        /// </summary>
        /// <returns></returns>
        protected IParameterCollection GetAllInstanceParameters()
        {
            ParameterCollection retVal = null;
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            string xpath = ".//Content/Mapping/Parameter";
            XPathNodeIterator parameterNodes = navigator.Select(xpath);
            // The collection is sized to the number of Parameter nodes found.
            retVal = new ParameterCollection(parameterNodes.Count);
            // With a parent file, each Parameter node is resolved to the file's object of the same
            // name. Names the file does not define are skipped. A name that appears twice in this
            // package throws.
            if (this.ParentXidMLFile != null)
            {
                
                while (parameterNodes.MoveNext())
                {
                    string name = parameterNodes.Current.GetAttribute("Name", parameterNodes.Current.NamespaceURI);
                    if (!string.IsNullOrEmpty(name)
                        && ParentXidMLFile.ParameterExists(name))
                    {
                        if (retVal.HasItem(name))
                        {
                            throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", name));
                        }
                        IFtiComponent param;
                        param = ParentXidMLFile.GetNamedParameter(name);
                        this.DoParameterHousekeeping(param as IParameter);
                        retVal.Add(param.Name, param as IParameter);
                    }
                }
            }
            else
            {             


                // Without a parent file, the objects are built directly on the package's own
                // nodes.
                while (parameterNodes.MoveNext())
                {
                    Parameter param = new Parameter(parameterNodes.Current, SupportedXidMLVersions.V3_0_0);
                    DoParameterHousekeeping(param);
                    retVal.Add(param.Name, param);

                }

            }
            helper.ResetState(navigator);
            return retVal;
        }

        /// <summary>
        /// Gets all reference parameters
        /// </summary>
        /// <returns></returns>
        protected IParameterCollection GetAllReferencedParameters()
        {
            ParameterCollection retVal = new ParameterCollection();
            // References can only be resolved through a parent file. Without one, the result is
            // always empty. Names the file does not define are skipped silently, and duplicates
            // throw.
            if (ParentXidMLFile != null)
            {
                XPathNavigator navigator = this.GetXPathNavigator();
                IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
                helper.SaveState(navigator);
                string xpath = @".//ParameterReference";
                XPathNodeIterator parameterReferenceNodes = navigator.Select(xpath);
                while (parameterReferenceNodes.MoveNext())
                {
                    string name = parameterReferenceNodes.Current.Value;
                    if (!string.IsNullOrEmpty(name)
                        && ParentXidMLFile.ParameterExists(name))
                    {
                        if (retVal.HasItem(name))
                        {
                            throw new ParameterReferenceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A parameter called '{0}' already exists or is already referenced in the package", name));
                        }
                        IFtiComponent param;
                        param = ParentXidMLFile.GetNamedParameter(name);                        
                        retVal.Add(param.Name, param as IParameter);
                    }
                }
                helper.ResetState(navigator);
            }
            return retVal;
        }
        #endregion

        #region Parameter Mappings

        /// <summary>
        /// Gets the parameter mappings.
        /// </summary>
        /// <returns></returns>
        protected System.Collections.ObjectModel.KeyedCollection<string, IPackageParameterMapping> GetParameterMappings()
        {
            ParameterMappingKeyedCollection result = new ParameterMappingKeyedCollection();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            XPathNodeIterator mappingNodes = navigator.Select(".//Content/Mapping[Parameter or ParameterReference]");
            if (mappingNodes != null)
            {
                while (mappingNodes.MoveNext())
                {
                    result.Add(CreateParameterMappingUsingMappingNode(new XidMLNode(mappingNodes.Current)));
                }
            }
            helper.ResetState(navigator);
            return result;
        }

        /// <summary>
        /// Gets the mappings. i.e. ParameterMapping (Instance or Reference), Package Mapping (Instance or Reference)
        /// and FillValue Mapping.
        /// </summary>
        /// <returns></returns>
        private IMappingCollection GetMappings()
        {
            MappingCollection result = new MappingCollection();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            string xpathMappings = @".//Content/Mapping[Parameter or ParameterReference or Package or PackageReference or FillValue]";
            XPathNodeIterator mappingNodes = navigator.Select(xpathMappings);
            if (mappingNodes != null)
            {
                while (mappingNodes.MoveNext())
                {
                    IXidMLNode queriedMappingNode = new XidMLNode(mappingNodes.Current);
                    // A mapping is classified by its first match, in this order: parameter,
                    // embedded package, fill value. Mappings with none of these children are not
                    // selected.
                    if (queriedMappingNode.NodeExists("./Parameter") || queriedMappingNode.NodeExists("./ParameterReference"))
                    {
                        result.Add(CreateParameterMappingUsingMappingNode(new XidMLNode(mappingNodes.Current)));
                    }
                    else if (queriedMappingNode.NodeExists("./Package") || queriedMappingNode.NodeExists("./PackageReference"))
                    {
                        result.Add(CreateEmbeddedPackageMappingUsingMappingNode(new XidMLNode(mappingNodes.Current)));
                    }
                    else if (queriedMappingNode.NodeExists("./FillValue"))
                    {
                        result.Add(CreateFillValueMappingUsingMappingNode(new XidMLNode(mappingNodes.Current)));
                    }

                }
            }
            helper.ResetState(navigator);
            return result;
        }

        #endregion

        #region Embedded Package Mapping

        /// <summary>
        /// Gets the embedded package mappings.
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.KeyedCollection<string, IEmbeddedPackageMapping> GetEmbeddedPackageMappings()
        {
            EmbeddedPackageMappingKeyedCollection result = new EmbeddedPackageMappingKeyedCollection();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            XPathNodeIterator mappingNodes = navigator.Select(@".//Content/Mapping[Package or PackageReference]");
            if (mappingNodes != null)
            {
                while (mappingNodes.MoveNext())
                {
                    result.Add(CreateEmbeddedPackageMappingUsingMappingNode(new XidMLNode(mappingNodes.Current)));
                }
            }
            helper.ResetState(navigator);
            return result;
        }

        #endregion

        /// <summary>
        /// Gets all Instance and Referenced Packages
        /// </summary>
        /// <returns></returns>
        protected IPackagesCollection GetAllPackages()
        {
            // Instances are added first, then references, as for parameters.
            PackagesCollection retVal = new PackagesCollection();

            IPackagesCollection rootInstancePackages = GetAllInstancePackages();
            foreach (IPackage package in rootInstancePackages)
            {
                retVal.Add(package);
            }

            IPackagesCollection rootReferencedPackages = GetAllReferencedPackages();
            foreach (IPackage package in rootReferencedPackages)
            {
                retVal.Add(package);
            }
            return retVal;
        }

        /// <summary>
        /// The packages held in this package's mappings, as the instance parameters are.
        /// </summary>
        protected string GetInstancePackagesXPath()
        {
            return ".//Content/Mapping/Package";
        }

        /// <summary>
        /// Gets this packages instance packages with query as to which Package they are members of.
        /// </summary>
        protected IPackagesCollection GetAllInstancePackages()
        {
            PackagesCollection retVal = new PackagesCollection();
            XPathNavigator navigator = this.GetXPathNavigator();
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);
            string xpath = GetInstancePackagesXPath();
            XPathNodeIterator packageNodes = navigator.Select(xpath);
            while (packageNodes.MoveNext())
            {
            }
            helper.ResetState(navigator);
            return retVal;
        }

        /// <summary>
        /// Gets all referenced packages
        /// </summary>
        /// <returns></returns>
        protected IPackagesCollection GetAllReferencedPackages()
        {
            PackagesCollection retVal = new PackagesCollection();
            if (ParentXidMLFile != null)
            {

                XPathNavigator navigator = this.GetXPathNavigator();
                IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
                helper.SaveState(navigator);
                string xpath = @".//PackageReference";
                XPathNodeIterator packageReferenceNodes = navigator.Select(xpath);
                while (packageReferenceNodes.MoveNext())
                {
                    string name = packageReferenceNodes.Current.Value;
                    // References to packages that the file does not define are skipped.
                    if (!string.IsNullOrEmpty(name) 
                        && ParentXidMLFile.PackageExists(name))
                    {
                        {
                            IFtiComponent package;
                            package = ParentXidMLFile.GetNamedPackage(name);
                            retVal.Add(package as IPackage);
                        }
                    }
                }
                helper.ResetState(navigator);
            }
            return retVal;
        }        

        /// <summary>
        /// Does the Source exist in this package
        /// </summary>
        /// <returns></returns>
        private bool SourceExists()
        {
            return GetRootXidMLNode().NodeExists(".//Source");
        }

        /// <summary>
        /// Gets the source of the package.
        /// </summary>
        /// <value>The source of the package.</value>
        protected virtual IPackageSource GetSource()
        {
            IPackageSource result = null;
            IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode(".//Source");
            if (sourceNode != null)
            {
                result = PackagePartFactory.CreateSource(this.RootNodeName, sourceNode);
            }
            return result;
        }

        

        /// <summary>
        /// Gets a value indicating whether this instance has Destination.
        /// </summary>
        /// <value><c>true</c> if this instance has Destination; otherwise, <c>false</c>.</value>
        protected bool GetHasDestination()
        {
            return GetRootXidMLNode().NodeExists(".//Destination");
        }

        /// <summary>
        /// Gets the XPath of parameter location.
        /// </summary>
        /// <param name="location">The location.</param>
        private string GetXPathOfParameterLocation(IDictionary<string, IPackageCoordinate> oldCoordinates, IParameterPackageContentLocation location)
        {
            string locationSpecificXPath = GetLocationSpecificXPath(oldCoordinates, location);
            // The location is searched directly under Content/Mapping.
            string xpath = string.Format("./Content/Mapping/Location{0}", locationSpecificXPath);
            return xpath;
        }

        /// <summary>
        /// Gets the XPath of parameter location.
        /// </summary>
        /// <param name="location">The location.</param>
        private string GetXPathOfParameterReferenceLocation(IDictionary<string, IPackageCoordinate> oldCoordinates, IParameterPackageContentLocation location)
        {
            string locationSpecificXPath = GetLocationSpecificXPath(oldCoordinates, location);
            // The "//" step also matches Content elements nested deeper, such as inside embedded
            // packages.
            string xpath = string.Format(".//Content/Mapping/Location{0}", locationSpecificXPath);
            return xpath;
        }

        private string GetXPathOfParameterLocation(IParameterPackageContentLocation location)
        {
            string locationSpecificXPath = GetLocationSpecificXPath(location);
            string xpath = string.Format("./Content/Mapping[Parameter[@Name=\"{0}\"]]/Location{1}"
                                       , location.ParameterName
                                       , locationSpecificXPath);
            return xpath;
        }


        /// <summary>
        /// Gets the location specific X path.
        /// </summary>
        /// <param name="oldCoordinates">The old coordinates.</param>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        private string GetLocationSpecificXPath(IDictionary<string, IPackageCoordinate> oldCoordinates, IPackageContentLocation location)
        {
            string result = "";
            foreach (var key in oldCoordinates.Keys)
            {
                // Each old coordinate adds one predicate. For example, {Offset: 16} produces
                // [Offset="16"], and a second coordinate Bit 3 makes it [Offset="16"][Bit="3"].
                result += string.Format("[{0}=\"{1}\"]", key, oldCoordinates[key].Value);
            }
            return result;
        }

        /// <summary>
        /// Gets the location specific X path.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        private static string GetLocationSpecificXPath(IPackageContentLocation location)
        {
            string result = "";
            // The coordinate predicates are appended once per coordinate. With two coordinates the
            // predicate set appears twice, which selects the same nodes as appearing once.
            foreach (var coord in location.Coordinates.Values)
            {
                result += GetCoordinateSpecificXPath(location);
            }
            return "./Content/Mapping/Location" + result;
        }

        /// <summary>
        /// Find location(s) with the given coordinate name(s) and value(s).
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private static string GetCoordinateSpecificXPath(IPackageContentLocation location)
        {
            string result = "";
            foreach (var coord in location.Coordinates.Values)
            {
                // Predicates are built from each coordinate's name and value. For example, Offset
                // 8 gives [Offset="8"]. The value is placed inside double quotes.
                result += string.Format("[{0}=\"{1}\"]", coord.Name, coord.Value);
            }
            return result;
        }

        /// <summary>
        /// Does the housekeeping to a new package location.
        /// </summary>
        /// <param name="location">The location.</param>
        private void DoParameterLocationHousekeeping(IPackageContentLocation location)
        {

            (location as XidMLObject).StoreParentXidMLFile(ParentXidMLFile);
            (location as ParameterPackageContentLocation).UpdateDelegate = UpdateParameterLocationDelegate;
        }

        /// <summary>
        /// Gets or creates the locations XidMLNode.
        /// </summary>
        /// <param name="MappingXidMLNode">The mapping XidMLNode.</param>
        private IXidMLNode GetOrCreateLocationsNode(IXidMLNode MappingXidMLNode)
        {
            // A Locations element is created when it is missing, so callers always get a node back
            // or an exception.
            IXidMLNode locationsNode = MappingXidMLNode.SelectSingleNode("./Locations");
            if (locationsNode == null)
            {
                locationsNode = MappingXidMLNode.AppendChild("Locations");
                if (locationsNode == null)
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }
            return locationsNode;
        }

        /// <summary>
        /// Gets the parameter's mapping node
        /// </summary>
        /// <param name="parameterOrPackageName"></param>
        /// <returns>Mapping node</returns>
        protected virtual IXidMLNode GetMappingNode(string parameterOrPackageName)
        {
            // Instance mappings are searched first, then parameter references, then package
            // references. The first match wins.
            IXidMLNode mappingNode = GetRootXidMLNode().SelectSingleNode(
                string.Format("./Content/Mapping[Parameter/@Name=\"{0}\"]"
                              , parameterOrPackageName)); 
            if (mappingNode == null) // Try Reference
            {
                mappingNode = GetRootXidMLNode()
                                    .SelectSingleNode(string.Format("./Content/Mapping[ParameterReference[.=\"{0}\"]]"
                                                , parameterOrPackageName));
            }
            if (mappingNode == null) // Try Reference
            {
                mappingNode = GetRootXidMLNode()
                                    .SelectSingleNode(string.Format("./Content/Mapping[PackageReference[.=\"{0}\"]]"
                                                , parameterOrPackageName));
            }
            return mappingNode;
        }

        /// <summary>
        /// Gets the parameter's mapping node
        /// </summary>
        /// <param name="location"></param>
        /// <returns>Mapping node</returns>
        private IXidMLNode GetMappingNode(IPackageContentLocation location)
        {
            return GetRootXidMLNode().SelectSingleNode(GetLocationSpecificXPath(location));
        }

        private XPathNodeIterator GetLocationNodesUsingParamterName(string parameterName)
        {
            return (GetRootXidMLNode() as XidMLNode).RootNavigator
                                                   .Select(string.Format("./Content/Mapping[Parameter[@Name=\"{0}\"]]"
                                                                         , parameterName));
        }

        /// <summary>
        /// Does the house keeping of a sequencing node.
        /// </summary>
        private void DoSequencingHouseKeeping(ISequencing sequencing)
        {
            (sequencing as Sequencing).StoreParentComponent(this);
            (sequencing as Sequencing).UpdateDelegate = UpdateSequencingDelegate;
        }

        /// <summary>
        /// Does the housekeeping of a parameter
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void DoParameterHousekeeping(IParameter parameter)
        {
            (parameter as Parameter).StoreParentComponent(this);
        }

        /// <summary>
        /// Does the housekeeping of a fill value
        /// </summary>
        /// <param name="fillValue">The parameter.</param>
        private void DoFillValueHousekeeping(IFillValue fillValue)
        {
            (fillValue as FillValue).StoreParentComponent(this);
            (fillValue as FillValue).UpdateDelegate = UpdateFillValueDelegate;            
        }


        /// <summary>
        /// Does the housekeeping of a location
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="location">The location.</param>
        private void DoPackageLocationHousekeeping(string parameterName, IPackageContentLocation location)
        {
            (location as XidMLObject).StoreParentComponent(this);
            (location as ParameterPackageContentLocation).UpdateDelegate = UpdateParameterLocationDelegate;
            (location as ParameterPackageContentLocation).ParameterName = parameterName;
        }

        /// <summary>
        /// This method was introduced to support performance improvements over 20000 records!!!
        /// </summary>
        /// <param name="mapping">A package parameter mapping.</param>
        protected void DoPackageParameterMappingHouseKeeping(IPackageParameterMapping mapping)
        {
            (mapping as PackageParameterMapping).StoreParentComponent(this);
            (mapping as PackageParameterMapping).UpdateDelegate = UpdatePackageParameterMappingDelegate;
        }

        /// <summary>
        /// Embedded package mappings are wired to the same callback as parameter mappings.
        /// UpdatePackageParameterMapping then finds them by their Name. A fill value mapping has no
        /// Name; it writes its edits back over its own node in this package.
        /// </summary>
        protected void DoEmbeddedPackageMappingHouseKeeping(IEmbeddedPackageMapping mapping)
        {
            (mapping as EmbeddedPackageMapping).StoreParentComponent(this);
            (mapping as EmbeddedPackageMapping).UpdateDelegate = UpdatePackageParameterMappingDelegate;
        }

        protected void DoPackageFillValueMappingHouseKeeping(IPackageFillValueMapping mapping)
        {
            (mapping as PackageFillValueMapping).StoreParentComponent(this);
            (mapping as PackageFillValueMapping).UpdateDelegate = UpdatePackageParameterMappingDelegate;
        }


        /// <summary>
        /// Gets the parameter node using name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        private IXidMLNode GetParameterNodeUsingName(string parameterName)
        {
            // These lookups search at any depth below the package, so matches inside nested
            // content are also found.
            return GetRootXidMLNode().SelectSingleNode(string.Format(".//Parameter[@Name=\"{0}\"]", parameterName));
        }

        /// <summary>
        /// Gets the parameter reference node using name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        private IXidMLNode GetParameterReferenceNodeUsingName(string parameterName)
        {
            return GetRootXidMLNode().SelectSingleNode(string.Format(".//ParameterReference[.=\"{0}\"]", parameterName));
        }

        /// <summary>
        /// Gets the parameter mapping node using name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        private IXidMLNode GetParameterMappingNodeUsingName(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            IXidMLNode mappingNode = GetRootXidMLNode()
                                        .SelectSingleNode(string.Format(".//Mapping[Parameter[@Name=\"{0}\"]]", parameterName));
            if (mappingNode == null) // Try Reference
            {
                mappingNode = GetRootXidMLNode()
                                    .SelectSingleNode(string.Format(".//Mapping[ParameterReference[.=\"{0}\"]]", parameterName));
            }
            return mappingNode;
        }

        /// <summary>
        /// Gets the parameter instance mapping node using name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        private IXidMLNode GetParameterInstanceMappingNodeUsingName(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            IXidMLNode mappingNode = GetRootXidMLNode()
                                        .SelectSingleNode(string.Format(".//Mapping[Parameter[@Name=\"{0}\"]]", parameterName));
            
            return mappingNode;
        }

        /// <summary>
        /// Gets the parameter reference mapping node using name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        private IXidMLNode GetParameterReferenceMappingNodeUsingName(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName)) throw new ArgumentNullException("parameterName");
            IXidMLNode mappingNode = GetRootXidMLNode()
                                    .SelectSingleNode(string.Format(".//Mapping[ParameterReference[.=\"{0}\"]]", parameterName));
            return mappingNode;
        }


        /// <summary>
        /// Gets the xml to add for a new instance parameter's mapping.
        /// </summary>
        /// <returns></returns>
        private static string GetMappingXml()
        {
            // A format string with {0} for the mapping's first child element.
            return "<Mapping>{0}</Mapping>";
        }

        /// <summary>
        /// Gets the default xml to add for a new fill value's mapping.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetFillValueXml(string value)
        {
            // The value is inserted without XML escaping, so any markup it contains becomes part
            // of the tree.
            return string.Format("<FillValue>{0}</FillValue>", value);
        }

        /// <summary>
        /// Gets or creates the content element.
        /// </summary>
        protected virtual IXidMLNode GetOrCreateContentElement()
        {
            return GetOrCreateNode("Content");
        }

        /// <summary>
        /// Gets or creates node.
        /// </summary>
        /// <param name="nodeName">Name of the node.</param>
        private IXidMLNode GetOrCreateNode(string nodeName)
        {
            IXidMLNode node = null;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            // Only direct children are checked, and a missing node is appended as the last child.
            node = rootXidMLNode.SelectSingleNode(string.Format("./{0}", nodeName));
            if (node == null)
            {
                node = rootXidMLNode.AppendChild(nodeName);
                if (node == null)
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }
            return node;
        }

        /// <summary>
        /// Creates a parameter mapping for the specified parameter mapping node.
        /// </summary>
        /// <param name="mappingNode">The mapping node.</param>
        protected virtual IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null) throw new ArgumentNullException("mappingNode");
            // Each mapping is bound to this package and to this package's schema version.
            PackageParameterMapping mapping = new PackageParameterMapping(this
                                                                        , mappingNode
                                                                        , mXidMLVersion);
            DoPackageParameterMappingHouseKeeping(mapping);
            return mapping;
        }

        /// <summary>
        /// Creates an embedded package mapping for the specified embedded package mapping node.
        /// </summary>
        /// <param name="mappingNode">the package mapping xml node</param>
        /// <returns></returns>
        protected virtual IEmbeddedPackageMapping CreateEmbeddedPackageMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null) throw new ArgumentNullException("mappingNode");
            EmbeddedPackageMapping mapping = new EmbeddedPackageMapping(this
                                                                        , mappingNode);
            DoEmbeddedPackageMappingHouseKeeping(mapping);
            return mapping;
        }

        protected virtual IPackageFillValueMapping CreateFillValueMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null) throw new ArgumentNullException("mappingNode");
            PackageFillValueMapping mapping = new PackageFillValueMapping(this
                                                                        , mappingNode);
            DoPackageFillValueMappingHouseKeeping(mapping);
            return mapping;
        }
        #endregion
    }
}
