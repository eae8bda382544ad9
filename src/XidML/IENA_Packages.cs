/*
 * PackageDetails is a small record of one package reference, with a mode list that ignores
 * duplicates. The three package classes IENADTypePackage, IENANTypePackage and IENAQTypePackage
 * have the same bodies. They add, replace and remove the Source and Destination children of the
 * package's root node, and they wrap the Properties, Source and Destination children they read in
 * objects made by PackagePartFactory, chosen by RootNodeName. Each such part object they create
 * first gets housekeeping: the package is stored as its parent and given an update delegate
 * pointing back at the package, so edits made through the part reach the package. Insertion keeps
 * the children in the order Properties, Source, Destination, Content, and every add or remove ends
 * with Update.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.XML;
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.XidML.Packages;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.XPath;
    using System;

    /// <summary>
    /// Plain holder for one package reference: which package, by name and by object, the selected
    /// Mode, and the distinct modes gathered through AddMode.
    /// </summary>
    internal class PackageDetails : IPackageDetails
    {
        #region Data Members
        /// <summary>
        /// Used as a set: each mode is stored as both key and value, so the keys alone form the
        /// distinct list.
        /// </summary>
        private readonly IDictionary<string, string> mModes = new Dictionary<string, string>();
        #endregion

        #region Properties
        /// <summary>
        /// Starts true on every new instance until a caller sets it otherwise.
        /// </summary>
        public bool IsPackageReference { get; set; } = true;
        /// <summary>
        /// Starts false, and only code in this assembly can set it.
        /// </summary>
        public bool HasPackageWithNoMode { get; internal set; } = false;
        public string Mode { get; set; }

        public IList<string> Modes
        {
            get
            {
                return GetModes();
            }
        }

        public string PackageName { get; set; }

        public IPackage Package { get; set; }
        #endregion

        #region Privates

        #region Accessors
        /// <summary>
        /// Copies the keys into a new List on each call, so callers can change the returned list
        /// without touching mModes; the order is the dictionary's key enumeration order.
        /// </summary>
        private IList<string> GetModes()
        {
            return new List<string>(mModes.Keys);
        }
        #endregion
        #endregion

        #region Internals
        /// <summary>
        /// Repeated modes are dropped: adding "A", "B", "A" leaves Modes with two entries, "A" and
        /// "B". A null mode makes ContainsKey throw ArgumentNullException.
        /// </summary>
        internal void AddMode(string mode)
        {
            if (!(mModes.ContainsKey(mode)))
            {
                mModes.Add(mode, mode);
            }
        }
        #endregion
    }

    internal class IENADTypePackage : Package, IIENADTypePackage
    {
        #region Constructors
        internal IENADTypePackage(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Create an IENA package with given root name and component name starting with blank slate.
        /// Note Version passed in is not part of XML document.  It's to be used by 
        /// the package template to create XMLs specific to that version.
        /// This is internal and can be used by the Preannouncement component
        /// </summary>
        /// <param name="rootElementName">The name of the root element for this package (Activity, BCU, ERM are examples)</param>
        /// <param name="componentName">The name of the component for which this package is created (for example, Tiller, BCU ).</param>
        /// <param name="version">This is not updated in the xml as it's only used by the factory to create the right package.</param>
        internal IENADTypePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal IENADTypePackage(XPathNavigator RootNavigator)
            : base(RootNavigator)
        {
        }

        #endregion

        #region Interface Members

        #region Public Methods
        /// <summary>
        /// A null node throws ArgumentNullException; otherwise the location is built from the
        /// node's OuterXml text, not from the node object.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            IPackageContentLocation retVal = new IENAEthernetPackageContentocation(packageLocation.OuterXml);
            return retVal;
        }

        /// <summary>
        /// Unlike AddSource(PackageTypes), an existing Source is not an error here: the caller's
        /// element replaces it in place, and only when none exists is it inserted straight after
        /// Properties. Either branch ends with Update.
        /// </summary>
        public void AddSource(IIENAEthernetPackageSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The source must be a XidMLObject, because its root node is what gets placed into
            // this package's tree.
            IXidMLNode sourceRoot = (source as XidMLObject).GetRootXidMLNode();
            IXidMLNode existingSource = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (existingSource != null)
            {
                existingSource.ReplaceSelf(sourceRoot);
                Update();
            }
            else
            {
                // This branch assumes the root has a Properties child; the new Source goes
                // immediately after it.
                IXidMLNode properties = this.GetRootXidMLNode().SelectSingleNode("./Properties");
                properties.InsertAfter(sourceRoot);
                Update();
            }
        }

        /// <summary>
        /// With no type given, the source is created as IENAEthernetUDPBasic.
        /// </summary>
        public IIENAEthernetPackageSource AddSource()
        {
            // Goes through the typed overload, so a package that already has a Source child throws
            // PackageSourceAlreadyExistsException instead of having it replaced.
            return AddSource(PackageTypes.IENAEthernetUDPBasic);
        }

        public IIENAEthernetPackageDestination AddDestination()
        {
            // Creates an IENAEthernetUDPBasic destination through the typed overload, which throws
            // PackageDestinationAlreadyExistsException when a Destination child already exists.
            return AddDestination(PackageTypes.IENAEthernetUDPBasic);
        }

        /// <summary>
        /// HasSource is checked first, so a package with no Source gives
        /// PackageSourceDoesNotExistException; otherwise only the first "./Source" child is
        /// removed, then Update runs.
        /// </summary>
        public void RemoveSource()
        {
            if (!(HasSource))
            {
                throw new PackageSourceDoesNotExistException();
            }

            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
            Update();
        }

        /// <summary>
        /// Same pattern for Destination: a missing one gives
        /// PackageDestinationDoesNotExistException, otherwise the first "./Destination" child is
        /// removed and Update runs.
        /// </summary>
        public void RemoveDestination()
        {
            if (!(HasDestination))
            {
                throw new PackageDestinationDoesNotExistException();
            }

            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
            Update();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Each read goes through GetSource, which queries the XML again and runs housekeeping on
        /// the result; it is null when the root has no Source child.
        /// </summary>
        public override IPackageSource Source
        {
            get
            {
                return (GetSource());
            }
        }
        #endregion
        #endregion

        #region Internals
        /// <summary>
        /// Steps in order: build a source of the requested type from the interface manager's
        /// factory, run housekeeping so it points back at this package, refuse if a Source already
        /// exists, otherwise insert it after Properties and call Update. The return uses an
        /// as-cast, so a factory object that is not an IIENAEthernetPackageSource comes back as
        /// null.
        /// </summary>
        internal IIENAEthernetPackageSource AddSource(PackageTypes packageType)
        {
            IPackageSource source = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(packageType);
            IXidMLNode sourceRoot = (source as XidMLObject).GetRootXidMLNode();

            DoSourceHousekeeping(source);

            IXidMLNode existingSource = this.GetRootXidMLNode().SelectSingleNode("./Source");

            // A second Source is refused with PackageSourceAlreadyExistsException; swapping
            // sources goes through AddSource(IIENAEthernetPackageSource) or RemoveSource first.
            if (this.GetRootXidMLNode().NodeExists("./Source"))
            {
                throw new PackageSourceAlreadyExistsException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "'Source' nodes already exists"));
            }
            else
            {
                // Add it in after the properties
                IXidMLNode properties = this.GetRootXidMLNode().SelectSingleNode("./Properties");
                // Assumes the root has a Properties child; Source always sits directly after it.
                properties.InsertAfter(sourceRoot);
                Update();
            }

            return source as IIENAEthernetPackageSource;
        }

        /// <summary>
        /// Builds the destination and runs housekeeping before the existence check, then places it
        /// to keep the order Properties, Source, Destination, Content. Example: with only
        /// Properties and Content present, the new Destination goes before Content, giving
        /// Properties, Destination, Content; with Properties and Source present, it follows Source.
        /// </summary>
        internal IIENAEthernetPackageDestination AddDestination(PackageTypes packageType)
        {
            IPackageDestination destination = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(packageType);
            IXidMLNode destinationRoot = (destination as XidMLObject).GetRootXidMLNode();

            DoDestinationHousekeeping(destination);

            IXidMLNode existingDestination = this.GetRootXidMLNode().SelectSingleNode("./Destination");

            // Only one Destination per package; a second gives
            // PackageDestinationAlreadyExistsException before the tree is touched.
            if (this.GetRootXidMLNode().NodeExists("./Destination"))
            {
                throw new PackageDestinationAlreadyExistsException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "'Destination' nodes already exists"));
            }

            IXidMLNode source = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (source != null)
            {
                source.InsertAfter(destinationRoot);
            }
            else
            {
                // With no Source, the next anchor is Content, and the Destination goes in front of
                // it.
                IXidMLNode content = this.GetRootXidMLNode().SelectSingleNode("./Content");

                if (content != null)
                {
                    content.InsertBefore(destinationRoot);
                }
                else
                {
                    // With neither Source nor Content, the Destination becomes the last child of
                    // the root.
                    this.GetRootXidMLNode().AppendChild(destinationRoot);
                }
            }

            // Runs once, after whichever placement branch was taken.
            Update();

            return destination as IIENAEthernetPackageDestination;
        }

        /// <summary>
        /// A null node throws ArgumentNullException. Otherwise the mapping is built with this
        /// package and its mXidMLVersion, then passed to DoPackageParameterMappingHouseKeeping
        /// before it is returned.
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            IENAEthernetPackageParameterMapping retVal = new IENAEthernetPackageParameterMapping(this, mappingNode, mXidMLVersion);
            DoPackageParameterMappingHouseKeeping(retVal);

            return retVal;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Returns null when the root has no Properties child; otherwise the factory picks the
        /// properties type by RootNodeName, and housekeeping links the result to this package.
        /// </summary>
        protected override IPackageProperties GetProperties()
        {
            IPackageProperties retVal = null;
            IXidMLNode properties = GetRootXidMLNode().SelectSingleNode("./Properties");

            if (properties != null)
            {
                retVal = PackagePartFactory.CreateProperties(RootNodeName, properties);
                DoPropertiesHousekeeping(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Same lookup for Source: null when absent, otherwise a factory-built object with
        /// housekeeping applied, which is what the Source property returns.
        /// </summary>
        private IPackageSource GetSource()
        {
            IPackageSource retVal = null;
            IXidMLNode source = GetRootXidMLNode().SelectSingleNode("./Source");

            if (source != null)
            {
                retVal = PackagePartFactory.CreateSource(RootNodeName, source);
                DoSourceHousekeeping(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Null when no Destination child exists; a found node is wrapped by the factory by
        /// RootNodeName and linked back through housekeeping.
        /// </summary>
        protected override IPackageDestination GetDestination()
        {
            IPackageDestination retVal = null;
            IXidMLNode destination = GetRootXidMLNode().SelectSingleNode("./Destination");

            if (destination != null)
            {
                retVal = PackagePartFactory.CreateDestination(RootNodeName, destination);
                DoDestinationHousekeeping(retVal);
            }

            return retVal;
        }
        #region Housekeeping Tasks
        /// <summary>
        /// The properties object must be an IENAEthernetPackageProperties, since the as-cast feeds
        /// straight into member calls. It gets this package as parent and an update delegate bound
        /// to UpdatePropertiesDelegate.
        /// </summary>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as IENAEthernetPackageProperties).StoreParentComponent(this);
            (properties as IENAEthernetPackageProperties).UpdateDelegate = new PropertiesUpdateDelegate(UpdatePropertiesDelegate);
        }

        /// <summary>
        /// Stores this package as the source's parent and routes the source's Update calls to
        /// UpdateSourceDelegate; the object must be an IENAEthernetPackageSource.
        /// </summary>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            (source as IENAEthernetPackageSource).StoreParentComponent(this);
            (source as IENAEthernetPackageSource).UpdateDelegate = new SourceUpdateDelegate(UpdateSourceDelegate);
        }

        /// <summary>
        /// Same link for destinations, using UpdateDestinationDelegate; the object must be an
        /// IENAEthernetPackageDestination.
        /// </summary>
        private void DoDestinationHousekeeping(IPackageDestination destination)
        {
            (destination as IENAEthernetPackageDestination).StoreParentComponent(this);
            (destination as IENAEthernetPackageDestination).UpdateDelegate = new DestinationUpdateDelegate(UpdateDestinationDelegate);
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Its members match IENADTypePackage one for one, so the same XML layout and housekeeping
    /// rules hold here.
    /// </summary>
    internal class IENANTypePackage : Package, IIENANTypePackage
    {
        #region Constructors
        internal IENANTypePackage(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Create an IENA package with given root name and component name starting with blank slate.
        /// Note Version passed in is not part of XML document.  It's to be used by 
        /// the package template to create XMLs specific to that version.
        /// This is internal and can be used by the Preannouncement component
        /// </summary>
        /// <param name="rootElementName">The name of the root element for this package (Activity, BCU, ERM are examples)</param>
        /// <param name="componentName">The name of the component for which this package is created (for example, Tiller, BCU ).</param>
        /// <param name="version">This is not updated in the xml as it's only used by the factory to create the right package.</param>
        internal IENANTypePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal IENANTypePackage(XPathNavigator rootNavigator)
            : base(rootNavigator)
        {
        }

        #endregion

        #region Interface Members

        #region Public Methods
        /// <summary>
        /// A null node throws ArgumentNullException; otherwise the location is built from the
        /// node's OuterXml text.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            IPackageContentLocation retVal = new IENAEthernetPackageContentocation(packageLocation.OuterXml);
            return retVal;
        }

        /// <summary>
        /// Replaces any existing Source in place, or inserts after Properties when there is none,
        /// so an existing Source never causes an exception here.
        /// </summary>
        public void AddSource(IIENAEthernetPackageSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            IXidMLNode sourceRoot = (source as XidMLObject).GetRootXidMLNode();
            IXidMLNode existingSource = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (existingSource != null)
            {
                existingSource.ReplaceSelf(sourceRoot);
                Update();
            }
            else
            {
                IXidMLNode properties = this.GetRootXidMLNode().SelectSingleNode("./Properties");
                properties.InsertAfter(sourceRoot);
                Update();
            }
        }

        /// <summary>
        /// The default source type is IENAEthernetUDPBasic.
        /// </summary>
        public IIENAEthernetPackageSource AddSource()
        {
            // Goes through AddSource(PackageTypes), which refuses a package that already has a
            // Source.
            return AddSource(PackageTypes.IENAEthernetUDPBasic);
        }

        public IIENAEthernetPackageDestination AddDestination()
        {
            return AddDestination(PackageTypes.IENAEthernetUDPBasic);
        }

        /// <summary>
        /// A missing Source throws PackageSourceDoesNotExistException before anything is removed.
        /// </summary>
        public void RemoveSource()
        {
            if (!(HasSource))
            {
                throw new PackageSourceDoesNotExistException();
            }

            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
            Update();
        }

        /// <summary>
        /// A missing Destination throws PackageDestinationDoesNotExistException; otherwise the
        /// first Destination child is removed and Update follows.
        /// </summary>
        public void RemoveDestination()
        {
            if (!(HasDestination))
            {
                throw new PackageDestinationDoesNotExistException();
            }

            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
            Update();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Built anew from the XML on every read through GetSource; null when there is no Source
        /// child.
        /// </summary>
        public override IPackageSource Source
        {
            get
            {
                return (GetSource());
            }
        }
        #endregion

        #endregion

        #region Internals
        /// <summary>
        /// Housekeeping runs on the new source before the duplicate check; when a Source already
        /// exists the exception is thrown before the root is changed.
        /// </summary>
        internal IIENAEthernetPackageSource AddSource(PackageTypes packageType)
        {
            IPackageSource source = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(packageType);
            IXidMLNode sourceRoot = (source as XidMLObject).GetRootXidMLNode();

            DoSourceHousekeeping(source);

            IXidMLNode existingSource = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (this.GetRootXidMLNode().NodeExists("./Source"))
            {
                throw new PackageSourceAlreadyExistsException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "'Source' nodes already exists"));
            }
            else
            {
                // Add it in after the properties
                IXidMLNode properties = this.GetRootXidMLNode().SelectSingleNode("./Properties");
                properties.InsertAfter(sourceRoot);
                Update();
            }

            return source as IIENAEthernetPackageSource;
        }

        /// <summary>
        /// Placement: after Source if present, else before Content, else appended at the end of the
        /// root, so Destination never lands ahead of Source.
        /// </summary>
        internal IIENAEthernetPackageDestination AddDestination(PackageTypes packageType)
        {
            IPackageDestination destination = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(packageType);
            IXidMLNode destinationRoot = (destination as XidMLObject).GetRootXidMLNode();

            DoDestinationHousekeeping(destination);

            IXidMLNode existingDestination = this.GetRootXidMLNode().SelectSingleNode("./Destination");

            if (this.GetRootXidMLNode().NodeExists("./Destination"))
            {
                throw new PackageDestinationAlreadyExistsException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "'Destination' nodes already exists"));
            }

            IXidMLNode source = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (source != null)
            {
                source.InsertAfter(destinationRoot);
            }
            else
            {
                IXidMLNode content = this.GetRootXidMLNode().SelectSingleNode("./Content");

                if (content != null)
                {
                    content.InsertBefore(destinationRoot);
                }
                else
                {
                    this.GetRootXidMLNode().AppendChild(destinationRoot);
                }
            }

            Update();

            return destination as IIENAEthernetPackageDestination;
        }

        /// <summary>
        /// Mappings carry this package and its mXidMLVersion and get the base housekeeping before
        /// being returned.
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            IENAEthernetPackageParameterMapping retVal = new IENAEthernetPackageParameterMapping(this, mappingNode, mXidMLVersion);
            DoPackageParameterMappingHouseKeeping(retVal);

            return retVal;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Null without a Properties child; otherwise a factory object chosen by RootNodeName,
        /// linked back to this package.
        /// </summary>
        protected override IPackageProperties GetProperties()
        {
            IPackageProperties retVal = null;
            IXidMLNode properties = GetRootXidMLNode().SelectSingleNode("./Properties");

            if (properties != null)
            {
                retVal = PackagePartFactory.CreateProperties(RootNodeName, properties);
                DoPropertiesHousekeeping(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Null without a Source child; otherwise a factory object with parent and update delegate
        /// set.
        /// </summary>
        private IPackageSource GetSource()
        {
            IPackageSource retVal = null;
            IXidMLNode source = GetRootXidMLNode().SelectSingleNode("./Source");

            if (source != null)
            {
                retVal = PackagePartFactory.CreateSource(RootNodeName, source);
                DoSourceHousekeeping(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Null without a Destination child; otherwise wrapped and linked the same way as Source.
        /// </summary>
        protected override IPackageDestination GetDestination()
        {
            IPackageDestination retVal = null;
            IXidMLNode destination = GetRootXidMLNode().SelectSingleNode("./Destination");

            if (destination != null)
            {
                retVal = PackagePartFactory.CreateDestination(RootNodeName, destination);
                DoDestinationHousekeeping(retVal);
            }

            return retVal;
        }
        #region Housekeeping Tasks
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as IENAEthernetPackageProperties).StoreParentComponent(this);
            (properties as IENAEthernetPackageProperties).UpdateDelegate = new PropertiesUpdateDelegate(UpdatePropertiesDelegate);
        }

        /// <summary>
        /// The source must be an IENAEthernetPackageSource; it receives this package as parent and
        /// UpdateSourceDelegate as its update hook.
        /// </summary>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            (source as IENAEthernetPackageSource).StoreParentComponent(this);
            (source as IENAEthernetPackageSource).UpdateDelegate = new SourceUpdateDelegate(UpdateSourceDelegate);
        }

        private void DoDestinationHousekeeping(IPackageDestination destination)
        {
            (destination as IENAEthernetPackageDestination).StoreParentComponent(this);
            (destination as IENAEthernetPackageDestination).UpdateDelegate = new DestinationUpdateDelegate(UpdateDestinationDelegate);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Its members match IENADTypePackage and IENANTypePackage one for one.
    /// </summary>
    internal class IENAQTypePackage : Package, IIENAQTypePackage
    {
        #region Constructors
        internal IENAQTypePackage(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Create an IENA package with given root name and component name starting with blank slate.
        /// Note Version passed in is not part of XML document.  It's to be used by 
        /// the package template to create XMLs specific to that version.
        /// This is internal and can be used by the Preannouncement component
        /// </summary>
        /// <param name="rootElementName">The name of the root element for this package (Activity, BCU, ERM are examples)</param>
        /// <param name="componentName">The name of the component for which this package is created (for example, Tiller, BCU ).</param>
        /// <param name="version">This is not updated in the xml as it's only used by the factory to create the right package.</param>
        internal IENAQTypePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal IENAQTypePackage(XPathNavigator rootNavigator)
            : base(rootNavigator)
        {
        }

        #endregion

        #region Interface Members

        #region Public Methods
        /// <summary>
        /// A null node throws ArgumentNullException; the location is built from the node's markup
        /// string.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            IPackageContentLocation retVal = new IENAEthernetPackageContentocation(packageLocation.OuterXml);
            return retVal;
        }

        /// <summary>
        /// Replace-or-insert: an existing Source is swapped in place, otherwise the new one follows
        /// Properties, and Update runs in both cases.
        /// </summary>
        public void AddSource(IIENAEthernetPackageSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            IXidMLNode sourceRoot = (source as XidMLObject).GetRootXidMLNode();
            IXidMLNode existingSource = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (existingSource != null)
            {
                existingSource.ReplaceSelf(sourceRoot);
                Update();
            }
            else
            {
                IXidMLNode properties = this.GetRootXidMLNode().SelectSingleNode("./Properties");
                properties.InsertAfter(sourceRoot);
                Update();
            }
        }

        /// <summary>
        /// The default source type is IENAEthernetUDPBasic.
        /// </summary>
        public IIENAEthernetPackageSource AddSource()
        {
            // Uses the typed overload, so a package that already has a Source throws
            // PackageSourceAlreadyExistsException.
            return AddSource(PackageTypes.IENAEthernetUDPBasic);
        }

        public IIENAEthernetPackageDestination AddDestination()
        {
            return AddDestination(PackageTypes.IENAEthernetUDPBasic);
        }

        /// <summary>
        /// Requires an existing Source, else PackageSourceDoesNotExistException; only the first
        /// match is removed.
        /// </summary>
        public void RemoveSource()
        {
            if (!(HasSource))
            {
                throw new PackageSourceDoesNotExistException();
            }

            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
            Update();
        }

        /// <summary>
        /// Requires an existing Destination, else PackageDestinationDoesNotExistException; only the
        /// first match is removed.
        /// </summary>
        public void RemoveDestination()
        {
            if (!(HasDestination))
            {
                throw new PackageDestinationDoesNotExistException();
            }

            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
            Update();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Queries the XML on each read; null when the root has no Source child.
        /// </summary>
        public override IPackageSource Source
        {
            get
            {
                return (GetSource());
            }
        }

        #endregion

        #endregion

        #region Internals
        /// <summary>
        /// Creation and housekeeping come first, then the duplicate check, then insertion after
        /// Properties followed by a single Update.
        /// </summary>
        internal IIENAEthernetPackageSource AddSource(PackageTypes packageType)
        {
            IPackageSource source = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(packageType);
            IXidMLNode sourceRoot = (source as XidMLObject).GetRootXidMLNode();

            DoSourceHousekeeping(source);

            IXidMLNode existingSource = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (this.GetRootXidMLNode().NodeExists("./Source"))
            {
                throw new PackageSourceAlreadyExistsException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "'Source' nodes already exists"));
            }
            else
            {
                // Add it in after the properties
                IXidMLNode properties = this.GetRootXidMLNode().SelectSingleNode("./Properties");
                properties.InsertAfter(sourceRoot);
                Update();
            }

            return source as IIENAEthernetPackageSource;
        }

        /// <summary>
        /// Example: with children Properties, Source and Content, the new Destination goes right
        /// after Source, giving Properties, Source, Destination, Content; without Source it would
        /// go before Content instead.
        /// </summary>
        internal IIENAEthernetPackageDestination AddDestination(PackageTypes packageType)
        {
            IPackageDestination destination = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(packageType);
            IXidMLNode destinationRoot = (destination as XidMLObject).GetRootXidMLNode();

            DoDestinationHousekeeping(destination);

            IXidMLNode existingDestination = this.GetRootXidMLNode().SelectSingleNode("./Destination");

            // A second Destination is refused with PackageDestinationAlreadyExistsException.
            if (this.GetRootXidMLNode().NodeExists("./Destination"))
            {
                throw new PackageDestinationAlreadyExistsException(String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "'Destination' nodes already exists"));
            }

            IXidMLNode source = this.GetRootXidMLNode().SelectSingleNode("./Source");

            if (source != null)
            {
                source.InsertAfter(destinationRoot);
            }
            else
            {
                // No Source present, so Content is the anchor; with no Content either, the
                // Destination is appended as the last child.
                IXidMLNode content = this.GetRootXidMLNode().SelectSingleNode("./Content");

                if (content != null)
                {
                    content.InsertBefore(destinationRoot);
                }
                else
                {
                    this.GetRootXidMLNode().AppendChild(destinationRoot);
                }
            }

            Update();

            return destination as IIENAEthernetPackageDestination;
        }

        /// <summary>
        /// A null node throws ArgumentNullException; the mapping is bound to this package and its
        /// mXidMLVersion, then goes through the base housekeeping.
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            IENAEthernetPackageParameterMapping retVal = new IENAEthernetPackageParameterMapping(this, mappingNode, mXidMLVersion);
            DoPackageParameterMappingHouseKeeping(retVal);

            return retVal;
        }
        #endregion

        #region Privates
        /// <summary>
        /// Returns null when no Properties child exists; otherwise the factory result, linked to
        /// this package.
        /// </summary>
        protected override IPackageProperties GetProperties()
        {
            IPackageProperties retVal = null;
            IXidMLNode properties = GetRootXidMLNode().SelectSingleNode("./Properties");

            if (properties != null)
            {
                retVal = PackagePartFactory.CreateProperties(RootNodeName, properties);
                DoPropertiesHousekeeping(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Source lookup behind the Source property: null when absent, otherwise linked back
        /// through housekeeping.
        /// </summary>
        private IPackageSource GetSource()
        {
            IPackageSource retVal = null;
            IXidMLNode source = GetRootXidMLNode().SelectSingleNode("./Source");

            if (source != null)
            {
                retVal = PackagePartFactory.CreateSource(RootNodeName, source);
                DoSourceHousekeeping(retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Destination lookup: null when absent, otherwise a factory object linked back to this
        /// package.
        /// </summary>
        protected override IPackageDestination GetDestination()
        {
            IPackageDestination retVal = null;
            IXidMLNode destination = GetRootXidMLNode().SelectSingleNode("./Destination");

            if (destination != null)
            {
                retVal = PackagePartFactory.CreateDestination(RootNodeName, destination);
                DoDestinationHousekeeping(retVal);
            }

            return retVal;
        }
        #region Housekeeping Tasks
        /// <summary>
        /// The properties object must be an IENAEthernetPackageProperties; its updates are routed
        /// to UpdatePropertiesDelegate.
        /// </summary>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as IENAEthernetPackageProperties).StoreParentComponent(this);
            (properties as IENAEthernetPackageProperties).UpdateDelegate = new PropertiesUpdateDelegate(UpdatePropertiesDelegate);
        }

        /// <summary>
        /// The source must be an IENAEthernetPackageSource; its updates are routed to
        /// UpdateSourceDelegate.
        /// </summary>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            (source as IENAEthernetPackageSource).StoreParentComponent(this);
            (source as IENAEthernetPackageSource).UpdateDelegate = new SourceUpdateDelegate(UpdateSourceDelegate);
        }

        /// <summary>
        /// The destination must be an IENAEthernetPackageDestination; its updates are routed to
        /// UpdateDestinationDelegate.
        /// </summary>
        private void DoDestinationHousekeeping(IPackageDestination destination)
        {
            (destination as IENAEthernetPackageDestination).StoreParentComponent(this);
            (destination as IENAEthernetPackageDestination).UpdateDelegate = new DestinationUpdateDelegate(UpdateDestinationDelegate);
        }
        #endregion

        #endregion
    }
}
