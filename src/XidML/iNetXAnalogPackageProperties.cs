/*
 * Holds the Properties section of an iNET-X analog package on top of the shared
 * iNetXPackageProperties behaviour. It can be loaded from the descriptor's default XML, from an
 * XML string, from a navigator, or from a XidML node. The last two position themselves on the
 * Properties element.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    internal class iNetXAnalogPackageProperties : iNetXPackageProperties, IiNetXPlacedPackageProperties
    {
        internal iNetXAnalogPackageProperties() : base()
        {
            // With no source supplied, the default Properties XML for the xNetAnalog package type
            // is taken from the package-part descriptor.
            string defaultXml = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.xNetAnalog).GetDefaultXML();
            InitialiseWithXML(defaultXml);
        }

        // Constructor.
        internal iNetXAnalogPackageProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        // Constructor.
        internal iNetXAnalogPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            InitialiseWithNavigator(navigator, "Properties");
        }

        // Constructor.
        internal iNetXAnalogPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            // The navigator comes from the node's RootNavigator, so the node must be a XidMLNode
            // for this to work.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");
        }
    }
}
