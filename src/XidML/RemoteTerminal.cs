/*
 * Represents a RemoteTerminal XML element, created empty, from a caller's XML string, or from the
 * outer XML of a navigator or XidML node that must itself be named RemoteTerminal; a wrongly named
 * node throws XidMLProcessingException.
 */
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    internal class RemoteTerminal : XidMLObject, IRemoteTerminal
    {
        internal RemoteTerminal()
        {
            // A new instance is an empty RemoteTerminal element with no text.
            string RemoteTerminalXML = "<RemoteTerminal>";
            RemoteTerminalXML += "</RemoteTerminal>";
            InitialiseWithXML(RemoteTerminalXML);
        }

        internal RemoteTerminal(string XML)
        {
            // No root name check is made on a raw XML string.
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Initialise a new <see cref="RemoteTerminal"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal RemoteTerminal(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // The navigator's position is saved before reading and restored after, so the caller
            // keeps its place.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "RemoteTerminal")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal RemoteTerminal(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // The cast requires an XidMLNode to reach RootNavigator.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "RemoteTerminal")
            {
                throw new XidMLProcessingException();
            }

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }
    }
}
