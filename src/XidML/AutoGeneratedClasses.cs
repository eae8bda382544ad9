/*
 * Wraps small XidML XML fragments as editable objects built on XidMLObject: a sync word
 * complement, a URC, IRIG time and several MIL-STD-1553 package properties, a memory storage
 * package with its location, and cycle number elements. Each class can start from built-in default
 * XML, an XML string, an XPathNavigator or an IXidMLNode, and keeps its own root node. Getters
 * read values by XPath from that root, and setters edit it and then call Update. When a parent has
 * been stored, Update swaps the matching element under the parent's root for this object's root
 * and calls the parent's Update, so one edit climbs the tree. Without a stored parent, edits stay
 * in this object's own XML.
 */
using System;
using System.Xml.XPath;
using System.Globalization;

#region IXVIVEL.XidML namespace

namespace IXVIVEL.XidML
{
    #region SyncWordComplement Classes

    /// <summary>Provides the implementation of the <see cref="ISyncWordComplement"/> interface.</summary>
    internal class SyncWordComplement : XidMLObject, ISyncWordComplement
    {
        #region Private Data Members
        /// <summary>
        /// Strategy whose XML receives this complement on Update; it stays null until
        /// StoreParentStrategy is called, and while null Update does nothing.
        /// </summary>
        private ISynchronizationStrategy ParentStrategy = null;
        #endregion

        #region Construction/Initialisation
        /// <summary>
        /// The default form is FCC with an empty MinorFrameNumber, so SynchWordComplementType
        /// reports FCC until a strategy is set.
        /// </summary>
        internal SyncWordComplement()
        {
            string synchWordComplement = "<SyncWordComplement>";
            synchWordComplement += "<FCC>";
            synchWordComplement += "<MinorFrameNumber/>";
            synchWordComplement += "</FCC>";
            synchWordComplement += "</SyncWordComplement>";
            // The new instance has no parent strategy, so changes made through it stay local until
            // StoreParentStrategy is called.
            InitialiseWithXML(synchWordComplement);
        }

        /// <summary>
        /// The string is used as given; unlike the navigator and node overloads, no expected root
        /// name is passed here.
        /// </summary>
        internal SyncWordComplement(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// The expected root name "SyncWordComplement" is handed to the base initialiser along with
        /// the navigator.
        /// </summary>
        internal SyncWordComplement(XPathNavigator navigator)
        {
            InitialiseWithNavigator(navigator, "SyncWordComplement");
        }

        /// <summary>
        /// The cast means only XidMLNode implementations are accepted; any other IXidMLNode throws
        /// InvalidCastException here.
        /// </summary>
        internal SyncWordComplement(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "SyncWordComplement");
        }
        #endregion

        /// <summary>
        /// Read-only and recomputed on every read from the first child element, so it changes as
        /// soon as a different strategy is set.
        /// </summary>
        public IXVIVEL.Common.DataTypes.SynchWordComplementTypes SynchWordComplementType
        {
            get
            {
                return GetSynchWordComplementType();
            }
        }

        /// <summary>
        /// Each read builds a new wrapper around the current first child; a write swaps that child
        /// for the given strategy's root.
        /// </summary>
        public ISyncWordComplementStrategy SyncWordComplementStrategy
        {
            get
            {
                return GetSyncWordComplementStrategy();
            }
            set
            {
                SetSyncWordComplementStrategy(value);
            }
        }

        #region Protected/Internal Getters/Setters

