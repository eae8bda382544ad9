/*
 * Represents the Properties element of an IENA Ethernet package, holding Key, Status,
 * NumberOfWords, TimeToLive and EndWord values and an optional ContentIdentifier child. Each
 * setter updates the child's text, or inserts the child with PrependChild when it is absent, and
 * then calls Update. Update invokes UpdateDelegate when one has been assigned, which lets the
 * owning package take the changed properties back into its own XML. Getters read the child text on
 * every call, and the integer getters return 0 when the child is missing. Instances come from the
 * package type's default XML, from a string, or from a navigator or node checked to be a
 * Properties element.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Common;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to represent a packet properties element.
    /// </summary>
    internal class IENAEthernetPackageProperties : XidMLObject
      , IIENAEthernetPackageProperties
    {
        #region NOT in the IDL
        /// <summary>
        /// This delegate stays null until an owner assigns it; until then, setters change only this
        /// object's own XML and nothing is passed upward.
        /// </summary>
        internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null;
        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Internal constructor used when we want to create a new PacketProperties object.
        /// </summary>
        internal IENAEthernetPackageProperties()
        {
            // The default Properties XML comes from the IENAEthernetUDPBasic package properties
            // descriptor.
            string xml = XidMLObject.mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.IENAEthernetUDPBasic).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketProperties object.
        /// </summary>
        internal IENAEthernetPackageProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketProperties object.
        /// </summary>
        internal IENAEthernetPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // The name test applies to the navigator's current node and throws before any XML is
            // copied.
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'Properties' element"));
            }

            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// Internal constructor used when we want to create a new PacketProperties object.
        /// </summary>
        internal IENAEthernetPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // The node is cast to XidMLNode to reach its RootNavigator, and the instance is built
            // from that element's OuterXml text.
            XPathNavigator rootNav = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(rootNav);

            if (rootNav.Name != "Properties")
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'Properties' element"));
            }

            InitialiseWithXML(rootNav.OuterXml);

            navigatorHelper.ResetState(rootNav);
        }
        #endregion

        #region UpdateDelegate
        internal Package.PropertiesUpdateDelegate UpdateDelegate
        {
            get { return mPropertiesUpdateDelegate; }
            set { mPropertiesUpdateDelegate = value; }
        }

        /// <summary>
        /// Every setter in this class ends here, so an owner that assigned UpdateDelegate receives
        /// this object after each change.
        /// </summary>
        internal void Update()
        {
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }
        #endregion

        #region Key
        public string Key
        {
            get
            {
                return GetKey();
            }

            set
            {
                SetKey(value);
            }
        }

        private void SetKey(string value)
        {
            // An existing Key has its value overwritten; otherwise PrependChild inserts a new Key
            // element holding the value.
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Key");
            if (node == null)
            {
                GetRootXidMLNode().PrependChild("Key", value);
            }
            else
            {
                node.Value = value;
            }

            Update();
        }

        private string GetKey()
        {
            return GetValueAtXPath("./Key");
        }
        #endregion

        #region Satus
        public string Status
        {
            get
            {
                return GetStatus();
            }

            set
            {
                SetStatus(value);
            }
        }

        private void SetStatus(string value)
        {
            // Status follows the same insert-or-overwrite steps as Key, then notifies the owner
            // through Update.
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Status");
            if (node == null)
            {
                GetRootXidMLNode().PrependChild("Status", value);
            }
            else
            {
                node.Value = value;
            }

            Update();
        }

        private string GetStatus()
        {
            return GetValueAtXPath("./Status");
        }
        #endregion

        #region NumberOfWords
        public int NumberOfWords
        {
            get
            {
                return GetNumberOfWords();
            }

            set
            {
                SetNumberOfWords(value);
            }
        }

        private void SetNumberOfWords(int value)
        {
            // The integer is formatted with ToString and is read back with int.Parse in
            // GetNumberOfWords.
            string numberOfWords = value.ToString();
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./NumberOfWords");
            if (node == null)
            {
                GetRootXidMLNode().PrependChild("NumberOfWords", numberOfWords);
            }
            else
            {
                node.Value = numberOfWords;
            }

            Update();
        }

        private int GetNumberOfWords()
        {
            // A missing NumberOfWords gives 0, which cannot be told apart from a stored 0, since
            // this field has no presence check. Non-numeric text throws FormatException.
            int numberOfWords = 0;

            string strNumberOfWords = GetValueAtXPath("./NumberOfWords");
            if (strNumberOfWords != null)
            {
                numberOfWords = int.Parse(strNumberOfWords);
            }
            return numberOfWords;
        }
        #endregion

        #region TimeToLive
        /// <summary>
        /// Needed because the TimeToLive getter returns 0 both when the element is absent and when
        /// it stores 0.
        /// </summary>
        public bool HasTimeToLive
        {
            get
            {
                return GetHasTimeToLive();
            }
        }

        public int TimeToLive
        {
            get
            {
                return GetTimeToLive();
            }

            set
            {
                SetTimeToLive(value);
            }
        }

        private bool GetHasTimeToLive()
        {
            return (NodeExists("./TimeToLive"));
        }

        private void SetTimeToLive(int value)
        {
            string timeToLive = value.ToString();
            // Setting TimeToLive creates the element when absent, so HasTimeToLive is true from
            // then on.
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./TimeToLive");
            if (node == null)
            {
                GetRootXidMLNode().PrependChild("TimeToLive", timeToLive);
            }
            else
            {
                node.Value = timeToLive;
            }

            Update();
        }

        private int GetTimeToLive()
        {
            // An absent element gives 0; present text is parsed with int.Parse.
            int timeToLive = 0;

            string strTimeToLive = GetValueAtXPath("./TimeToLive");
            if (strTimeToLive != null)
            {
                timeToLive = int.Parse(strTimeToLive);
            }
            return timeToLive;
        }
        #endregion

        #region EndWord
        public string EndWord
        {
            get
            {
                return GetEndWord();
            }

            set
            {
                SetEndWord(value);
            }
        }

        private void SetEndWord(string value)
        {
            // EndWord is stored as plain text, with the same insert-or-overwrite steps and Update
            // call as Key.
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./EndWord");
            if (node == null)
            {
                GetRootXidMLNode().PrependChild("EndWord", value);
            }
            else
            {
                node.Value = value;
            }

            Update();
        }

        private string GetEndWord()
        {
            return GetValueAtXPath("./EndWord");
        }
        #endregion

        #region ContentIdentifier
        public IIENAEthernetContentIdentifier ContentIdentifier
        {
            get
            {
                return GetContentIdentifier();
            }
        }

        /// <summary>
        /// Check this before reading ContentIdentifier, whose getter throws when the element is
        /// absent.
        /// </summary>
        public bool HasContentIdentifier
        {
            get
            {
                return NodeExists("./ContentIdentifier");
            }
        }

        private IIENAEthernetContentIdentifier GetContentIdentifier()
        {
            // Each read builds a new wrapper from the node's text. When the element is missing, a
            // XidMLProcessingException is thrown whose message is the XPath itself.
            IXidMLNode node = GetNodeAtXPath("./ContentIdentifier");
            if (node != null)
            {
                return new IENAEthernetContentIdentifier(node);
            }

            throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "./ContentIdentifier"));
        }

        #endregion

    }
}
