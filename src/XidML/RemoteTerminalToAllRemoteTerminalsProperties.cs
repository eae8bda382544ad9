/*
 * Holds the properties element of an RT to All RTs MIL-STD-1553 message. It is built from an empty
 * Properties element, from caller XML, or from the outer XML of a navigator or XidML node named
 * Properties. Its NumberOfDataWords property reads and writes through the data word count methods
 * of MILSTD1553PackagePropertiesBase.
 */
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Properties expected to be associated with a 'RT to All RTs' message (a specific type of MIL-STD-1553 package).
    /// </summary>
    internal class RemoteTerminalToAllRemoteTerminalsProperties : MILSTD1553PackagePropertiesBase, IRemoteTerminalToAllRemoteTerminalsProperties
    {
        /// <summary>
        /// Create a new 'RT to All RTs' properties element.
        /// </summary>
        internal RemoteTerminalToAllRemoteTerminalsProperties()
        {
            // The default starts as an empty Properties element.
            string PropertiesXML = "<Properties>";
            PropertiesXML += "</Properties>";
            this.InitialiseWithXML(PropertiesXML);
        }

        internal RemoteTerminalToAllRemoteTerminalsProperties(string XML)
        {
            // No root name check applies to a raw XML string.
            this.InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initialise a new <see cref="RemoteTerminalToAllRemoteTerminalsProperties"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal RemoteTerminalToAllRemoteTerminalsProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // Navigator state is saved first and restored after OuterXml is read, leaving the
            // caller's navigator in place.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal RemoteTerminalToAllRemoteTerminalsProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // The cast requires an XidMLNode; any other IXidMLNode type yields null here.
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

        #region IRemoteTerminalToAllRemoteTerminalsProperties Members

        /// <inheritdoc/>
        public MILSTD1553NumberOfDataWordsValues NumberOfDataWords
        {
            get
            {
                // The count comes from the base class; this class keeps no field of its own for
                // it.
                return this.GetNumberOfDataWords();
            }

            set
            {
                // Setting also goes straight to the base class.
                this.SetNumberOfDataWords(value);
            }
        }

        #endregion
    }
}
