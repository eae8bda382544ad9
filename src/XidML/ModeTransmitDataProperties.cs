/*
 * Represents the properties element of a Mode Transmit Data MIL-STD-1553 message. It is created
 * empty, from a caller's XML string, or from the outer XML of a navigator or XidML node that must
 * be named Properties. The ModeCode property hands both reads and writes to the mode code methods
 * inherited from MILSTD1553PackagePropertiesBase.
 */
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Properties expected to be associated with a 'Mode Transmit Data' message (a specific type of MIL-STD-1553 package).
    /// </summary>
    internal class ModeTransmitDataProperties : MILSTD1553PackagePropertiesBase, IModeTransmitDataProperties
    {
        /// <summary>
        /// Create a new 'Mode Transmit Data' properties element.
        /// </summary>
        internal ModeTransmitDataProperties()
        {
            // Starts from an empty Properties element.
            string PropertiesXML = "<Properties>";
            PropertiesXML += "</Properties>";
            this.InitialiseWithXML(PropertiesXML);
        }

        internal ModeTransmitDataProperties(string xml)
        {
            // The string is not checked for a Properties root here.
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialise a new <see cref="ModeTransmitDataProperties"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal ModeTransmitDataProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // The saved navigator state is restored once OuterXml has been read.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                // A wrongly named node raises XidMLProcessingException with a message naming the
                // expected element.
                throw new XidMLProcessingException("Not a 'Properties' node");
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal ModeTransmitDataProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // Only an XidMLNode exposes RootNavigator; the cast gives null for other IXidMLNode
            // types.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException("Not a 'Properties' node");
            }

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        #region IModeTransmitDataProperties Members

        /// <inheritdoc/>
        public MILSTD1553ModeCodeValues ModeCode
        {
            get
            {
                return this.GetModeCode();
            }
            set
            {
                // Writing goes to the base class SetModeCode; this class keeps no copy of the
                // value.
                this.SetModeCode(value);
            }
        }

        #endregion
    }
}
