using System;

using System.Xml.XPath;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Represents an Calvitec XidML package component.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.Package" />
    /// <seealso cref="IXVIVEL.XidML.ICalvitecPackage" />
    internal class CalvitecPackage : Package, ICalvitecPackage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackage"/> class.
        /// </summary>
        public CalvitecPackage()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackage"/> class.
        /// </summary>
        /// <param name="rootElementName">Name of the root element.</param>
        /// <param name="componentName">Name of the component being created.</param>
        /// <param name="version">The schema version of the XidML used to create the package. Defaults to <see cref="SupportedXidMLVersions.V3_0_0"/></param>
        internal CalvitecPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackage"/> class.
        /// </summary>
        /// <param name="RootNavigator">The root navigator.</param>
        internal CalvitecPackage(XPathNavigator RootNavigator)
            : base(RootNavigator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackage"/> class.
        /// </summary>
        /// <param name="xmlFragment">The XML fragment for the object.</param>
        /// <exception cref="ArgumentException"/>
        public CalvitecPackage(string xmlFragment)
            : base(xmlFragment)
        {
        }

        /// <summary>
        /// Creates the package Calvitec location.
        /// </summary>
        /// <param name="packageLocation">The package location.</param>
        /// <returns></returns>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            #region CODE GUARDS
            // The location is rebuilt from the node's outer XML, so later edits to it do not reach
            // the package XML until an update delegate writes them back.
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }
            #endregion

            // Calvitec locations always carry two coordinates, the minor frame index and the word
            // offset, as set by the location constructor.
            var Location = new CalvitecPackageContentParameterLocation(packageLocation.OuterXml);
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

            // Housekeeping must follow construction so the mapping is linked to this package
            // before it is handed out.
            var Mapping = new CalvitecPackageParameterMapping(this, mappingNode, mXidMLVersion);

            DoPackageParameterMappingHouseKeeping(Mapping);

            return Mapping;
        }
    }
}
