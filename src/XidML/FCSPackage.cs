using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class provides an interface to a XidML 'FTI' Type FTI package
    /// </summary>
    class FCSPackage : Package, IFCSPackage
    {
        /// <summary>
        /// Create a M-Type FCS instance of the Package class
        /// </summary>
        public FCSPackage()
            : base()
        {
        }

        /// <summary>
        /// Create a M-Type FCS instance of the Package class with the given data
        /// </summary>
        public FCSPackage(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Creates an instance of M-Type FCS Package with the specified parameter values.
        /// </summary>
        /// <param name="rootElementName">Expecting 'package'</param>
        internal FCSPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Construct a Package using the specified element XmlNode object as element <packagename> in the resulting XML
        /// from which the properties are retrieved
        /// </summary>
        /// <param name="RootNavigator">An XPathNavigator object that points to <package> element</param>
        internal FCSPackage(System.Xml.XPath.XPathNavigator RootNavigator)
            : base(RootNavigator)
        {
        }

        /// <summary>
        /// Create XidML package location specific to FCS Package
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // FCS packages use FCS parameter locations, built from a copy of the node's XML text.
            IPackageContentLocation newPackageLocation = new FCSPackageContentParameterLocation(packageLocation.OuterXml);
            return newPackageLocation;
        }

        #region protected developer methods

        /// <summary>
        /// Create an FTI FCSPackage specific parameter mapping
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // Housekeeping ties the mapping to this package before it is returned.
            FCSPackageParameterMapping newMapping = new FCSPackageParameterMapping(this, mappingNode, mXidMLVersion);

            DoPackageParameterMappingHouseKeeping(newMapping);

            return newMapping;
        }
        #endregion
    }
}
