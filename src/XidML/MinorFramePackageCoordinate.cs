using System;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class provides a method to manage the 'MinorFrame' package coordinates.
    /// </summary>
    class MinorFramePackageCoordinate : PackageCoordinate
    {
        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MinorFramePackageCoordinate class.
        /// </summary>
        public MinorFramePackageCoordinate()
        {
            string defaultXML = "<MinorFrame/>";

            InitialiseWithXML(defaultXML);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MinorFramePackageCoordinate class with the specified XML fragment.
        /// </summary>
        /// <param name="xml">A string of an XML fragment containing the element.</param>
        public MinorFramePackageCoordinate(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MinorFramePackageCoordinate class with the specified XPath navigator
        /// object positioned at the element.
        /// </summary>
        /// <param name="navigator">An XPath navigator object positioned at the element.</param>
        public MinorFramePackageCoordinate(System.Xml.XPath.XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            IXVIVEL.XML.XMLNavigatorHelper navigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();

            navigatorHelper.SaveState(navigator);

            System.Xml.XPath.XPathNodeIterator iterator = navigator.Select(".");

            // Select(".") gives the current node; its iterator is read before MoveNext, so Current
            // is still the context node.
            if ((iterator.Count == 0) || (iterator.Current.Name != "MinorFrame"))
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
