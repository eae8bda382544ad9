/*
 * The Properties section of a remote-terminal-to-remote-terminal package, built on
 * MILSTD1553PackagePropertiesBase, which supplies the data-word accessors and the update routine.
 * It starts from an empty Properties element, takes XML as it is, or copies the outer XML of a
 * navigator or node whose current element is Properties. Update hands this object to the base
 * class's Update overload.
 */
namespace IXVIVEL.XidML
{
    using System;
    using System.Xml.Schema;
    using System.Xml.XPath;

    using IXVIVEL.Base;
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.XML;
    using IXVIVEL.XidML.Descriptors;
    using IXVIVEL.XidML.Packages;
    using IXVIVEL.XidML.Common;

    internal class RemoteTerminalToRemoteTerminalProperties : MILSTD1553PackagePropertiesBase, IRemoteTerminalToRemoteTerminalProperties
    {

        internal RemoteTerminalToRemoteTerminalProperties() : base()
        {
            string initialXML = "<Properties>";

            initialXML += 
                "</Properties>";
            this.InitialiseWithXML(initialXML);
        }

        internal RemoteTerminalToRemoteTerminalProperties(string XML)
            : base()
        {
            this.InitialiseWithXML(XML);
        }

        /// <summary>
        /// The element name is read from navigator.Name directly, with no select, so a navigator on
        /// any element other than Properties raises XidMLProcessingException.
        /// </summary>
        internal RemoteTerminalToRemoteTerminalProperties(XPathNavigator navigator)
            : base()
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);
            
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }
            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
            
        }

        internal RemoteTerminalToRemoteTerminalProperties(IXidMLNode rootXidMLNode)
            : base()
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The node must be a XidMLNode; its RootNavigator is checked and copied the same way
            // as in the navigator constructor.
            XPathNavigator localNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(localNavigator);
            if (localNavigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            this.InitialiseWithXML(localNavigator.OuterXml);
            helper.ResetState(localNavigator);
        }

        /// <summary>
        /// Reads and writes go through the base class's GetNumberOfDataWords and
        /// SetNumberOfDataWords; this class adds no checks of its own.
        /// </summary>
        public MILSTD1553NumberOfDataWordsValues NumberOfDataWords
        {
            get { return GetNumberOfDataWords(); }
            set { SetNumberOfDataWords(value); }
        }

        internal void Update()
        {
            Update(this);
        }
    }
}
