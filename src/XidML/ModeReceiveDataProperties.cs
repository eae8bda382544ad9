/*
 * Represents the properties element of a Mode Receive Data MIL-STD-1553 message. Constructors
 * start from an empty Properties element, from caller XML, or from the outer XML of a navigator or
 * XidML node whose name must be Properties. The ModeCode property passes reads and writes to the
 * base class's mode code methods.
 */
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Properties expected to be associated with a 'Mode Recieve Data' message (a specific type of MIL-STD-1553 package).
    /// </summary>
    internal class ModeReceiveDataProperties : MILSTD1553PackagePropertiesBase, IModeReceiveDataProperties
    {
        #region Construction

        /// <summary>
        /// Create a new 'Mode Receive Data' properties element.
        /// </summary>
        internal ModeReceiveDataProperties()
        {
            // A new instance starts as an empty Properties element.
            string PropertiesXML = "<Properties>";
            PropertiesXML += "</Properties>";
            this.InitialiseWithXML(PropertiesXML);
        }

        internal ModeReceiveDataProperties(string XML)
        {
            // No element name check applies to a raw XML string, in contrast to the navigator and
            // node constructors.
            this.InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initialise a new <see cref="ModeReceiveDataProperties"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal ModeReceiveDataProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // Saving the navigator state before the name check and restoring it after OuterXml is
            // read leaves the caller's navigator in place.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal ModeReceiveDataProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // The cast requires the concrete XidMLNode type to reach RootNavigator.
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

        #endregion

        #region IModeReceiveDataProperties Members

        /// <inheritdoc/>
        public MILSTD1553ModeCodeValues ModeCode
        {
            get
            {
                // The value comes from the base class; this class holds no field for it.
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
