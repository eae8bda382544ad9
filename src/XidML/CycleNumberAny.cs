using System;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides a method to create a cycle number specification that matches any cycle number. 
    /// </summary>
    class CycleNumberAny : XidMLObject, ICycleNumberSpecification
    {
        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.CycleNumberAny class.
        /// </summary>
        internal CycleNumberAny()
        {
            // The default is an empty Any element, which matches any cycle number.
            string defaultXML = "<Any/>";
            InitialiseWithXML(defaultXML);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.CycleNumberAny class with the specified XML fragment.
        /// </summary>
        /// <param name="xml">A string of the element.</param>
        internal CycleNumberAny(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.CycleNumberAny class with the specified navigator positioned
        /// at the element.
        /// </summary>
        /// <param name="navigator">An XPath navigator object positioned at the element.</param>
        internal CycleNumberAny(System.Xml.XPath.XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            IXVIVEL.XML.XMLNavigatorHelper navigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();
            // The navigator position is saved so the caller's navigator ends where it started.
            navigatorHelper.SaveState(navigator);

            if (navigator.Name != "Any")
            {
                // On this throw the navigator is not reset, but the checks above do not move it.
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.CycleNumberAny class based on a specified XidML node object.
        /// </summary>
        /// <param name="rootXidMLNode">An IXVIVEL.XidML.IXidMLNode object that points to the element.</param>
        internal CycleNumberAny(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The cast assumes the node is a XidMLNode; any other IXidMLNode makes this a null
            // reference.
            System.Xml.XPath.XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            IXVIVEL.XML.XMLNavigatorHelper navigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // Only an element named exactly "Any" is accepted.
            if (navigator.Name != "Any")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }
    }
}
