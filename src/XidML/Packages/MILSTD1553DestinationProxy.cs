/*
 * Stands in for the Destination part of a MIL-STD-1553 message, whether or not the message XML has
 * a Destination element yet. While mEndpoint is null, getters fall back on the defaults and
 * permission flags that the shared information provider gives for the parent component. In that
 * state, setters first append a Destination element, build the endpoint with GetEndpoint, pass it
 * the parent component and update delegate through DoEndPointHousekeeping, and call its Update.
 * Once an endpoint exists, reads and writes go straight to it. The update delegate is held in a
 * field, so an endpoint created later still receives it.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using System;
namespace IXVIVEL.XidML.Packages
{
    internal class MILSTD1553DestinationProxy : MILSTD1553EndpointProxyBase, IXVIVEL.XidML.IMILSTD1553Destination, IXVIVEL.XidML.Packages.IMILSTD1553EndPoint, IXVIVEL.XidML.IPackageDestination
    {
        /// <summary>
        /// Kept here because the endpoint may not exist yet when the delegate is assigned;
        /// DoEndPointHousekeeping copies it onto each endpoint it prepares.
        /// </summary>
        internal IXVIVEL.XidML.Package.DestinationUpdateDelegate mUpdateDelegate = null;

        internal MILSTD1553DestinationProxy(IXVIVEL.XidML.IXidMLNode messageNode) : base(messageNode)
        {
        }

        /// <summary>
        /// The getter reads the endpoint's own delegate rather than the field, so it needs an
        /// endpoint to exist.
        /// </summary>
        internal virtual IXVIVEL.XidML.Package.DestinationUpdateDelegate UpdateDelegate
        {
            get
            {
                return ((IXVIVEL.XidML.MILSTD1553Destination)mEndpoint).UpdateDelegate;
            }
            set
            {
                this.mUpdateDelegate = value;
                if (mEndpoint != null)
                {
                    ((IXVIVEL.XidML.MILSTD1553Destination)mEndpoint).UpdateDelegate = value;
                }
            }
        }

        /// <summary>
        /// With an endpoint, NotApplicable removes the Destination element, and any other value is
        /// passed to the endpoint. Without one, a Destination holding the remote terminal is
        /// appended unless the value is NotApplicable, and the endpoint is then looked up again.
        /// </summary>
        protected override void SetRemoteTerminal(IXVIVEL.Common.DataTypes.MILSTD1553RemoteTerminalValues value)
        {
            string rt = MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalValueToAString(value);
            if (mEndpoint != null)
            {
                if (value == MILSTD1553RemoteTerminalValues.NotApplicable)
                {
                    IXVIVEL.XidML.IXidMLNode destinationNode = this.GetMessageNode().SelectSingleNode("./Destination");
                    if (destinationNode != null)
                    {
                        destinationNode.DeleteSelf();
                    }
                }
                else
                {
                    mEndpoint.RemoteTerminal = value;
                }
            }
            else
            {
                if (value != MILSTD1553RemoteTerminalValues.NotApplicable)
                {
                    string xmlFragment = string.Format("<Destination><RemoteTerminal>{0}</RemoteTerminal></Destination>", MILSTD1553RemoteTerminalValueHelper.ConvertRemoteTerminalValueToAString(value));
                    this.GetMessageNode().AppendXMLTree(xmlFragment);
                }
                // GetEndpoint is reused so that an element added just above becomes the live
                // endpoint. If NotApplicable was passed and there was no Destination, the endpoint
                // stays null and the guard below skips housekeeping.
                mEndpoint = this.GetEndpoint(mMessageNode);
                if (mEndpoint != null)
                {
                    this.DoEndPointHousekeeping(mEndpoint);
                    ((MILSTD1553EndPoint)mEndpoint).Update();
                }
            }
        }

        /// <summary>
        /// Without a Destination element, the default for this parent component comes from the
        /// information provider, so reading never creates XML.
        /// </summary>
        protected override IXVIVEL.Common.DataTypes.MILSTD1553RemoteTerminalValues GetRemoteTerminal()
        {
            MILSTD1553RemoteTerminalValues value;
            if (mEndpoint != null)
            {
                value = mEndpoint.RemoteTerminal;
            }
            else
            {
                IXVIVEL.XidML.Packages.MILSTD1553MessageInformation messageInformation = MILSTD1553EndpointProxyBase.mInformationProvider.GetInformation(base.mParentComponent);
                value = messageInformation.DefaultDestinationRemoteTerminalValue;
            }
            return value;
        }

        /// <summary>
        /// Uses the same fallback as GetRemoteTerminal, with the provider's flag for whether the
        /// destination remote terminal may be set.
        /// </summary>
        protected override bool GetCanChangeRemoteTerminalValue()
        {
            bool value;
            if (mEndpoint != null)
            {
                value = mEndpoint.CanChangeRemoteTerminalValue;
            }
            else
            {
                IXVIVEL.XidML.Packages.MILSTD1553MessageInformation messageInformation = MILSTD1553EndpointProxyBase.mInformationProvider.GetInformation(base.mParentComponent);
                value = messageInformation.CanSetDestinationRemoteTerminalValue;
            }
            return value;
        }

        /// <summary>
        /// Without an endpoint, a Destination with a SubAddress is always appended. NotApplicable
        /// is written as an empty Any element, and any other value as an Address holding the
        /// helper's text for that value.
        /// </summary>
        protected override void SetSubAddress(IXVIVEL.Common.DataTypes.MILSTD1553SubAddressValues value)
        {
            if (mEndpoint == null)
            {
                string xmlFragment = "<Destination><SubAddress>";
                if (value == MILSTD1553SubAddressValues.NotApplicable)
                {
                    xmlFragment = xmlFragment + "<Any/>";
                }
                else
                {
                    xmlFragment = xmlFragment + string.Format("<Address>{0}</Address>", MILSTD1553SubAddressValueHelper.ConvertNumberOfDataWordsEnumeratedValueToAString(value));
                }
                xmlFragment += "</SubAddress></Destination>";
                this.GetMessageNode().AppendXMLTree(xmlFragment);
                // The Destination appended just above is the node GetEndpoint finds, so
                // housekeeping and Update run here without the null guard that SetRemoteTerminal
                // has.
                mEndpoint = this.GetEndpoint(mMessageNode);
                this.DoEndPointHousekeeping(mEndpoint);
                ((MILSTD1553EndPoint)mEndpoint).Update();
            }
            else
            {
                mEndpoint.SubAddress = value;
            }
        }

        protected override IXVIVEL.Common.DataTypes.MILSTD1553SubAddressValues GetSubAddress()
        {
            MILSTD1553SubAddressValues value;
            if (mEndpoint != null)
            {
                value = mEndpoint.SubAddress;
            }
            else
            {
                IXVIVEL.XidML.Packages.MILSTD1553MessageInformation messageInformation = MILSTD1553EndpointProxyBase.mInformationProvider.GetInformation(base.mParentComponent);
                value = messageInformation.DefaultDestinationSubaddressValue;
            }
            return value;
        }

        protected override bool GetCanChangeSubAddressValue()
        {
            bool value;
            if (mEndpoint != null)
            {
                value = mEndpoint.CanChangeSubAddressValue;
            }
            else
            {
                IXVIVEL.XidML.Packages.MILSTD1553MessageInformation messageInformation = MILSTD1553EndpointProxyBase.mInformationProvider.GetInformation(base.mParentComponent);
                value = messageInformation.CanSetDestinationSubaddressValue;
            }
            return value;
        }

        /// <summary>
        /// Each endpoint the setters create gets the parent component and the stored update
        /// delegate here, before Update is called on it.
        /// </summary>
        internal override void DoEndPointHousekeeping(IXVIVEL.XidML.Packages.IMILSTD1553EndPoint destination)
        {
            ((MILSTD1553EndPoint)destination).StoreParentComponent(base.mParentComponent);
            ((IXVIVEL.XidML.MILSTD1553Destination)destination).UpdateDelegate = this.mUpdateDelegate;
        }

        /// <summary>
        /// The Destination node comes from GetDestinantionNode; the argument supplies only the
        /// element name. If that name, upper-cased, contains ALLREMOTETERMINALS or BROADCAST, the
        /// result is a MILSTD1553BroadcastDestination; for example, a name containing "Broadcast"
        /// becomes "BROADCAST" and matches. Any other name gives a MILSTD1553Destination, and no
        /// Destination child gives null.
        /// </summary>
        protected override IXVIVEL.XidML.Packages.IMILSTD1553EndPoint GetEndpoint(IXVIVEL.XidML.IXidMLNode messageNode)
        {
            IXVIVEL.XidML.Packages.IMILSTD1553EndPoint milstd1553EndpointObject = null;
            IXVIVEL.XidML.IXidMLNode destinationNode = this.GetDestinantionNode();
            if (destinationNode != null)
            {
                string param = messageNode.NodeName.ToUpper();
                if (param.Contains("ALLREMOTETERMINALS")  ||  param.Contains("BROADCAST") )
                {
                    milstd1553EndpointObject = new IXVIVEL.XidML.MILSTD1553BroadcastDestination(destinationNode);
                }
                else
                {
                    milstd1553EndpointObject = new IXVIVEL.XidML.MILSTD1553Destination(destinationNode);
                }
            }
            return milstd1553EndpointObject;
        }

        /// <summary>
        /// Returns null when there is no message node or the message has no Destination child; if
        /// there are several, the first Destination is used.
        /// </summary>
        protected IXVIVEL.XidML.IXidMLNode GetDestinantionNode()
        {
            IXVIVEL.XidML.IXidMLNode messageNode = this.GetMessageNode();
            if (messageNode != null)
            {
                return messageNode.SelectSingleNode("./Destination");
            }
            return null;
        }
    }
}