        protected IXVIVEL.Common.DataTypes.SynchWordComplementTypes GetSynchWordComplementType()
        {
            // The first child element decides the type: an FCC or FAC element gives the member of
            // the same name. With no child at all, or any other name, this throws
            // instead of returning a default.
            string name = GetNodeNameAtXPath("./*");
            if (string.IsNullOrEmpty(name))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "No 'FAC' or FCC element found"));
            }
            else if (name.Equals("FCC"))
            {
                return IXVIVEL.Common.DataTypes.SynchWordComplementTypes.FCC;
            }
            else if (name.Equals("FAC"))
            {
                return IXVIVEL.Common.DataTypes.SynchWordComplementTypes.FAC;
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "Unexpected element {0}", name));
            }
        }

        /// <summary>
        /// Uses the same first-child rule as GetSynchWordComplementType, but wraps the node in a
        /// strategy object instead of returning an enum. The wrapper is given this complement as
        /// its parent, so edits made through the returned strategy can be written back here. If
        /// there is no child, or its name is neither FAC nor FCC, this throws.
        /// </summary>
        protected ISyncWordComplementStrategy GetSyncWordComplementStrategy()
        {
            ISyncWordComplementStrategy returnValue = null;
            IXidMLNode strategy = this.GetNodeAtXPath("./*");
            if (strategy != null)
            {
                if (strategy.NodeName.Equals("FAC"))
                {
                    // Linking the wrapper to this object lets the strategy's setters push their
                    // changes into this complement.
                    returnValue = new FACSyncWordComplementStrategy(strategy);
                    ((FACSyncWordComplementStrategy)returnValue).StoreParentSyncWordComplement(this);
                }
                else if (strategy.NodeName.Equals("FCC"))
                {
                    returnValue = new FCCSyncWordComplementStrategy(strategy);
                    ((FCCSyncWordComplementStrategy)returnValue).StoreParentSyncWordComplement(this);
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                        "Unexpected element '{0}'", strategy.NodeName));
                }
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "'FAC' or 'FCC' element expected"));
            }
            return returnValue;
        }

        /// <summary>
        /// Swaps whichever FAC or FCC child exists for the given strategy's root node, so FCC can
        /// be changed to FAC or back. A child must already exist: with none, this throws instead of
        /// appending. A null strategy is not checked and fails when its root node is read.
        /// </summary>
        protected void SetSyncWordComplementStrategy(ISyncWordComplementStrategy strategy)
        {
            IXidMLNode newStrategy = this.GetNodeAtXPath("./*");
            if (newStrategy != null)
            {
                IXidMLNode currentStrategy = ((XidMLObject)strategy).GetRootXidMLNode();
                newStrategy.ReplaceSelf(currentStrategy);
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "Expecting an 'FAC' or 'FCC' element"));
            }
            // Runs only after the swap, so the parent strategy receives the complement with its
            // new child.
            Update();
        }

        #endregion

        /// <summary>
        /// Must be called before any setter if the edits are to reach the parent strategy's XML.
        /// </summary>
        internal void StoreParentStrategy(ISynchronizationStrategy strategy)
        {
            ParentStrategy = strategy;
        }

        /// <summary>
        /// The parent is optional: with none stored, edits stay in this object's own XML.
        /// </summary>
        internal void Update()
        {
            if (ParentStrategy != null)
            {
                UpdateNavigator(ParentStrategy);
            }
        }

        /// <summary>
        /// Looks for the SyncWordComplement under SubframeSynchronizationStrategy in the parent's
        /// root and replaces it with this object's root. It then calls the parent's Update so the
        /// change carries on upward. If the parent has no such element, it throws with the XPath
        /// text as its message.
        /// </summary>
        protected void UpdateNavigator(ISynchronizationStrategy strategy)
        {
            if (strategy == null)
            {
                throw new ArgumentNullException("strategy");
            }

            IXidMLNode currentSyncWordComplement = this.GetRootXidMLNode();
            IXidMLNode parentSyncWordComplement = ((SynchronizationStrategy)strategy).GetRootXidMLNode();
            IXidMLNode currentSyncWordComplementUnderParent = null;
            // The path is relative to the parent's root, so that root must be the element that
            // contains SubframeSynchronizationStrategy.
            const string xpath = "./SubframeSynchronizationStrategy/SyncWordComplement";
            currentSyncWordComplementUnderParent =
                    parentSyncWordComplement.SelectSingleNode(xpath);
            if (currentSyncWordComplementUnderParent != null)
            {
                currentSyncWordComplementUnderParent.ReplaceSelf(currentSyncWordComplement);
                ((SynchronizationStrategy)strategy).Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, xpath));
            }

        }

    }

    #endregion

    #region URC Classes

    /// <summary>Provides the implementation of the <see cref="IURC"/> interface.</summary>
    internal class URC : XidMLObject, IURC
    {
        #region Private Data Members
        /// <summary>
        /// Strategy whose XML receives this URC on Update; null until StoreParentStrategy is
        /// called.
        /// </summary>
        private ISynchronizationStrategy ParentStrategy = null;
        #endregion

        #region Construction/Initialisation
        /// <summary>
        /// Pattern and NumberOfBits start empty, so their getters throw until values are set.
        /// Location starts with MinorFrameNumber 1 and Offset_Words 0.
        /// </summary>
        internal URC()
        {
            string urc = "<URC>";
            urc += "<Pattern/>";
            urc += "<NumberOfBits/>";
            urc += "<Location>";
            urc += "<MinorFrameNumber>1</MinorFrameNumber>";
            urc += "<Offset_Words>0</Offset_Words>";
            urc += "</Location>";
            urc += "</URC>";
            InitialiseWithXML(urc);
        }

        /// <summary>
        /// The string is taken as is, with no check of the root element name.
        /// </summary>
        internal URC(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Only an element named URC is accepted. Its OuterXml is parsed into this object, so later
        /// edits act on that parsed copy and not on the navigator's document.
        /// </summary>
        internal URC(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // The navigator's position is saved here and restored after OuterXml has been read,
            // leaving the caller's navigator where it was.
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "URC")
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "Not a 'URC' element"));
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Applies the same URC name check as the navigator overload, but to the navigator behind
        /// the given node; a node that is not an XidMLNode fails at the cast.
        /// </summary>
        internal URC(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator == null || (navigator.Name != "URC"))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "Not a 'URC' element"));
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
        #endregion

        /// <summary>
        /// The getter treats an empty or missing Pattern as unset and throws. The setter rejects
        /// null or empty text and appends the element if it is missing.
        /// </summary>
        public string Pattern
        {
            get
            {
                return GetPattern();
            }
            set
            {
                SetPattern(value);
            }
        }

        /// <summary>
        /// The text is parsed with int.Parse, so a NumberOfBits that is present but not an integer
        /// makes the getter throw.
        /// </summary>
        public int NumberOfBits
        {
            get
            {
                return GetNumberOfBits();
            }
            set
            {
                SetNumberOfBits(value);
            }
        }

        /// <summary>
        /// Offset_Words is looked for first, then Offset_Bits, both as direct children of the URC
        /// root or of its Location element. If neither is present, this throws.
        /// </summary>
        public IPackageCoordinate Offset
        {
            get
            {
                // Both paths in the union are tried, so an offset directly under URC or inside
                // Location is found. Example: the default URC yields Location/Offset_Words with
                // value 0.
                XPathNavigator navigator = ((XidMLNode)RootXidMLNode).RootNavigator;
                XPathNavigator coordinateNavigator = navigator.SelectSingleNode("./Offset_Words | ./Location/Offset_Words");

                if (coordinateNavigator == null)
                {
                    // Retry with Offset_Bits
                    coordinateNavigator = navigator.SelectSingleNode("./Offset_Bits | ./Location/Offset_Bits");
                    // Only Offset_Words and Offset_Bits are accepted; a URC with neither throws a
                    // message-less exception.
                    if (coordinateNavigator == null)
                    {
                        throw new XidMLProcessingException();
                    }
                }

                // The factory receives whichever element was chosen, so Offset_Words and
                // Offset_Bits both reach it by their own names.
                IPackageCoordinate coordinate =
                    IXVIVEL.XidML.
                        XidMLPackageContentParameterLocationCoordinateFactory.Create(coordinateNavigator);
                return coordinate;
            }
        }

        /// <summary>
        /// Offset_Bits is kept as the one offset form, inside Location. An existing Offset_Bits is
        /// overwritten. An Offset_Words is removed and replaced by Offset_Bits placed after
        /// Location's MinorFrameNumber. If neither exists, Offset_Bits is appended to Location.
        /// </summary>
        public void SetOffsetInBits(int offset)
        {
            // Despite the variable name, this first looks for Offset_Bits. Only children of
            // Location are checked here, while the Offset getter also matches elements directly
            // under the root.
            IXidMLNode offsetWordsNode = GetRootXidMLNode().SelectSingleNode("./Location/Offset_Bits");

            if (offsetWordsNode != null)
            {
                offsetWordsNode.Value = offset.ToString();
            }
            else
            {
                offsetWordsNode = GetRootXidMLNode().SelectSingleNode("./Location/Offset_Words");
                if (offsetWordsNode != null)
                {
                    // MinorFrameNumber is the anchor for the new element. It is checked before
                    // anything is deleted, so if it is missing this throws and Offset_Words is
                    // left unchanged.
                    IXidMLNode minorFrameNumber = GetRootXidMLNode().SelectSingleNode("./Location/MinorFrameNumber");
                    if (minorFrameNumber != null)
                    {
                        // Nuke the OffsetToWords node
                        offsetWordsNode.DeleteSelf();

                        // Insert Offset_Bits after the MinorFrameNumber node
                        minorFrameNumber.InsertAfter("Offset_Bits", offset.ToString());
                    }
                    else
                    {
                        throw new XidMLProcessingException();
                    }
                }
                else
                {
                    // GetOrAppendNode supplies the Location element, creating it if needed, and
                    // Offset_Bits is added as its last child. Example: a Location holding only
                    // MinorFrameNumber ends up with MinorFrameNumber followed by Offset_Bits.
                    GetOrAppendNode("Location").AppendChild("Offset_Bits", offset.ToString());
                }
            }
            // Each of the three branches ends here, so the parent strategy sees the new offset
            // whichever way it was written.
            Update();
        }

        /// <summary>
        /// Mirrors SetOffsetInBits with the two element names swapped. Example: on the default URC,
        /// SetOffsetInWords(4) overwrites Offset_Words 0 with 4. Calling SetOffsetInBits(12)
        /// afterwards deletes Offset_Words and inserts Offset_Bits 12 after MinorFrameNumber.
        /// </summary>
        public void SetOffsetInWords(int offset)
        {
            IXidMLNode offsetWordsNode = GetRootXidMLNode().SelectSingleNode("./Location/Offset_Words");

            if (offsetWordsNode != null)
            {
                offsetWordsNode.Value = offset.ToString();
            }
            else
            {
                offsetWordsNode = GetRootXidMLNode().SelectSingleNode("./Location/Offset_Bits");
                if (offsetWordsNode != null)
                {
                    IXidMLNode minorFrameNumber = GetRootXidMLNode().SelectSingleNode("./Location/MinorFrameNumber");
                    if (minorFrameNumber != null)
                    {
                        // Nuke the Offset_Bits node
                        offsetWordsNode.DeleteSelf();

                        // Insert Offset_Words after the MinorFrameNumber node
                        minorFrameNumber.InsertAfter("Offset_Words", offset.ToString());
                    }
                    else
                    {
                        throw new XidMLProcessingException();
                    }
                }
                else
                {
                    GetOrAppendNode("Location").AppendChild("Offset_Words", offset.ToString());
                }
            }

            Update();
        }

        public int MinorFrameNumber
        {
            get
            {
                return GetMinorFrameNumber();
            }
            set
            {
                SetMinorFrameNumber(value);
            }
        }

        protected void SetMinorFrameNumber(int value)
        {
            this.SetMinorFrameNumberAsString(value.ToString());
        }

        /// <summary>
        /// The text read from Location/MinorFrameNumber goes straight to int.Parse, so text that is
        /// not an integer makes this throw.
        /// </summary>
        protected int GetMinorFrameNumber()
        {
            return int.Parse(GetMinorFrameNumberAsString());
        }

        /// <summary>
        /// Unlike Pattern and NumberOfBits, MinorFrameNumber is never created:
        /// Location/MinorFrameNumber must already exist, or this throws. Update runs only after a
        /// successful write.
        /// </summary>
        private void SetMinorFrameNumberAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode location = this.GetNodeAtXPath("./Location/MinorFrameNumber");
            if (location != null)
            {
                location.Value = value;

                Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture,
                    "'MinorFrameNumber' element expected"));
            }
        }

        private string GetMinorFrameNumberAsString()
        {
            string returnValue = this.GetValueAtXPath("./Location/MinorFrameNumber");

            return returnValue;
        }

        /// <summary>
        /// Empty text counts the same as a missing element, which is the state of the default URC.
        /// </summary>
        protected string GetPattern()
        {
            string returnValue = this.GetValueAtXPath("./Pattern");

            if (string.IsNullOrEmpty(returnValue))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "Value for 'Pattern' not set"));
            }

            return returnValue;
        }

        /// <summary>
        /// Overwrites an existing Pattern or appends a new one under the root. A null result from
        /// AppendChild is treated as a failure and reported with the element name as the message.
        /// </summary>
        protected void SetPattern(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode patternNode = rootXidMLNode.SelectSingleNode("./Pattern");
            if (patternNode != null)
            {
                patternNode.Value = value;
            }
            else
            {
                if (rootXidMLNode.AppendChild("Pattern", value) == null)
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                        "Pattern"));
                }
            }

            Update();
        }

        /// <summary>
        /// Relies on GetNumberOfBitsAsString, so an empty or missing value throws before int.Parse
        /// runs.
        /// </summary>
        protected int GetNumberOfBits()
        {
            return int.Parse(GetNumberOfBitsAsString());
        }

        protected string GetNumberOfBitsAsString()
        {
            string returnValue = this.GetValueAtXPath("./NumberOfBits");

            if (string.IsNullOrEmpty(returnValue))
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                    "Value for 'NumberOfBits' not set"));
            }

            return returnValue;
        }

        protected void SetNumberOfBits(int value)
        {
            SetNumberOfBitsAsString(value.ToString());
        }

        /// <summary>
        /// Uses the same update-or-append pattern as SetPattern; the local named halfWordsNode
        /// holds the NumberOfBits element.
        /// </summary>
        protected void SetNumberOfBitsAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode halfWordsNode = rootXidMLNode.SelectSingleNode("./NumberOfBits");
            if (halfWordsNode != null)
            {
                halfWordsNode.Value = value;
            }
            else
            {
                if (rootXidMLNode.AppendChild("NumberOfBits", value) == null)
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture,
                        "NumberOfBits"));
                }
            }

            Update();
        }

        /// <summary>
        /// Must be called before any setter if the edits are to reach the parent strategy's XML.
        /// </summary>
        internal void StoreParentStrategy(ISynchronizationStrategy strategy)
        {
            ParentStrategy = strategy;
        }

        /// <summary>
        /// With no parent stored, this does nothing.
        /// </summary>
        internal void Update()
        {
            if (ParentStrategy != null)
            {
                UpdateNavigator(ParentStrategy);
            }
        }

        /// <summary>
        /// Replaces the URC under the parent's SubframeSynchronizationStrategy with this object's
        /// root, then calls the parent's Update so the change continues upward. If the parent has
        /// no such element, it throws with the XPath as its message.
        /// </summary>
        protected void UpdateNavigator(ISynchronizationStrategy strategy)
        {
            if (strategy == null)
            {
                throw new ArgumentNullException("strategy");
            }

            IXidMLNode currentURC = GetRootXidMLNode();
            IXidMLNode parentURC = ((SynchronizationStrategy)strategy).GetRootXidMLNode();
            IXidMLNode currentURCUnderParent = null;
            const string xpath = "./SubframeSynchronizationStrategy/URC";
            currentURCUnderParent =
                parentURC.SelectSingleNode(xpath);
            if (currentURCUnderParent != null)
            {
                currentURCUnderParent.ReplaceSelf(currentURC);
                ((SynchronizationStrategy)strategy).Update();
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, xpath));
            }
        }

    }
    #endregion
}

