/*
 * Wraps a MIL-STD-1553 destination element. Each constructor builds the object from XML text: a
 * bare Destination element, a caller's string, or the outer XML of a navigator or XidML node that
 * must be named Destination. GetRemoteTerminal reads the optional RemoteTerminal child. Update
 * passes this object to whatever update delegate has been assigned.
 */
namespace IXVIVEL.XidML
{
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.Common.DataTypes.XidML;
    using IXVIVEL.XidML.Packages;
    using IXVIVEL.XML;
    using System.Globalization;
    using System.Xml.XPath;

    /// <summary>
    /// Concrete implementation of <see cref="IMILSTD1553Destination"/>, for MIL-STD-1553 packages.
    /// </summary>
    internal class MILSTD1553Destination : MILSTD1553EndPoint, IMILSTD1553Destination
    {
        /// <summary>
        /// Update delegate to invoke on update of any properties of this object.
        /// </summary>
        internal Package.DestinationUpdateDelegate mUpdateDelegate = null;

        internal MILSTD1553Destination()
        {
            // The default is an empty element with no children, so GetRemoteTerminal on a fresh
            // object returns NotApplicable.
            string DestinationXML = "<Destination/>";
            this.InitialiseWithXML(DestinationXML);
        }

        internal MILSTD1553Destination(string xml)
        {
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initialise a new <see cref="MILSTD1553Destination"/> with the specified <see cref="XPathNavigator"/>.
        /// </summary>
        internal MILSTD1553Destination(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            // The navigator's position is saved before its name and OuterXml are read and restored
            // afterwards, so the caller's navigator ends where it started.
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Destination")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        internal MILSTD1553Destination(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }

            // The node must be an XidMLNode; any other IXidMLNode implementation makes the cast
            // yield null before RootNavigator is read.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            if (navigator.Name != "Destination")
            {
                throw new XidMLProcessingException();
            }

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        /// <summary>
        /// Perform update messaging.
        /// </summary>
        internal override void Update()
        {
            // With no delegate assigned, an update is dropped without notice.
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }

        internal Package.DestinationUpdateDelegate UpdateDelegate
        {
            get => this.mUpdateDelegate;

            set => this.mUpdateDelegate = value;
        }

        protected override MILSTD1553RemoteTerminalValues GetRemoteTerminal()
        {
            var remoteTerminalNode = this.GetNodeAtXPath("./RemoteTerminal");

            // Destination treats an absent RemoteTerminal element as NotApplicable, while a
            // present but empty one is an error rather than a default.
            if (remoteTerminalNode == null)
            {
                return MILSTD1553RemoteTerminalValues.NotApplicable;
            }
            else
            {
                if (string.IsNullOrEmpty(remoteTerminalNode.Value))
                {
                    throw new XidMLProcessingException(
                                             string.Format(CultureInfo.InvariantCulture, "Value expected for 'RemoteTerminal'"));
                }

                // The element text is mapped to an enumerated value by the shared helper, the same
                // way MILSTD1553Source does it.
                return MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalStringValueToEnumeratedValue(remoteTerminalNode.Value);
            }
        }
    }
}
