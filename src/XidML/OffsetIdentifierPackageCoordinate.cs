using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class provides a method to manage the 'Identifier' package coordinates.
    /// </summary>
    class OffsetIdentifierPackageCoordinate : PackageCoordinate, IXVIVEL.XidML.Packages.IOffsetIdentifierPackageCoordinate
    {
        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.OffsetIdentifierPackageCoordinate class.
        /// </summary>
        public OffsetIdentifierPackageCoordinate()
        {
            string defaultXML = "<Identifier/>";

            InitialiseWithXML(defaultXML);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.OffsetIdentifierPackageCoordinate class with the specified XML fragment.
        /// </summary>
        /// <param name="xml">A string of an XML fragment containing the element.</param>
        public OffsetIdentifierPackageCoordinate(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.OffsetIdentifierPackageCoordinate class with the specified XPath navigator
        /// object positioned at the element.
        /// </summary>
        /// <param name="navigator">An XPath navigator object positioned at the element.</param>
        public OffsetIdentifierPackageCoordinate(System.Xml.XPath.XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            IXVIVEL.XML.XMLNavigatorHelper navigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();

            navigatorHelper.SaveState(navigator);

            System.Xml.XPath.XPathNodeIterator iterator = navigator.Select(".");

            // Only an element named exactly "Identifier" is accepted; anything else throws before
            // any XML is read in.
            if ((iterator.Count == 0) || (iterator.Current.Name != "Identifier"))
            {
                throw new XidMLProcessingException();
            }

            // The reset before reading OuterXml makes the serialisation start at the saved
            // element.
            navigatorHelper.ResetState(navigator);

            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }
    }
}