#endregion

#region IXVIVEL.XidML.Packages namespace

namespace IXVIVEL.XidML.Packages
{
    #region IRIGTime Package Classes

    /// <summary>Provides the implementation of the <see cref="IIRIGTimePackage"/> interface.</summary>
    internal class IRIGTimePackage : Package, IIRIGTimePackage
    {
        #region Construction/Initialisation

        public IRIGTimePackage()
            : base()
        { }

        /// <summary>
        /// When version is omitted it defaults to V3_0_0; all four constructors only pass their
        /// arguments to Package.
        /// </summary>
        public IRIGTimePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            :
            base(rootElementName, componentName, version)
        { }

        internal IRIGTimePackage(XPathNavigator RootNavigator)
            :
            base(RootNavigator)
        { }

        public IRIGTimePackage(string xmlFragment)
            :
            base(xmlFragment)
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each read builds a new properties wrapper around the package's current Properties node.
        /// </summary>
        public override IPackageProperties Properties
        {
            get
            {
                return GetProperties();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// GetPropertiesNode fills the out argument with the node to wrap. The wrapper is linked to
        /// this package so IRIGTimeFormat edits are written back into the package.
        /// </summary>
        protected override IPackageProperties GetProperties()
        {
            IXidMLNode propertiesNode = null;
            GetPropertiesNode(out propertiesNode);

            IRIGTimeProperties propertiesObj =
                new IRIGTimeProperties(propertiesNode);
            propertiesObj.StoreParentComponent(this);
            return propertiesObj;
        }

        #endregion
    }

    /// <summary>Provides the implementaion of the <see cref="IIRIGTimeProperties"/></summary>
    internal class IRIGTimeProperties : XidMLObject, IIRIGTimeProperties
    {
        #region Construction / Initialisation

        /// <summary>
        /// Starts as an empty Properties element with no parent component, so IRIGTimeFormat reads
        /// from an element that does not exist yet.
        /// </summary>
        internal IRIGTimeProperties()
        {
            string properties = "<Properties>";
            properties += "</Properties>";
            InitialiseWithXML(properties);
        }

        internal IRIGTimeProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Passes the expected root name "Properties" to the base initialiser along with the
        /// navigator.
        /// </summary>
        internal IRIGTimeProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            InitialiseWithNavigator(navigator, "Properties");
        }

        /// <summary>
        /// Initialises from the navigator behind the given node; a node that is not an XidMLNode
        /// fails at the cast.
        /// </summary>
        internal IRIGTimeProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");
        }

