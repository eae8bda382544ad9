/*
 * Holds the properties element of an RT to BC MIL-STD-1553 message, built empty, from caller XML,
 * or from the outer XML of a navigator or XidML node that must be named Properties.
 * NumberOfDataWords reads and writes through the data word count methods of
 * MILSTD1553PackagePropertiesBase.
 */
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Properties expected to be associated with a 'RT to BC' message (a specific type of MIL-STD-1553 package).
    /// </summary>
    internal class RemoteTerminalToBusControllerProperties : MILSTD1553PackagePropertiesBase, IRemoteTerminalToBusControllerProperties
    {
        /// <summary>
        /// Create a new 'RT to BC' properties element.
        /// </summary>
        internal RemoteTerminalToBusControllerProperties()
        {
            // A new instance starts as an empty Properties element.
            string PropertiesXML = "<Properties>";
            PropertiesXML += "</Properties>";
            this.InitialiseWithXML(PropertiesXML);
        }

        internal RemoteTerminalToBusControllerProperties(string XML)
        {
            this.InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initialise a new <see cref="RemoteTerminalToBusControllerProperties"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal RemoteTerminalToBusControllerProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // The navigator position is saved before the name check and restored after OuterXml is
            // read.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                // From a navigator, a wrongly named node raises XidMLProcessingException.
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal RemoteTerminalToBusControllerProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // The cast requires an XidMLNode to reach RootNavigator.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                // From a XidML node, a wrongly named node raises System.ApplicationException
                // instead, so a caller catching only XidMLProcessingException does not catch it
                // here.
                throw new System.ApplicationException();
            }

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        #region IRemoteTerminalToBusControllerProperties Members

        /// <inheritdoc/>
        public MILSTD1553NumberOfDataWordsValues NumberOfDataWords
        {
            get
            {
                // The value comes straight from the base class; this class stores nothing itself.
                return this.GetNumberOfDataWords();
            }

            set
            {
                this.SetNumberOfDataWords(value);
            }
        }

        #endregion
    }
}
