/*
 * Wraps an M-type IENA/Ethernet package element held as XML and edits its Source and Destination
 * children in place. The Source getter, GetProperties and GetDestination build a new part object
 * from the current XML on each call, using PackagePartFactory. The housekeeping methods then give
 * each part this package as its parent and an update delegate. The add methods create a default
 * part through the interface manager's part factory and place its node so the children stay in the
 * order Properties, Source, Destination, Content. Update is called after every structural change
 * to the XML.
 */
using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class provides an interface to a XidML 'M' Type IENA/AFDX package
    /// </summary>
    class IENAMTypePackage : Package, IIENAMTypePackage
    {
        /// <summary>
        /// Create a M-Type IENA instance of the Package class with the given data
        /// </summary>
        internal IENAMTypePackage(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Creates an instance of M-Type IENA Package with the specified parameter values.
        /// </summary>
        /// <param name="rootElementName">Expecting 'package'</param>
        internal IENAMTypePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Construct a Package using the specified element XmlNode object as element <packagename> in the resulting XML
        /// from which the properties are retrieved
        /// </summary>
        /// <param name="RootNavigator">An XPathNavigator object that points to <package> element</param>
        internal IENAMTypePackage(System.Xml.XPath.XPathNavigator RootNavigator)
            : base(RootNavigator)
        {
        }

        /// <summary>
        /// Create XidML package location specific to Mtype IENA Package
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location is built from the element's serialized text, not from the node object
            // itself.
            IPackageContentLocation newPackageLocation = new IENAEthernetPackageContentocation(packageLocation.OuterXml);
            return newPackageLocation;
        }

        /// <summary>
        /// Add source to M-Type IENA package, replacing any existing source.
        /// </summary>
        public void AddSource(IIENAEthernetPackageSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
               
            // This overload takes a caller-built source and uses its root node directly. It does
            // not run DoSourceHousekeeping on it.
            IXidMLNode sourceNode = (source as XidMLObject).GetRootXidMLNode();

            IXidMLNode oldSourceNode = GetRootXidMLNode().SelectSingleNode("./Source");

            // An existing Source is swapped in place, which keeps its position among the siblings.
            if (oldSourceNode != null)
            {
                oldSourceNode.ReplaceSelf(sourceNode);
                Update();
            }
            else
            {
                // With no Source yet, the new one goes right after Properties. This code assumes a
                // Properties child exists.
                IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");

                propertiesNode.InsertAfter(sourceNode);

                Update();
            }
        }

        

        /// <summary>
        /// Provides xml data for <source> element using defaults. 
        /// </summary>
        public IIENAEthernetPackageSource AddSource()
        {
            // Passes PackageTypes.IENAMType to the part factory, which picks the default source
            // content.
            return AddSource(IXVIVEL.Common.DataTypes.PackageTypes.IENAMType);//The default here 
        }

        public IIENAEthernetPackageDestination AddDestination()
        {
            return AddDestination(PackageTypes.IENAMType);//The default packet type here to insert the destination as Source and Destination are mutually exclusive
        }
        
        /// <summary>
        /// Remove source from package
        /// </summary>
        public void RemoveSource()
        {
            // HasSource is checked first, so removing an absent Source raises a specific exception
            // instead of silently doing nothing.
            if (!HasSource)
            {
                throw new PackageSourceDoesNotExistException();
            }
            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
            Update();
        }

        /// <summary>
        /// Remove the Destination object from the package
        /// </summary>
        public void RemoveDestination()
        {
            if (!HasDestination)
            {
                throw new PackageDestinationDoesNotExistException();
            }
            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
            Update();
        }

        /// <summary>
        /// There is no cached field behind this property. Each read reparses ./Source and returns a
        /// new wired object, or null when the element is absent.
        /// </summary>
        public override IPackageSource Source
        {
            get
            {
                return GetSource();
            }
        }

        internal IIENAEthernetPackageSource AddSource(PackageTypes packageType)
        {
            IPackageSource source = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(packageType);

            IXidMLNode sourceNode = (source as XidMLObject).GetRootXidMLNode();

            // Housekeeping runs before the duplicate check. If a Source already exists, the new
            // part is dropped when the exception is thrown and the XML is left untouched.
            DoSourceHousekeeping(source);

            IXidMLNode oldSourceNode = GetRootXidMLNode().SelectSingleNode("./Source");

            // Unlike AddSource(source), this overload refuses to replace and throws
            // PackageSourceAlreadyExistsException when a Source exists.
            if (GetRootXidMLNode().NodeExists("./Source"))
            {
                throw new PackageSourceAlreadyExistsException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Source' nodes already exists"));
            }

                // The same placement as the caller-supplied overload: directly after Properties.
                IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");

                propertiesNode.InsertAfter(sourceNode);

                Update();

            return source as IIENAEthernetPackageSource;
        }

        internal IIENAEthernetPackageDestination AddDestination(PackageTypes packageType)
        {

            IPackageDestination destination = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(packageType);

            IXidMLNode destinationNode = (destination as XidMLObject).GetRootXidMLNode();

            DoDestinationHousekeeping(destination);

            IXidMLNode oldDestinationNode = GetRootXidMLNode().SelectSingleNode("./Destination");

            // A second Destination is refused with PackageDestinationAlreadyExistsException,
            // checked before any node is inserted.
            if (GetRootXidMLNode().NodeExists("./Destination"))
            {
                throw new PackageDestinationAlreadyExistsException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Destination' nodes already exists"));
            }

            // Placement examples: with Properties and Source present, Destination goes after
            // Source. With Properties and Content only, it goes before Content. With neither
            // Source nor Content, it is appended as the last child.
            IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode("./Source");

            if (sourceNode != null)
            {
                sourceNode.InsertAfter(destinationNode);
            }
            else
            {
                IXidMLNode contentNode = GetRootXidMLNode().SelectSingleNode("./Content");

                if (contentNode != null)
                {
                    contentNode.InsertBefore(destinationNode);
                }
                else
                {
                    GetRootXidMLNode().AppendChild(destinationNode);
                }
            }

            Update();

            return destination as IIENAEthernetPackageDestination;
        }

        #region protected developer methods

        /// <summary>
        /// Create an IENA MTypePackage specific parameter mapping
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // The mapping receives this package and mXidMLVersion. The base housekeeping call then
            // registers it.
            IIENAEthernetPackageParameterMapping newMapping = new IENAEthernetPackageParameterMapping(this, mappingNode, mXidMLVersion);

            DoPackageParameterMappingHouseKeeping(newMapping);

            return newMapping;
        }

        /// <summary>
        /// Get the properties of the package. The properties are created from the stored xml
        /// </summary>
        /// <returns>properties of the package</returns>
        protected override IPackageProperties GetProperties()
        {
            // Returns null when the package has no Properties child. Callers must handle that
            // case.
            IPackageProperties properties = null;

            IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");

            if (propertiesNode != null)
            {
                // RootNodeName tells the factory which package kind the properties belong to.
                properties = PackagePartFactory.CreateProperties(RootNodeName, propertiesNode);

                DoPropertiesHousekeeping(properties);
            }

            return properties;
        }

        private IPackageSource GetSource()
        {
            IPackageSource source = null;

            IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode("./Source");

            if (sourceNode != null)
            {
                source = PackagePartFactory.CreateSource(RootNodeName, sourceNode);

                DoSourceHousekeeping(source);
            }

            return source;
        }

        /// <summary>
        /// Mirrors GetSource: a new destination is built from ./Destination on each call, or null
        /// is returned when it is absent.
        /// </summary>
        protected override IPackageDestination GetDestination()
        {
            IPackageDestination destination = null;

            IXidMLNode destinationNode = GetRootXidMLNode().SelectSingleNode("./Destination");

            if (destinationNode != null)
            {
                destination = PackagePartFactory.CreateDestination(RootNodeName, destinationNode);                

                DoDestinationHousekeeping(destination);
            }

            return destination;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The cast requires the factory to return an IENAEthernetPackageProperties. Any other type
        /// makes the as-cast yield null and the call throw NullReferenceException. The delegate
        /// lets edits made on the properties object reach this package.
        /// </summary>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as IENAEthernetPackageProperties).StoreParentComponent(this);

            (properties as IENAEthernetPackageProperties).UpdateDelegate = UpdatePropertiesDelegate;
        }

        /// <summary>
        /// Sets the parent and the update delegate so changes made through the source object are
        /// routed back to this package. The object must be an IENAEthernetPackageSource.
        /// </summary>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            (source as IENAEthernetPackageSource).StoreParentComponent(this);

            (source as IENAEthernetPackageSource).UpdateDelegate = UpdateSourceDelegate;
        }

        /// <summary>
        /// Same wiring as for the source. The object must be an IENAEthernetPackageDestination, or
        /// the as-cast gives null.
        /// </summary>
        private void DoDestinationHousekeeping(IPackageDestination destination)
        {
            (destination as IENAEthernetPackageDestination).StoreParentComponent(this);

            (destination as IENAEthernetPackageDestination).UpdateDelegate = UpdateDestinationDelegate;
        }

        #endregion

    }
}
