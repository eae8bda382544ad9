using IXVIVEL.XML;
using IXVIVEL.XidML.Descriptors;
using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A package of CAN bus messages. It holds at most one Properties element and creates CAN bus
    /// specific locations and parameter mappings.
    /// </summary>
    internal class CANBusMessagePackage : Package, ICANBusMessagePackage
    {
        #region [ Construction ]
        public CANBusMessagePackage()
            : base(SupportedXidMLVersions.V3_0_0)
        {
            // Starts from the descriptor's default package XML; the other constructors take the
            // XML they are given.
            string xml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.CANBusMesage).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        public CANBusMessagePackage(string xml)
            : base(xml, SupportedXidMLVersions.V3_0_0)
        {
            // Do nothing...
        }

        internal CANBusMessagePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
            // Do nothing...
        }

        /// <summary>
        /// Ctor - generally only used by the XidMLFactory and ourselves.
        /// </summary>
        internal CANBusMessagePackage(XPathNavigator rootNavigator)
            : base(rootNavigator, SupportedXidMLVersions.V3_0_0)
        {
            // Do nothing...
        }

        #endregion

        #region [ Implementation ]

        /// <summary>
        /// Adds the default Properties element. There can be only one per package, so a second call
        /// throws before anything is appended.
        /// </summary>
        public ICANBusMessagePackageProperties AddProperties()
        {
            // Make sure that we don't already have one
            if (PropertiesNodeExists())
            {
                throw new CANBusMessagePropertiesNodeAlreadyExistsException();
            }

            // Get the packages XML from XidML descriptions and append to our own - we need a descriptor that matches the PackageType 
            // that we are currently representing.
            string xml = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.CANBusMesage).GetDefaultXML();
            // The descriptor XML is added to the tree first; GetProperties then reads it back as
            // an object.
            IXidMLNode createdNode = GetRootXidMLNode().AppendXMLTree(xml);

            // Create an object from the descriptions and copy its node contents into our Xml
            ICANBusMessagePackageProperties props = GetProperties() as ICANBusMessagePackageProperties;

            // Do some housekeeping - parent passing etc...
            DoPropertiesHousekeeping(props);

            Update();

            return (props);
        }

        /// <summary>
        /// An empty handler; identifier changes made here have no effect on the package.
        /// </summary>
        internal void UpdateIdentifierDelegate(ICANBusMessageIdentifier identifer)
        {
            // Do nothing...
        }

        protected IXidMLNode GetPropertiesNode()
        {
            return (GetNodeAtXPath("./Properties"));
        }

        protected bool PropertiesNodeExists()
        {
            return (GetPropertiesNode() != null);
        }

        /// <summary>
        /// The casts throw on any other IPackageProperties implementation.
        /// </summary>
        protected void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as CANBusMessagePackageProperties).StoreParentComponent(this);
            (properties as CANBusMessagePackageProperties).UpdateDelegate = new Package.PropertiesUpdateDelegate(UpdatePropertiesDelegate);
        }

        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location is built from a copy of the node's XML. Edits to it reach the package
            // only through its own update path.
            IPackageContentLocation location = new CANBusMessagePackageContentParameterLocation(packageLocation.OuterXml);
            return (location);
        }

        protected override IXVIVEL.XidML.Packages.IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // Mappings are created with this package's XidML version, so that version matches the
            // document.
            IXVIVEL.XidML.Packages.CANBusPackageParameterMapping mapping = new IXVIVEL.XidML.Packages.CANBusPackageParameterMapping(this, mappingNode, mXidMLVersion);

            // Do some house keeping (Location needs our packagemapping, ect)
            DoPackageParameterMappingHouseKeeping(mapping);

            return (mapping);
        }

        #endregion
    }
}
