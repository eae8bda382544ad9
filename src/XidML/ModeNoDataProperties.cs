/*
 * Holds the properties element of a Mode No Data MIL-STD-1553 message. It is built from an empty
 * Properties element, a caller's XML string, or the outer XML of a navigator or XidML node that
 * must be named Properties. Its only property, ModeCode, reads and writes through the mode code
 * helpers of MILSTD1553PackagePropertiesBase.
 */
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Properties expected to be associated with a 'Mode No Data' message (a specific type of MIL-STD-1553 package).
    /// </summary>
    internal class ModeNoDataProperties : MILSTD1553PackagePropertiesBase, IModeNoDataProperties
    {
        /// <summary>
        /// Create a new 'Mode No Data' properties element.
        /// </summary>
        internal ModeNoDataProperties()
        {
            // The default starts as an empty Properties element.
            string PropertiesXML = "<Properties>";
            PropertiesXML += "</Properties>";
            this.InitialiseWithXML(PropertiesXML);
        }

        internal ModeNoDataProperties(string xml)
        {
            // The string is used as given; unlike the other overloads, no root name check is made
            // here.
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialise a new <see cref="ModeNoDataProperties"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal ModeNoDataProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // The navigator's position is saved before its name and OuterXml are read and restored
            // afterwards.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal ModeNoDataProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // rootXidMLNode must be an XidMLNode, since the cast yields null for other IXidMLNode
            // types.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }


        #region IModeNoDataProperties Members

        /// <inheritdoc/>
        public MILSTD1553ModeCodeValues ModeCode
        {
            // Reading and writing ModeCode both go straight to the base class, so this class keeps
            // no mode code state of its own.
            get
            {
                return this.GetModeCode();
            }
            set
            {
                this.SetModeCode(value);
            }
        }

        #endregion
    }
}
