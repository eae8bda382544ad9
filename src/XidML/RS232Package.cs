using System;
using System.Xml.XPath;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Represents an RS232 XidML package component.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.Package" />
    /// <seealso cref="IXVIVEL.XidML.IRS232Package" />
    internal class RS232Package : Package, IRS232Package
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RS232Package"/> class.
        /// </summary>
        internal RS232Package()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232Package"/> class.
        /// </summary>
        /// <param name="rootElementName">Name of the root element.</param>
        /// <param name="componentName">Name of the component being created.</param>
        /// <param name="version">The schema version of the XidML used to create the package. Defaults to <see cref="SupportedXidMLVersions.V3_0_0"/></param>
        internal RS232Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232Package"/> class.
        /// </summary>
        /// <param name="RootNavigator">The root navigator.</param>
        internal RS232Package(XPathNavigator RootNavigator)
            : base(RootNavigator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232Package"/> class.
        /// </summary>
        /// <param name="xmlFragment">The XML fragment for the object.</param>
        /// <exception cref="ArgumentException"/>
        internal RS232Package(string xmlFragment)
            : base(xmlFragment)
        {
        }

        /// <summary>
        /// Gets the RS232 properties.
        /// </summary>
        /// <returns></returns>
        protected override IPackageProperties GetProperties()
        {
            IPackageProperties Properties = null;

            var Node = GetRootXidMLNode().SelectSingleNode(@"./Properties");
            if (Node != null)
            {
                // The factory picks the concrete properties type from the package root name, so
                // RS232 packages get RS232PackageProperties.
                Properties = PackagePartFactory.CreateProperties(RootNodeName, Node);
                // Housekeeping must come after creation so edits to the returned properties reach
                // this package.
                DoPropertiesHousekeeping(Properties);
            }

            return Properties;
        }


        /// <summary>
        /// Creates the package RS232 location.
        /// </summary>
        /// <param name="packageLocation">The package location.</param>
        /// <returns></returns>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            #region CODE GUARDS
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }
            #endregion

            // Each call builds a new location from a copy of the node's XML.
            var Location = new RS232PackageContentParameterLocation(packageLocation.OuterXml);
            return Location;
        }

        /// <summary>
        /// Creates the package parameter mapping.
        /// </summary>
        /// <param name="mappingNode">The mapping node.</param>
        /// <returns></returns>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            #region CODE GUARDS
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }
            #endregion

            // Housekeeping after construction links the mapping back to this package.
            var Mapping = new RS232PackageParameterMapping(this, mappingNode, mXidMLVersion);

            DoPackageParameterMappingHouseKeeping(Mapping);

            return Mapping;
        }

        /// <summary>
        /// Does the properties housekeeping.
        /// </summary>
        /// <param name="properties">The properties.</param>
        private void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            // The cast assumes the factory returned RS232PackageProperties; any other type would
            // fail on the next call.
            var Properties = properties as RS232PackageProperties;
           
            //// assign parent
            Properties.StoreParentComponent(this);

            //// assign an update delegate
            // this delegate is passed into the properties and all subsequent child objects
            // so that when updates occur any higher level delegates can be updated - in the 
            // case below the properties update delegate is called whenever any aspect of
            // the properties haas been changed - could be a change to the bytes per package value
            // or to the composition of the start or stop sequence identifiers
            Properties.UpdateDelegate = UpdatePropertiesDelegate;
        }
    }
}
