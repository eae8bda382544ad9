using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class provides an interface to a XidML 'FTI' Type FTI package
    /// </summary>
    class FireWirePackage : Package, IFireWirePackage
    {
        /// <summary>
        /// Create a FTI instance of the Package class
        /// </summary>
        internal FireWirePackage()
            : base()
        {
        }
        
        /// <summary>
        /// Create a FTI instance of the Package class with the given data
        /// </summary>
        internal FireWirePackage(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Creates an instance of FTI Package with the specified parameter values.
        /// </summary>
        /// <param name="rootElementName">Expecting 'package'</param>
        internal FireWirePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Construct a Package using the specified element XmlNode object as element <packagename> in the resulting XML
        /// from which the properties are retrieved
        /// </summary>
        /// <param name="RootNavigator">An XPathNavigator object that points to <package> element</param>
        internal FireWirePackage(System.Xml.XPath.XPathNavigator RootNavigator)
            : base(RootNavigator)
        {
        }

        /// <summary>
        /// Create XidML package location specific to M-Type FTI Package
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // FireWire packages use FireWire parameter locations, built from a copy of the node's
            // XML text.
            IPackageContentLocation newPackageLocation = new FireWirePackageContentParameterLocation(packageLocation.OuterXml);
            
            return newPackageLocation;
        }

        #region protected developer methods

        /// <summary>
        /// Create an FTI FirewirePackage specific parameter mapping
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // Housekeeping ties the mapping to this package before it is returned.
            FireWirePackageParameterMapping newMapping = new FireWirePackageParameterMapping(this, mappingNode, mXidMLVersion);

            DoPackageParameterMappingHouseKeeping(newMapping);
            
            return newMapping;
        }
        #endregion
    }
}
