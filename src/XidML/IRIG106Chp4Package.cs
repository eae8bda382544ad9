/*
 * Adapts the generic package to IRIG 106 Chapter 4 content by supplying the Ch4-specific parts
 * that the base class requests through overrides. A package is built in one of two ways: it
 * forwards XML, a navigator, or element and component names to the base constructor, or it loads
 * the descriptor's default Ch4 package XML. The factory overrides turn mapping nodes into Ch4
 * content locations, fill-value mappings and parameter mappings. Both kinds of mapping go through
 * the base housekeeping before they are returned. Each constructor defaults the XidML version to
 * V3_0_0.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    #region IRIG106Chp4Package
    class IRIG106Chp4Package : Package, IIRIG106Chp4Package
    {
        #region Construction/Initialisation


        /// <summary>
        /// Starts from the descriptor's default IRIG 106 Ch4 package XML.
        /// </summary>
        internal IRIG106Chp4Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            //! Get the XidML package descriptor
            string xml = XidMLObject.mXidMLDescriptor.
                GetPackageDescriptor().GetDescriptor(
                            IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch4).GetDefaultXML();

            // The default XML is loaded in the body, after base(version) has run. The other
            // constructors leave initialisation to the base constructor they call.
            InitialiseWithXML(xml);
        }
        internal IRIG106Chp4Package(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        {
        }
        internal IRIG106Chp4Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            :base(rootElementName,componentName, version)
        {       
        }

        internal IRIG106Chp4Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter calls GetProperties on every read, and this class keeps no copy of the
        /// result.
        /// </summary>
        public override IPackageProperties Properties
        {
            get
            {
                return GetProperties();
            }
        }

        #endregion

        #region Methods

        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            // A null node is rejected here, before OuterXml is read.
            if (packageLocation == null)
                throw new ArgumentNullException("packageLocation");

            // Builds from OuterXml, so the location is a detached copy of the mapping node.
            IPackageContentLocation contentLocation =
                new IRIG106Chp4PackageContentLocation(packageLocation.OuterXml);
            return contentLocation;
        }
        protected override IPackageFillValueMapping CreateFillValueMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            // The lambda captures this factory and calls it whenever the mapping needs a location
            // for a node.
            if (mappingNode == null)
                throw new ArgumentNullException("mappingNode");

            //Get the package part factory
            XidMLPackagePartFactory Factory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;

            // Fill-value locations come from the part factory as IRIG106Ch4 locations, using
            // this package's own XidML version, as the parameter mappings do.
            PackageFillValueMapping mapping = new PackageFillValueMapping(this, mappingNode,
                 n => Factory.CreatePackageLocation(PackageTypes.IRIG106Ch4,n), mXidMLVersion);

            // The mapping is wired up by the base housekeeping before the caller receives it, as
            // parameter mappings are below.
            DoPackageFillValueMappingHouseKeeping(mapping);

            return mapping;
        }
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
                throw new ArgumentNullException("mappingNode");

            // Parameter mappings use this package's own XidML version.
            IRIG106Chp4PackageParameterMapping mapping =
                new IRIG106Chp4PackageParameterMapping(this, mappingNode, mXidMLVersion);

            DoPackageParameterMappingHouseKeeping(mapping);
            return mapping;
        }

        #endregion
    }
    #endregion
}
