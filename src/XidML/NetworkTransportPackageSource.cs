/*
 * A network-transport source with the same shape as the destination class: a
 * WildcardPacketLocation with default XML from the source descriptor and an UpdateDelegate that
 * the owning package sets. Update passes this source to that delegate when one is set and
 * otherwise does nothing.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    internal class NetworkTransportPackageSource : WildcardPacketLocation, INetworkTransportPackageSource
    {
        /// <summary>
        /// This field and the UpdateDelegate property read and write the same callback.
        /// </summary>
        internal Package.SourceUpdateDelegate mSourceUpdateDelegate = null;

        #region Construction

        internal NetworkTransportPackageSource()
            : base()
        {
            string initialXML = mXidMLDescriptor.GetPackagePartDescriptor().GetPackageSourceDescriptor(PackageTypes.NetworkTransport).GetDefaultXML();
            this.InitialiseWithXML(initialXML);
        }

        internal NetworkTransportPackageSource(string xml)
            : base(xml)
        {
        }

        internal NetworkTransportPackageSource(System.Xml.XPath.XPathNavigator navigator)
            : base(navigator)
        {
        }

        internal NetworkTransportPackageSource(IXidMLNode rootXidMLNode)
            : base(rootXidMLNode)
        {
        }

        #endregion

        #region Delegates


        internal Package.SourceUpdateDelegate UpdateDelegate
        {
            get { return this.mSourceUpdateDelegate; }
            set { this.mSourceUpdateDelegate = value; }
        }

        #endregion

        internal override void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }
    }

}
