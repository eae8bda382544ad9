using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// CAIS package; it has no properties node and builds CAIS-specific locations and mappings.
    /// </summary>
    internal class CAISPackage : Package, ICAISPackage
    {
        #region Constructors

        /// <summary>
        /// Constructor which creates an CAISPackage  from the pre - defined template
        /// </summary>
        public CAISPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
        }

        /// <summary>
        /// Constructor which creates an CAISPackage   from a known configuration specified as XML
        /// </summary>
        /// <param name="xml">The XML that describes the package</param>
        public CAISPackage(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(xml, version)
        {
        }

        /// <summary>
        /// Constructor which creates an CAISPackage  from an empty XidML structure using the specified RootElementName and ComponentName.
        /// </summary>
        /// <param name="rootElementName">The root element name</param>
        /// <param name="componentName">The component name</param>
        internal CAISPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Constructor which creates an CAISPackage  from an XPathNavigator.
        /// </summary>
        /// <param name="RootNavigator">The RootNavigator to use as the root of the Fti package</param>
        internal CAISPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0): base(RootNavigator, version)
        {
        }

        #endregion


        public override bool GetPropertiesNode(out IXidMLNode propertiesNode)
        {
            // Always reports no properties, whatever the XML contains.
            propertiesNode = null;
            return false;
        }

        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location is built from a copy of the node's XML.
            IPackageContentLocation location = new CAISPackageContentParameterLocation(packageLocation.OuterXml);

            return location;
        }


        protected override IXVIVEL.XidML.Packages.IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // Create a new parameter mapping using the supplied map node.
            var mapping = new Packages.CAISPackageParameterMapping(this, mappingNode, mXidMLVersion);

            // Add any required state information
            DoPackageParameterMappingHouseKeeping(mapping);

            // The mapping is returned after housekeeping has attached its state.
            return mapping;
        }
    }
}
