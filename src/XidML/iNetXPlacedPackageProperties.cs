/*
 * Holds the properties of an iNET-X placed package, and is also what the Analog package returns as
 * its properties. Each constructor loads XML from a different source (descriptor default, raw
 * text, navigator or node) and adds no members beyond the base class and the placed-package
 * interface.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    // Class to represent an iNET-X package type that is placed into an image.
    internal class iNetXPlacedPackageProperties : iNetXPackageProperties, IiNetXPlacedPackageProperties
    {
        internal iNetXPlacedPackageProperties() : base()
        {
            // Starts from the descriptor's default XML for the placed package type.
            string defaultXml = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.xNetPlaced).GetDefaultXML();
            InitialiseWithXML(defaultXml);
        }

        // Constructor.
        internal iNetXPlacedPackageProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        // Constructor.
        internal iNetXPlacedPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            // The navigator is initialised against its Properties element.
            InitialiseWithNavigator(navigator, "Properties");
        }

        // Constructor.
        internal iNetXPlacedPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            // A node that is not a XidMLNode makes the as-cast null, so reading RootNavigator
            // throws NullReferenceException.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");
        }
    }
}