        #endregion

        #region IIRIGTimeProperties

        /// <summary>
        /// Unlike the URC getters, reading passes the raw GetValueAtXPath result through with no
        /// empty check.
        /// </summary>
        public string IRIGTimeFormat
        {
            get
            {
                return GetIRIGTimeFormat();
            }
            set
            {
                SetIRIGTimeFormat(value);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overwrites an existing IRIGTimeFormat or appends one under the root; the local named
        /// minorFrameLengthNode holds that element. Null or empty values are rejected.
        /// </summary>
        private void SetIRIGTimeFormat(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode minorFrameLengthNode = rootXidMLNode.SelectSingleNode("./IRIGTimeFormat");
            if (minorFrameLengthNode != null)
            {
                minorFrameLengthNode.Value = value;
            }
            else
            {
                if (rootXidMLNode.AppendChild("IRIGTimeFormat", value) == null)
                {
                    // The exception message is the XPath of the element that could not be
                    // appended.
                    throw new XidMLProcessingException("./IRIGTimeFormat");
                }
            }

            Update();
        }

        protected string GetIRIGTimeFormat()
        {
            string returnValue = this.GetValueAtXPath("./IRIGTimeFormat");
            return returnValue;
        }

        #endregion

        /// <summary>
        /// The parent component comes from GetParentComponent, set through StoreParentComponent.
        /// Without a parent, edits stay in this object's XML.
        /// </summary>
        internal void Update()
        {
            // Need to update the Parent package descriptor here
            if (GetParentComponent() != null)
            {
                UpdateComponentNavigator(GetParentComponent());
            }
        }

        /// <summary>
        /// Replaces ./Properties under the parent component's root with this object's root, then
        /// casts the parent to FtiComponent and calls its Update so the change carries on upward.
        /// If the parent has no Properties element, it throws with the XPath as its message.
        /// </summary>
        protected void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            IXidMLNode currentPropertiesNode = GetRootXidMLNode();
            IXidMLNode parentComponentNode = component.GetRootXidMLNode();
            IXidMLNode propertiesNodeUnderParentComponent = null;
            const string xpath = "./Properties";
            propertiesNodeUnderParentComponent =
                    parentComponentNode.SelectSingleNode(xpath);
            if (propertiesNodeUnderParentComponent != null)
            {
                propertiesNodeUnderParentComponent.ReplaceSelf(currentPropertiesNode);
                ((IXVIVEL.XidML.FtiComponent)component).Update();
            }
            else
            {
                throw new XidMLProcessingException(xpath);
            }
        }

    }

