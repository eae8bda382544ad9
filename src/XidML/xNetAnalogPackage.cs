/*
 * Represents an iNET-X analog package on top of xNetPackgeBase. It reports the subtype Analog, and
 * it creates sources and destinations for the xNetAnalog package type. Its properties are read
 * through the placed-package properties wrapper, which is linked back to this package so that
 * edits can update it.
 */
using IXVIVEL.XML;
using System.Xml.XPath;
using System.Xml.Schema;
using IXVIVEL.Common;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    internal class xNetAnalogPackage : xNetPackgeBase, IiNetXPlacedPackage
    {
        internal xNetAnalogPackage(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            // The default-constructed package is filled from the xNetAnalog template in the
            // package descriptor, which is the same type used when adding sources and
            // destinations.
            string defaultXml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.xNetAnalog).GetDefaultXML();

            InitialiseWithXML(defaultXml);
        }

        /// <summary>
        /// Used by the factory, which supplies only the root element name and component name. The
        /// XML content is attached later through StoreRootNode.
        /// </summary>
        internal xNetAnalogPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
        {

        }

        // Constructor.
        internal xNetAnalogPackage(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        // Constructor.
        internal xNetAnalogPackage(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(xmlFragment, version)
        {
        }

        /// <summary>
        /// Add a new iNET-X source.
        /// </summary>
        /// <returns></returns>
        public override IiNetXPackageSource AddSource()
        {
            return AddSource(PackageTypes.xNetAnalog);
        }
    
        /// <summary>
        /// Add a new iNET-X destination.
        /// </summary>
        /// <returns></returns>
        public override IiNetXPackageDestination AddDestination()
        {
            return AddDestination(PackageTypes.xNetAnalog);
        }

        /// <summary>
        /// Returns the same name that the factory matches under Properties/Format to create this
        /// class.
        /// </summary>
        protected override string GetSubtype()
        {
            return "Analog";
        }

        protected override IPackageProperties GetProperties()
        {
            IPackageProperties properties = null;

            IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");

            if (propertiesNode != null)
            {
                // The placed-package properties class wraps the Properties node.
                // StoreParentComponent links it to this package so that changes made through it
                // can be pushed back.
                properties = new iNetXPlacedPackageProperties(propertiesNode);
                ((XidMLObject)properties).StoreParentComponent(this);
            }

            // Returns null when the package has no Properties element.
            return properties;
        }
    }
}
