/*
 * Wraps a ContentIdentifier element that holds two integer children: the number of bits in the
 * content identifier and the default number of data bits. A new instance builds a minimal element
 * with both children empty. The other constructors copy the serialized text of an XML string, a
 * navigator or a node; the navigator and node forms first check that the element is named
 * ContentIdentifier. Both values are read-only here and are parsed from the child text each time
 * they are read.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.Localization;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to represent a content identifier element.
    /// </summary>
    internal class IENAEthernetContentIdentifier : XidMLObject
      , IIENAEthernetContentIdentifier
    {
        #region Constructors and Destructor
        /// <summary>
        /// Internal constructor used when we want to create a new ContentIdentifier object.
        /// </summary>
        internal IENAEthernetContentIdentifier()
        {
            // The default element holds both children empty, so a value has to come from XML
            // supplied to the other constructors.
            string xml = "<ContentIdentifier>";
            xml += "    <NumberOfBitsInContentIdentifier/>";
            xml += "<DefaultNumberOfDataBits/>";
            xml += "</ContentIdentifier>";
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new ContentIdentifier object.
        /// </summary>
        internal IENAEthernetContentIdentifier(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new ContentIdentifier object.
        /// </summary>
        internal IENAEthernetContentIdentifier(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // The name test is made on the navigator's current node and throws before any XML is
            // copied; the navigator is restored only on the success path.
            if (navigator.Name != "ContentIdentifier")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'ContentIdentifier' element"));
            }

            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new ContentIdentifier object.
        /// </summary>
        internal IENAEthernetContentIdentifier(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The node is cast to XidMLNode to reach its RootNavigator, and the new object is then
            // built from that element's OuterXml text rather than from the navigator itself.
            XPathNavigator rootNav = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(rootNav);

            // A null root navigator and an element of another name both end in the same
            // XidMLProcessingException.
            if ((rootNav == null) ||
                  (rootNav.Name != "ContentIdentifier"))
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'ContentIdentifier' element"));
            }

            InitialiseWithXML(rootNav.OuterXml);

            navigatorHelper.ResetState(rootNav);
        }
        #endregion

        public int NumberOfBitsInContentIdentifier
        {
            get
            {
                // GetValueAtXPath returns null when the child is missing, giving 0. Text that is
                // present is parsed with int.Parse, so a non-numeric value throws FormatException.
                int numberOfbits = 0;
                string numberOfbitsStr = GetValueAtXPath("./NumberOfBitsInContentIdentifier");
                if (numberOfbitsStr != null)
                {
                    numberOfbits = int.Parse(numberOfbitsStr);
                }
                return numberOfbits;
            }
        }

        public int DefaultNumberOfDataBits
        {
            get
            {
                int numberOfBits = 0;
                // This follows the same rule as NumberOfBitsInContentIdentifier: 0 when the child
                // is absent, otherwise int.Parse of its text.
                string numberOfBitsStr = GetValueAtXPath("./DefaultNumberOfDataBits");
                if (numberOfBitsStr != null)
                {
                    numberOfBits = int.Parse(numberOfBitsStr);
                }
                return numberOfBits;
            }
        }
    }
}