    #endregion

    #region Memory Storage Package Classes

    /// <summary>Provides the implementation of the <see cref="IMemoryStoragePackage"/> interface.</summary>
    internal class MemoryStoragePackage : Package, IMemoryStoragePackage
    {
        #region Construction/Initialisation

        internal MemoryStoragePackage()
            : base()
        { }

        internal MemoryStoragePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            :
            base(rootElementName, componentName, version)
        { }

        internal MemoryStoragePackage(XPathNavigator RootNavigator)
            :
            base(RootNavigator)
        { }

        internal MemoryStoragePackage(string xmlFragment)
            :
            base(xmlFragment)
        { }

        #endregion

        /// <summary>
        /// The location is built from the node's OuterXml, so the returned object parses its own
        /// XML from that text. A null node is rejected.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }
            IPackageContentLocation packageContentLocation =
                new MemoryStoragePackageContentParameterLocation(
                    packageLocation.OuterXml);

            return packageContentLocation;
        }

        /// <summary>
        /// The mapping receives this package and its XidML version, and goes through
        /// DoPackageParameterMappingHouseKeeping before it is returned.
        /// </summary>
        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            MemoryStoragePackageParameterMapping parameterMapping =
                new MemoryStoragePackageParameterMapping(this, mappingNode, mXidMLVersion);
            DoPackageParameterMappingHouseKeeping(parameterMapping);

