/*
 * A network-transport destination built on WildcardPacketLocation; its only addition is an update
 * callback. Update does nothing until the owning package sets UpdateDelegate, and then hands this
 * destination to it. The parameterless constructor loads the default destination XML from the
 * package part descriptor, and the other constructors defer to the base class.
 */
using IXVIVEL.Base;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    internal class NetworkTransportPackageDestination : WildcardPacketLocation, INetworkTransportPackageDestination
    {
        #region Delegates

        internal Package.DestinationUpdateDelegate UpdateDelegate
        {
            get { return mDestinationUpdateDelegate; }
            set { mDestinationUpdateDelegate = value; }
        }

        #endregion

        #region members

        internal Package.DestinationUpdateDelegate mDestinationUpdateDelegate = null;

        #endregion


        #region Construction

        internal NetworkTransportPackageDestination()
            : base()
        {
            string initialXML = mXidMLDescriptor.GetPackagePartDescriptor().GetPackageDestinationDescriptor(PackageTypes.NetworkTransport).GetDefaultXML();
            this.InitialiseWithXML(initialXML);
        }

        internal NetworkTransportPackageDestination(string xml)
            : base(xml)
        {
        }

        internal NetworkTransportPackageDestination(System.Xml.XPath.XPathNavigator navigator)
            : base(navigator)
        {
        }

        internal NetworkTransportPackageDestination(IXidMLNode rootXidMLNode)
            : base(rootXidMLNode)
        {
        }

        #endregion


        /// <summary>
        /// With no delegate set, as on a destination not wired by NetworkTransportPackage's
        /// housekeeping, changes stay local to this object.
        /// </summary>
        internal override void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }
    }
}
