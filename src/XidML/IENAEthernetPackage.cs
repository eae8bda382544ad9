using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to represent a packet element.
    /// </summary>
    internal class IENAEthernetPackage : Package
      , IIENAEthernetPackage
    {
        #region Constructors and Destructor
        /// <summary>
        /// Internal constructor used when we want to create a new Packet object.
        /// </summary>
        internal IENAEthernetPackage()
            : base(SupportedXidMLVersions.V3_0_0)
        {
            // The default package XML comes from the IENAEthernetUDPBasic package descriptor, and the
            // package is fixed at XidML version V3_0_0.
            string xml = XidMLObject.mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.IENAEthernetUDPBasic).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new Packet object.
        /// </summary>
        internal IENAEthernetPackage(string xml)
            : base(xml, SupportedXidMLVersions.V3_0_0)
        {
        }

        /// <summary>
        /// Internal constructor used when we want to create a new Packet object.
        /// </summary>
        internal IENAEthernetPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Internal constructor used when we want to create a new Packet object.
        /// </summary>
        internal IENAEthernetPackage(XPathNavigator RootNavigator)
            : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
        {
        }
        #endregion

        #region Component Specific

        /// <summary>
        /// Every Location node in this package is wrapped as an IENA Ethernet content location,
        /// built from a copy of the node's outer XML.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            IPackageContentLocation location = new IENAEthernetPackageContentocation(packageLocation.OuterXml);
            return location;
        }

        #endregion

        /// <summary>
        /// Add a Source node on to a Packet object.
        /// </summary>
        public IIENAEthernetPackageSource AddSource()
        {
            return AddSource(PackageTypes.IENAEthernetUDPBasic);
        }

        /// <summary>
        /// The packageType argument is ignored; IENAEthernetUDPBasic is always used. Housekeeping runs only
        /// when the created endpoint has the IENA source interface.
        /// </summary>
        internal IIENAEthernetPackageSource AddSource(PackageTypes packageType)
        {
            // A result that is not an IIENAEthernetPackageSource becomes null through the "as"
            // cast and is returned as null.
            var source = NetworkEndpointHelper.AddSource(GetRootXidMLNode(), PackageTypes.IENAEthernetUDPBasic, SupportedXidMLVersions.V3_0_0) as IIENAEthernetPackageSource;
            if (source != null)
            {
                DoSourceHousekeeping(source);
            }
            return source;
        }

        /// <summary>
        /// Adds a Destination node to this Packet.
        /// </summary>
        public IIENAEthernetPackageDestination AddDestination()
        {
            return AddDestination(PackageTypes.IENAEthernetUDPBasic);
        }

        internal IIENAEthernetPackageDestination AddDestination(PackageTypes packageType)
        {
            // As with AddSource, packageType is ignored and a non-IENA result becomes null.
            var destination = NetworkEndpointHelper.AddDestination(GetRootXidMLNode(), PackageTypes.IENAEthernetUDPBasic, SupportedXidMLVersions.V3_0_0) as IIENAEthernetPackageDestination;
            if (destination != null)
            {
                DoDestinationHousekeeping(destination);
            }
            return destination;
        }

        protected override IPackageSource GetSource()
        {
            // Endpoints are looked up under the "IENA-Ethernet-UDP-Basic" name. Each lookup
            // returns a fresh wrapper, so housekeeping is repeated on every call to wire it back
            // to this package.
            IPackageSource source = NetworkEndpointHelper.GetSource(GetRootXidMLNode(), "IENA-Ethernet-UDP-Basic");
            if (source != null)
            {
                DoSourceHousekeeping(source);
            }
            return source;
        }

        protected override IPackageDestination GetDestination()
        {
            IPackageDestination destination = NetworkEndpointHelper.GetDestination(GetRootXidMLNode(), "IENA-Ethernet-UDP-Basic");
            if (destination != null)
            {
                DoDestinationHousekeeping(destination);
            }
            return destination;
        }

        /// <summary>
        /// Removes the single source element from this packet.
        /// </summary>
        public void RemoveSource()
        {
            // Removing an absent source throws rather than doing nothing.
            if (!HasSource)
            {
                // Nothing to remove 
                throw new PackageSourceDoesNotExistException();
            }
            // Only the first Source element is removed; Update then propagates the change.
            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
            Update();
        }

        /// <summary>
        /// Removes the single destination element from this packet.
        /// </summary>
        public void RemoveDestination()
        {
            if (!HasDestination)
            {
                // Nothing to remove 
                throw new PackageDestinationDoesNotExistException();
            }
            GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
            Update();
        }

        public override IPackageSource Source
        {
            get
            {
                return GetSource();
            }
        }


        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }
            // Mappings carry this package and its XidML version so their edits can reach the
            // package.
            var mapping = new IENAEthernetPackageParameterMapping(this, mappingNode, mXidMLVersion);
            DoPackageParameterMappingHouseKeeping(mapping);
            return mapping;
        }

        protected override IPackageProperties GetProperties()
        {
            IPackageProperties properties = null;
            IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");
            if (propertiesNode != null)
            {
                // Returns null when there is no Properties element; otherwise the wrapper is
                // linked back to this package.
                properties = PackagePartFactory.CreateProperties(RootNodeName, propertiesNode);
                DoPropertiesHousekeeping(properties);
            }
            return properties;
        }

        /// <summary>
        /// The casts assume the factories return the IENA concrete classes; any other type causes a
        /// NullReferenceException here.
        /// </summary>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as IENAEthernetPackageProperties).StoreParentComponent(this);
            (properties as IENAEthernetPackageProperties).UpdateDelegate = new PropertiesUpdateDelegate(UpdatePropertiesDelegate);
        }

        /// <summary>
        /// Linking the wrapper to this package and setting its update delegate are what let edits
        /// made through the wrapper reach the package XML.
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

    }
}
