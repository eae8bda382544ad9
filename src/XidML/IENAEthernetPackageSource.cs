using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to represent a packet source element.
    /// </summary>
    internal class IENAEthernetPackageSource : PacketLocation
      , IIENAEthernetPackageSource
    {
        #region NOT in the IDL
        /// <summary>
        /// When this is null, Update does nothing.
        /// </summary>
        internal Package.SourceUpdateDelegate mSourceUpdateDelegate = null;
        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Internal constructor used when we want to create a new PacketSource object.
        /// </summary>
        internal IENAEthernetPackageSource()
        {
            string xml = XidMLObject.mXidMLDescriptor.GetPackagePartDescriptor().GetPackageSourceDescriptor(PackageTypes.IENAEthernetUDPBasic).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketSource object.
        /// </summary>
        internal IENAEthernetPackageSource(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketSource object.
        /// </summary>
        internal IENAEthernetPackageSource(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            if (navigator.Name != "Source")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'Source' element"));
            }

            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketSource object.
        /// </summary>
        internal IENAEthernetPackageSource(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // A null RootNavigator is not checked for before Name is read.
            XPathNavigator rootNav = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(rootNav);

            if ((rootNav.Name != "Source"))
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'source' element"));
            }

            InitialiseWithXML(rootNav.OuterXml);
            navigatorHelper.ResetState(rootNav);
        }
        #endregion

        #region UpdateDelegate
        internal Package.SourceUpdateDelegate UpdateDelegate
        {
            get { return mSourceUpdateDelegate; }
            set { mSourceUpdateDelegate = value; }
        }

        internal override void Update()
        {
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }
        #endregion
    }
}
