using System;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to represent a packet destination element.
    /// </summary>
    internal class IENAEthernetPackageDestination : PacketLocation
      , IIENAEthernetPackageDestination
    {
        #region NOT in the IDL
        /// <summary>
        /// When this is null, Update does nothing, so edits stay local to this wrapper.
        /// </summary>
        internal Package.DestinationUpdateDelegate mDestinationUpdateDelegate = null;
        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Constructor used when creating a new xml/XidML document.
        /// </summary>
        internal IENAEthernetPackageDestination()
        {
            string xml = "<Destination>";
            xml += "</Destination>";
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketDestination object.
        /// </summary>
        internal IENAEthernetPackageDestination(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketDestination object.
        /// </summary>
        internal IENAEthernetPackageDestination(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            if (navigator.Name != "Destination")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'Destination' element"));
            }

            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketDestination object.
        /// </summary>
        internal IENAEthernetPackageDestination(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // Unlike the navigator constructor, a null RootNavigator is not checked for, so
            // reading Name on it throws a NullReferenceException.
            XPathNavigator rootNav = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(rootNav);

            if ((rootNav.Name != "Destination"))
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'Destination' element"));
            }

            InitialiseWithXML(rootNav.OuterXml);
            navigatorHelper.ResetState(rootNav);
        }
        #endregion

        #region UpdateDelegate
        internal Package.DestinationUpdateDelegate UpdateDelegate
        {
            get { return mDestinationUpdateDelegate; }
            set { mDestinationUpdateDelegate = value; }
        }

        /// <summary>
        /// Changes are pushed to the owning package only through the delegate the package installed
        /// during housekeeping.
        /// </summary>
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
