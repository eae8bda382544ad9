using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Block package of ARINC 429 words; it supplies block-specific location and mapping objects
    /// and reports whether parameters are placed contiguously.
    /// </summary>
    internal class ARINC429BlockPackage : Package, IARINC429BlockPackage
    {
        #region Constructors

        /// <summary>
        /// Constructor which creates an ARINC429BlockPackage  from the pre - defined template
        /// </summary>
        /// <param name="version">Specifies the version of XidML to use</param>
        internal ARINC429BlockPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // Create from template XML
            string templateXML = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.ARINC429Block).GetDefaultXML();
            // The template XML replaces whatever the base constructor set up, so the package
            // starts from the ARINC429Block default rather than an empty structure.
            InitialiseWithXML(templateXML);
        }


        /// <summary>
        /// Constructor which creates an ARINC429BlockPackage   from a known configuration specified as XML
        /// </summary>
        /// <param name="xml">The XML that describes the package</param>
        internal ARINC429BlockPackage(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        {
        }


        /// <summary>
        /// Constructor which creates an ARINC429BlockPackage  from an empty XidML structure using the specified RootElementName and ComponentName.
        /// </summary>
        /// <param name="rootElementName">The root element name</param>
        /// <param name="componentName">The component name</param>
        internal ARINC429BlockPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Constructor which creates an ARINC429BlockPackage  from an XPathNavigator.
        /// </summary>
        /// <param name="RootNavigator">The RootNavigator to use as the root of the Fti package</param>
        internal ARINC429BlockPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }
        #endregion

 
        /// <summary>
        /// Determine if  ARINC 429 Block Offset, Used, Holes will be located contiguously thus FSW can predetermine the location of a parameter
        /// </summary>
        /// <returns>True: Words Located Contiguously, False : Not necessarily contiguous location</returns>
        protected override bool GetPlaceParametersContiguously()
        {
            // The value comes from the shared package schema defaults, not from this package's
            // XML, so changing it affects every package that reads the same default.
            return SchemaDefaults.xNetPackageSchemaDefaults.PlaceParametersContiguously;
        }

        /// <summary>
        /// Creates a PackageContentLocation 
        /// </summary>
        /// <param name="packageLocation">The PackageContentLocation node to use</param>
        /// <returns>A valid Locaion package</returns>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                // Checked before OuterXml is read so a null node reports the argument name instead
                // of a null dereference.
                throw new ArgumentNullException("packageLocation");
            }

            // The location is built from a copy of the node's XML, so later edits to the location
            // do not write back to the node passed in.
            IPackageContentLocation location = new ARINC429BlockPackageContentLocation(packageLocation.OuterXml);

            return location;
        }

        protected override IXVIVEL.XidML.Packages.IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                // Rejected up front so no half-built mapping reaches the housekeeping step.
                throw new ArgumentNullException("mappingNode");
            }

            // Create a new parameter mapping using the supplied map node.
            var mapping = new Packages.ARINC429BlockPackageParameterMapping(this, mappingNode, mXidMLVersion);

            // Add any required state information
            DoPackageParameterMappingHouseKeeping(mapping);

            // Housekeeping has already attached state to the mapping, so callers receive it ready
            // to use.
            return mapping;
        }
    }

}
