using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using System.Globalization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Provides a method to create a MIL-STD-1553 broadcast destination.
    /// </summary>
    class MILSTD1553BroadcastDestination : MILSTD1553Destination, IMILSTD1553Destination
    {
        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MILSTD1553BroadcastDestination class.
        /// </summary>
        internal MILSTD1553BroadcastDestination()
            : base()
        {
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MILSTD1553BroadcastDestination class with the specified XML fragment.
        /// </summary>
        /// <param name="xml">A string of an XML fragment containing the destination definition.</param>
        internal MILSTD1553BroadcastDestination(string xml)
            : base(xml)
        {
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MILSTD1553BroadcastDestination class with the specified XPath navigator object.
        /// </summary>
        /// <param name="navigator">An XPath navigator object positioned at the destination definition node.</param>
        internal MILSTD1553BroadcastDestination(System.Xml.XPath.XPathNavigator navigator)
            : base(navigator)
        {
        }

        /// <summary>
        /// Initialises a new instance of the IXVIVEL.XidML.MILSTD1553BroadcastDestination class with using a XidML node object.
        /// </summary>
        /// <param name="rootXidMLNode">An IXVIVEL.XidML.IXidMLNode object that points to the destination definition node.</param>
        internal MILSTD1553BroadcastDestination(IXidMLNode rootXidMLNode)
            : base(rootXidMLNode)
        {
        }

        /// <summary>
        /// Gets whether the remote terminal values can be changed (true) or not (false).
        /// </summary>
        public override bool CanChangeRemoteTerminalValue
        {
            // A broadcast destination always reports a fixed remote terminal that cannot be
            // changed.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the remote terminal values of the destination, defaulting to all remote terminals when none is defined.
        /// </summary>
        /// <returns>The remote terminal values defined for the destination.</returns>
        protected override MILSTD1553RemoteTerminalValues GetRemoteTerminal()
        {
            // A missing RemoteTerminal element falls back to all remote terminals.
            IXidMLNode remoteTerminalNode = GetNodeAtXPath("./RemoteTerminal");

            if (remoteTerminalNode == null)
            {
                return MILSTD1553RemoteTerminalValues.RT_31_Broadcast; // 11111
            }

            // A RemoteTerminal element that is present but empty is an error, not a fallback to
            // the default.
            if (string.IsNullOrEmpty(remoteTerminalNode.Value))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Value expected for 'RemoteTerminal'"));
            }

            return MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalStringValueToEnumeratedValue(remoteTerminalNode.Value);
        }
    }
}