            return parameterMapping;
        }
    }

    /// <summary>Provides the implementation of the <see cref="IMemoryStoragePackageContentLocation"/> interface.</summary>
    internal class MemoryStoragePackageContentParameterLocation : ParameterPackageContentLocation,
        IMemoryStoragePackageContentLocation
    {
        #region Private Data Members
        /// <summary>
        /// Field initialisers run before constructor bodies, so the default constructor can already
        /// use this descriptor to fetch its default XML.
        /// </summary>
        private readonly IXVIVEL.XidML.Descriptors.IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor =
            IXVIVEL.XidML.Descriptors.XidMLDescriptorFactory.Create().GetPackagePartDescriptor();
        #endregion

        #region Construction/Initialization
        /// <summary>
        /// The default XML is the descriptor's default for the MemoryStorage package type.
        /// </summary>
        internal MemoryStoragePackageContentParameterLocation()
        {
            string xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(
                IXVIVEL.Common.DataTypes.PackageTypes.MemoryStorage).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        internal MemoryStoragePackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal MemoryStoragePackageContentParameterLocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // The coordinate count is set to 1 before anything else, ahead of the name check and
            // parsing.
            SetLocationCoordinateCount(1);

            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            XPathNodeIterator iterator = navigator.Select(".");
            // Only a root element named Location is accepted; anything else throws with no
            // message. The navigator is reset both before and after its OuterXml is parsed.
            if (iterator.Count == 0 || iterator.Current.Name != "Location")
            {
                throw new XidMLProcessingException();
            }
            helper.ResetState(navigator);

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
        #endregion

        /// <summary>
        /// The setter forwards the coordinate's Value to a SetOffset overload; a null coordinate
        /// fails when Value is read.
        /// </summary>
        public override IPackageCoordinate Offset
        {
            get
            {
                return GetOffset();
            }
            set
            {
                SetOffset(value.Value);
            }
        }

        /// <summary>
        /// Returns null rather than throwing when there is no Offset_Address entry, so callers of
        /// Offset must check the result.
        /// </summary>
        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate returnValue = null;

            if (Coordinates.ContainsKey("Offset_Address"))
            {
                returnValue = Coordinates["Offset_Address"];
            }
            else
            {
                returnValue = null;
            }
            return returnValue;
        }

        protected void SetOffset(IXVIVEL.XidML.OffsetAddressPackageCoordinate offset)
        {
            SetOffset(offset.Value);
        }

        /// <summary>
        /// Stores the address under the coordinate name "Offset_Address", which is the key
        /// GetOffset reads. A null address fails at the ToString call.
        /// </summary>
        public void SetOffset(string address)
        {
            SetOffset("Offset_Address",
                address.ToString());
        }
    }

    #endregion

    #region MIL_STD_1553 (BC to RT) Packet Properties

    /// <summary>Provides an implementation of the IBusControllerToRemoteTerminalProperties interface.</summary>
    internal class BusControllerToRemoteTerminalProperties :
        MILSTD1553PackagePropertiesBase, IBusControllerToRemoteTerminalProperties
    {
        #region Construction/Initialisation
        /// <summary>
        /// Starts as an empty Properties element; NumberOfDataWords is read and written through the
        /// inherited base-class methods.
        /// </summary>
        internal BusControllerToRemoteTerminalProperties()
        {
            string propertyXml = "<Properties>";
            propertyXml += "</Properties>";

            InitialiseWithXML(propertyXml);
        }

        internal BusControllerToRemoteTerminalProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Only an element named Properties is accepted; its OuterXml is parsed and the navigator's
        /// position is restored afterwards.
        /// </summary>
        internal BusControllerToRemoteTerminalProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Applies the same Properties name check, but to the navigator behind the given node; a
        /// node that is not an XidMLNode fails at the cast.
        /// </summary>
        internal BusControllerToRemoteTerminalProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);



            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
        #endregion

        #region Public Properties

        /// <summary>Gets or sets the number of data words.</summary>
        public IXVIVEL.Common.DataTypes.MILSTD1553NumberOfDataWordsValues NumberOfDataWords
        {
            get
            {
                return GetNumberOfDataWords();
            }
            set
            {
                SetNumberOfDataWords(value);
            }
        }
        #endregion

        /// <summary>
        /// Of the four 1553 property classes here, only this one defines Update; it passes itself
        /// to the inherited Update overload.
        /// </summary>
        internal void Update()
        {
            Update(this);
        }
    }

    /// <summary>Provides an implementation of the IBusControllerToAllRemoteTerminalsProperties interface.</summary>
    internal class BusControllerToAllRemoteTerminalsProperties :
        MILSTD1553PackagePropertiesBase, IBusControllerToAllRemoteTerminalsProperties
    {
        #region Construction/Initialisation
        /// <summary>
        /// Starts as an empty Properties element; NumberOfDataWords is handled by the inherited
        /// base-class methods.
        /// </summary>
        internal BusControllerToAllRemoteTerminalsProperties()
        {
            string propertyXml = "<Properties>";
            propertyXml += "</Properties>";

            InitialiseWithXML(propertyXml);
        }

        internal BusControllerToAllRemoteTerminalsProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Only an element named Properties is accepted; the navigator's position is saved before
        /// the check and restored after parsing.
        /// </summary>
        internal BusControllerToAllRemoteTerminalsProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Uses the node's own navigator with the same Properties name check; a node that is not an
        /// XidMLNode fails at the cast.
        /// </summary>
        internal BusControllerToAllRemoteTerminalsProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
        #endregion

        #region Public Properties

        /// <summary>Gets or sets the number of data words.</summary>
        public IXVIVEL.Common.DataTypes.MILSTD1553NumberOfDataWordsValues NumberOfDataWords
        {
            get
            {
                return GetNumberOfDataWords();
            }
            set
            {
                SetNumberOfDataWords(value);
            }
        }

        #endregion
    }

    #endregion

    #region MIL_STD_1553 (RT to BC) Packet Properties

    /// <summary>Provides an implementation of the IBroadcastModeReceiveDataProperties interface.</summary>
    internal class BroadcastModeReceiveDataProperties :
        MILSTD1553PackagePropertiesBase, IBroadcastModeReceiveDataProperties
    {
        #region Construction/Initialisation
        /// <summary>
        /// Starts as an empty Properties element; ModeCode is read and written through the
        /// inherited base-class methods.
        /// </summary>
        internal BroadcastModeReceiveDataProperties()
        {
            string propertyXml = "<Properties>";
            propertyXml += "</Properties>";

            InitialiseWithXML(propertyXml);
        }

        internal BroadcastModeReceiveDataProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Only an element named Properties is accepted; its OuterXml is parsed into this object.
        /// </summary>
        internal BroadcastModeReceiveDataProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Uses the node's own navigator with the same Properties name check as the navigator
        /// overload.
        /// </summary>
        internal BroadcastModeReceiveDataProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
        #endregion

        #region Public Properties

        /// <summary>The <see cref="Common.DataTypes.MILSTD1553ModeCodeValues">mode code</see>.</summary>
        public IXVIVEL.Common.DataTypes.MILSTD1553ModeCodeValues ModeCode
        {
            get
            {
                return GetModeCode();
            }
            set
            {
                SetModeCode(value);
            }
        }

        #endregion
    }

    /// <summary>Provides an implementation of the IBroadcastModeNoDataProperties interface.</summary>
    internal class BroadcastModeNoDataProperties : MILSTD1553PackagePropertiesBase, IBroadcastModeNoDataProperties
    {
        #region Construction/Initialisation
        /// <summary>
        /// Starts as an empty Properties element; ModeCode is handled by the inherited base-class
        /// methods.
        /// </summary>
        internal BroadcastModeNoDataProperties()
        {
            string propertyXml = "<Properties>";
            propertyXml += "</Properties>";

            InitialiseWithXML(propertyXml);
        }

        internal BroadcastModeNoDataProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Only an element named Properties is accepted; the navigator's position is restored after
        /// parsing.
        /// </summary>
        internal BroadcastModeNoDataProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Uses the node's own navigator with the same Properties name check; a node that is not an
        /// XidMLNode fails at the cast.
        /// </summary>
        internal BroadcastModeNoDataProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
        #endregion

        #region Public Properties

        /// <summary>The <see cref="Common.DataTypes.MILSTD1553ModeCodeValues">mode code</see>.</summary>
        public IXVIVEL.Common.DataTypes.MILSTD1553ModeCodeValues ModeCode
        {
            get
            {
                return GetModeCode();
            }
            set
            {
                SetModeCode(value);
            }
        }

        #endregion
    }

    #endregion MIL_STD_1553 Packet Properties
}

