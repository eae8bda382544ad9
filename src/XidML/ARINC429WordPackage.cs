using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Single ARINC 429 word package; unlike the block package it exposes label, SSM and SDI
    /// properties and links them back to itself.
    /// </summary>
    internal class ARINC429WordPackage : Package, IARINC429WordPackage
    {
        #region Constructors

        /// <summary>
        /// Constructor which creates an ARINC429WordPackage  from the pre - defined template
        /// </summary>
        /// <param name="version">Specifies the version of XidML to use</param>
        internal ARINC429WordPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // Create from template XML
            string templateXML = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.ARINC429Word).GetDefaultXML();
            // The ARINC429Word template replaces the base structure, so a new package always
            // starts with the default word XML.
            InitialiseWithXML(templateXML);
        }


        /// <summary>
        /// Constructor which creates an ARINC429WordPackage   from a known configuration specified as XML
        /// </summary>
        /// <param name="xml">The XML that describes the package</param>
        internal ARINC429WordPackage(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        {
        }


        /// <summary>
        /// Constructor which creates an ARINC429WordPackage  from an empty XidML structure using the specified RootElementName and ComponentName.
        /// </summary>
        /// <param name="rootElementName">The root element name</param>
        /// <param name="componentName">The component name</param>
        internal ARINC429WordPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Constructor which creates an ARINC429WordPackage  from an XPathNavigator.
        /// </summary>
        /// <param name="RootNavigator">The RootNavigator to use as the root of the Fti package</param>
        internal ARINC429WordPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        #endregion
        /// <summary>
        /// Creates a PackageContentLocation 
        /// </summary>
        /// <param name="packageLocation">The PackageContentLocation node to use</param>
        /// <returns>A valid Locaion package</returns>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location works on a copy of the node's XML, not on the node itself.
            IPackageContentLocation location = new ARINC429WordPackageContentLocation(packageLocation.OuterXml);

            return location;
        }


        protected override IXVIVEL.XidML.Packages.IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                // Checked first so no mapping is created or housekept for a null node.
                throw new ArgumentNullException("mappingNode");
            }

            // Create a new parameter mapping using the supplied map node.
            var mapping = new Packages.ARINC429WordPackageParameterMapping(this, mappingNode, mXidMLVersion);

            // Add any required state information
            DoPackageParameterMappingHouseKeeping(mapping);

            return mapping;
        }

        #region OverRides

        /// <summary>
        /// Gets a node of XidML of the Properties XPath for the RootNavigator (if it exists)
        /// </summary>
        /// <returns>May be null if no properties exist</returns>
        protected override IPackageProperties GetProperties()
        {
            IXidMLNode propertiesNode;
            IPackageProperties properties = null;
            // The properties element is optional; when absent the method returns null rather than
            // creating one.
            propertiesNode = GetRootXidMLNode().SelectSingleNode("./" + XidMLFixedStrings.PackagePropertiesPathName);
            if (propertiesNode != null)
            {
                properties = PackagePartFactory.CreateProperties(RootNodeName, propertiesNode);
                // Housekeeping must run before properties are returned, otherwise edits to them
                // would not update this package.
                DoPropertiesHousekeeping(properties);
            }
            return properties;
        }
        #endregion

        #region Additional Methods

        /// <summary>
        /// The cast assumes the factory returns ARINC429WordPackageProperties for this package; any
        /// other type would make this throw.
        /// </summary>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as ARINC429WordPackageProperties).StoreParentComponent(this);
            (properties as ARINC429WordPackageProperties).UpdateDelegate = UpdatePropertiesDelegate;
        }
        #endregion
    }
}
