/*
 * Represents a CCDL package that never reports a Properties element. It builds CCDL-specific
 * location and parameter-mapping objects from nodes passed in by the base Package. All four
 * constructors defer entirely to the base class and fix the XidML version to 3.0.0 unless the
 * caller gives another.
 */
using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    class CCDLPackage : Package, ICCDLPackage
    {
        #region [ Construction ]

        internal CCDLPackage()
            : base(SupportedXidMLVersions.V3_0_0)
        {
            // Do nothing...
        }

        internal CCDLPackage(string xml)
            : base(xml, SupportedXidMLVersions.V3_0_0)
        {
            // Do nothing...
        }

        internal CCDLPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
            // Do nothing...
        }

        /// <summary>
        /// Ctor - generally only used by the XidMLFactory and ourselves.
        /// </summary>
        internal CCDLPackage(XPathNavigator RootNavigator)
            : base(RootNavigator, SupportedXidMLVersions.V3_0_0)
        {
            // Do nothing...
        }

        #endregion

        #region [ ICCDLPackage Members ]

        /// <summary>
        /// Always returns false with a null node, whatever the package XML contains.
        /// </summary>
        public override Boolean GetPropertiesNode(out IXidMLNode propertiesNode)
        {
            propertiesNode = null;
            return (false);
        }

        #endregion

        #region [ Implementation ]

        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location is initialised from the node's OuterXml string rather than from the
            // node itself.
            var location = new CCDLPackageContentLocation(packageLocation.OuterXml);
            return (location);
        }

        protected override IXVIVEL.XidML.Packages.IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // The mapping gets this package and its XidML version before the shared housekeeping
            // links it back to the package.
            IXVIVEL.XidML.Packages.IPackageParameterMapping mapping = new IXVIVEL.XidML.Packages.CCDLPackageParameterMapping(this, mappingNode, mXidMLVersion);

            // Do some house keeping (Location needs our packagemapping, ect)
            DoPackageParameterMappingHouseKeeping(mapping);

            return (mapping);
        }
        #endregion
    }
}