#endregion

#region IXVIVEL.XidML.Streams namespace

namespace IXVIVEL.XidML.Streams
{
    #region CycleNumber Classes

    /// <summary>Provides the implementaion of the <see cref="ICycleNumber"/></summary>
    internal class CycleNumber : XidMLObject, ICycleNumber
    {
        /// <summary>
        /// The default CycleNumber holds a single empty Any child.
        /// </summary>
        internal CycleNumber()
        {
            string cycleNumberXML = "<CycleNumber>";
            cycleNumberXML += "<Any/>";
            cycleNumberXML += "</CycleNumber>";
            InitialiseWithXML(cycleNumberXML);
        }

        internal CycleNumber(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Only an element named CycleNumber is accepted; its OuterXml is parsed into this object
        /// and the navigator's position is restored.
        /// </summary>
        internal CycleNumber(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "CycleNumber")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Uses the node's own navigator with the same CycleNumber name check as the navigator
        /// overload.
        /// </summary>
        internal CycleNumber(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "CycleNumber")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
    }

    /// <summary>Provides the implementation of the <see cref="ICycleNumberSpecification"/> interface.</summary>
    internal class CycleNumberList : XidMLObject, ICycleNumberSpecification
    {
        /// <summary> Class constructor </summary>
        internal CycleNumberList()
        {
            // The root here is the Any element itself, not CycleNumber, so this matches the child
            // inside a default CycleNumber.
            string cycleNumberListXML = "<Any/>";
            InitialiseWithXML(cycleNumberListXML);
        }

        internal CycleNumberList(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// The root must be named Any; an element named CycleNumber is rejected here even though it
        /// holds an Any child.
        /// </summary>
        internal CycleNumberList(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Any")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }

        /// <summary>
        /// Uses the node's own navigator with the same Any name check; a node that is not an
        /// XidMLNode fails at the cast.
        /// </summary>
        internal CycleNumberList(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;

            // Save the state of this navigator and reset after all operations have been performed
            XML.XMLNavigatorHelper helper = new XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Any")
            {
                throw new XidMLProcessingException();
            }

            InitialiseWithXML(navigator.OuterXml);

            helper.ResetState(navigator);
        }
    }
    #endregion
}

#endregion
