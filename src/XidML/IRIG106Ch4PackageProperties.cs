/*
 * Models the frame format identifier of an IRIG 106 Chapter 4 package and the Properties element
 * that holds it, together with that element's major frame properties and synchronization strategy.
 * FrameFormatIdentifier edits, in its own XML, a Value plus a Location made of MinorFrameNumber,
 * one offset in words or bits, and an Occurrences count. Changes climb a chain of callbacks: an
 * offset coordinate calls UpdateOffsetDelegate, the identifier splices the coordinate element in
 * and calls its UpdateDelegate, the properties object splices the identifier over its
 * FrameFormatIdentifier element, and Update then replaces the component's Properties child and
 * calls FtiComponent.Update. The housekeeping methods set up each link when a child wrapper is
 * created; an object whose link is unset keeps its edits to itself.
 */
using System;
using System.Xml.XPath;
using System.Globalization;
using System.Linq;

using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Descriptors.Builder;


using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    #region FrameFormatIdentifier
    partial class FrameFormatIdentifier : XidMLObject , IFrameFormatIdentifier
    {

        #region Delegates

        /// <summary>
        /// UpdateOffsetDelegate fits this signature: it receives the coordinate whose value
        /// changed.
        /// </summary>
        internal delegate void OffsetDelegate(IPackageCoordinate coordinate);

        #endregion

        #region Fields

        /// <summary>
        /// Callback into the owning IRIG106Ch4PackageProperties, assigned by its
        /// DoFrameIdentifierHousekeeping. Update calls it with this identifier so the owner can
        /// splice the new XML into its own tree.
        /// </summary>
        internal IRIG106Ch4PackageProperties.FrameFormatIdentifierDelegate mFormatIdentiferteDelegate = null;

        #endregion

        #region Construction/Initialisation

        internal FrameFormatIdentifier()
        {
            //Initialize with default XML
            string xml = "<FrameFormatIdentifier>";
            // Default identifier: value 0, located at minor frame 1 at word offset 3, occurring
            // once. The offset is in words; SetOffsetInBits can later swap it for a bit offset.
            xml += "    <Value>0</Value>";
            xml += "    <Location>";
            xml += "        <MinorFrameNumber>1</MinorFrameNumber>";
            xml += "        <Offset_Words>3</Offset_Words>";
            xml += "        <Occurrences>1</Occurrences>";
            xml += "    </Location>";
            xml += "</FrameFormatIdentifier>";
            InitialiseWithXML(xml);
        }
        internal FrameFormatIdentifier(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal FrameFormatIdentifier(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            //Save the current state of the navigator
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // The navigator must be positioned on the FrameFormatIdentifier element itself, not on
            // a parent or child of it.
            if (navigator.Name != "FrameFormatIdentifier")
            {
                throw new XidMLProcessingException(
                    String.Format(
                        CultureInfo.InstalledUICulture,
                        "Not a 'FrameFormatIdentifier' element ", new object[0]));
            }

            //Initialise
            InitialiseWithXML(navigator.OuterXml);

            //Reset the navigator
            helper.ResetState(navigator);
        }
        internal FrameFormatIdentifier(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("navigator");

            // Applies the same name check as the navigator constructor to the node's root
            // navigator. The object's XML comes from a string copy of the element's markup
            // (OuterXml), not from the navigator's own nodes.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator == null || navigator.Name != "FrameFormatIdentifier")
            {
                throw new XidMLProcessingException(
                    String.Format(
                        CultureInfo.InstalledUICulture,
                        "Not a 'FrameFormatIdentifier' element ", new object[0]));
            }
            //Initialise
            InitialiseWithXML(navigator.OuterXml);

            //Reset the navigator
            helper.ResetState(navigator);
        }

        #endregion

        #region Properties

        internal IRIG106Ch4PackageProperties.FrameFormatIdentifierDelegate UpdateDelegate
        {
            get
            {
                return mFormatIdentiferteDelegate;
            }
            set
            {
                mFormatIdentiferteDelegate = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handed to offset coordinates as their callback; it forwards to the virtual UpdateOffset,
        /// so a subclass can override how a coordinate edit is merged.
        /// </summary>
        internal void UpdateOffsetDelegate(IPackageCoordinate coordinate)
        {
            //Update this FrameFormatIdentifier to reflect any change to the
            //coordinate instance
            this.UpdateOffset(coordinate);
        }

        protected virtual void UpdateOffset(IPackageCoordinate coordinate)
        {
            if (coordinate == null)
                throw new ArgumentNullException("coordinate");

            //Get the current root XML node
            IXidMLNode root = GetRootXidMLNode();
            // The coordinate must be a PackageCoordinate, because its root element is the one
            // spliced in.
            IXidMLNode offsetNode = (coordinate as PackageCoordinate).GetRootXidMLNode();

            // The coordinate's Name is used as the element name to replace. For example, a
            // coordinate named Offset_Words targets ./Location/Offset_Words; if Location holds
            // Offset_Bits instead, nothing matches and the method throws.
            string xpath = String.Format("./Location/{0}", coordinate.Name);

            IXidMLNode id = root.SelectSingleNode(xpath);

            if (id != null)
            {
                // After the element is replaced, Update passes the change on to the owning
                // properties object.
                id.ReplaceSelf(offsetNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InvariantCulture,
                    "'{0}' node expected",
                    coordinate.Name));
            }
        }

        #endregion

        #region Value

        public int Value
        {
            get
            {
                return this.GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        #endregion

        #region StartValueAsString

        /// <summary>
        /// Exposes the same Value element as Value does, but as raw text, so it can hold text that
        /// the int getter then fails to parse.
        /// </summary>
        public string StartValueAsString
        {
            get
            {
                return GetValueAsString();
            }
            set
            {
                this.SetValueAsString(value);
            }
        }

        #endregion

        #region MinorFrameNumber

        public int MinorFrameNumber
        {
            get
            {
                return this.GetMinorFrameNumber();
            }
            set
            {
                this.SetMinorFrameNumber(value);
            }
        }

        #endregion

        #region MinorFrameNumberAsString

        public string MinorFrameNumberAsString
        {
            get
            {
                return this.GetMinorFrameNumberAsString();
            }
            set
            {
                this.SetMinorFrameNumberAsString(value);
            }
        }

        #endregion

        #region Offset

        public IPackageCoordinate Offset
        {
            get
            {
                return this.GetOffset();
            }
            set
            {
                this.SetOffset(value);
            }
        }

        #endregion

        #region Offset as Bits/Words

        /// <summary>
        /// The offset setters below keep one offset element by swapping one unit for the other, so
        /// these two flags tell which unit Location currently holds.
        /// </summary>
        public bool HasValueOffsetBits
        {
            get
            {
                return GetHasValueOffsetBits();
            }
        }

        /// <summary>
        /// Changes Offset_Bits in place when it exists; otherwise converts a word offset by
        /// deleting Offset_Words and adding Offset_Bits. Example: with Offset_Words 3 in Location,
        /// SetOffsetInBits(48) leaves Offset_Bits 48 and no Offset_Words; the number is stored as
        /// given, with no word-to-bit scaling. When neither element exists the call throws and
        /// nothing changes.
        /// </summary>
        public void SetOffsetInBits(int value)
        {
            IXidMLNode node = GetOffsetBitsNode();
            if (node != null)
            {
                node.Value = value.ToString();
            }
            else
            {
                node = GetOffsetWordsNode();
                if (node != null)
                {
                    // Deleted before the new element is added, so Location does not hold both
                    // units.
                    node.DeleteSelf();
                    IXidMLNode locationNode = GetOrCreateLocationNode();
                    locationNode.AppendChild(@"Offset_Bits", value.ToString());
                }
                else
                {
                    throw new XidMLProcessingException(String.Format(
                CultureInfo.InvariantCulture,
                "'Offset_Bits' or 'Offset_Words' element expectes", new object[0]));
                }
            }

            // Reached on both the in-place path and the swap path, so the owner sees either
            // change.
            Update();
        }

        public bool HasValueOffsetWords
        {
            get
            {
                return GetHasValueOffsetWords();
            }
        }

        /// <summary>
        /// Mirror of SetOffsetInBits: changes Offset_Words in place or swaps Offset_Bits for a new
        /// Offset_Words, and throws when Location has neither.
        /// </summary>
        public void SetOffsetInWords(int value)
        {
            IXidMLNode node = GetOffsetWordsNode();
            if (node != null)
            {
                node.Value = value.ToString();
            }
            else
            {
                node = GetOffsetBitsNode();
                if (node != null)
                {
                    node.DeleteSelf();
                    IXidMLNode locationNode = GetOrCreateLocationNode();
                    locationNode.AppendChild(@"Offset_Words", value.ToString());
                }
                else
                {
                    throw new XidMLProcessingException(String.Format(
                        CultureInfo.InvariantCulture, 
                        "'Offset_Bits' or 'Offset_Words' element expectes", new object[0]));
                }
            }

            Update();
        }

        private bool GetHasValueOffsetBits()
        {
            return GetOffsetBitsNode() != null;
        }

        private bool GetHasValueOffsetWords()
        { 
            return GetOffsetWordsNode() != null;
        }

        private IXidMLNode GetOffsetBitsNode()
        {
            return this.GetNodeAtXPath("./Location/Offset_Bits");
        }

        private IXidMLNode GetOrCreateLocationNode()
        {
            return this.GetOrAppendNode("Location");
        }

        private IXidMLNode GetOffsetWordsNode()
        {
            return this.GetNodeAtXPath("./Location/Offset_Words");
        }

        #endregion

        #region 'Value'

        private void SetValueAsString(string value)
        {
            IXidMLNode node = GetNodeAtXPath("./Value");
            
            if (node != null)
            {
                node.Value = value;

                // Update runs only after a successful write; a missing Value element throws before
                // anything changes.
                Update();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InvariantCulture,
                    "'Value' node expected", new object[0]));
            }
        }

        private string GetValueAsString()
        {
            return GetValueAtXPath("./Value");
        }

        private int GetValue()
        {
            // Int32.Parse throws when the Value text is not a whole number.
            return Int32.Parse(GetValueAsString());
        }

        private void SetValue(int value)
        {
            SetValueAsString(value.ToString());
        }

        #endregion

        #region 'MinorFrameNumber'

        private void SetMinorFrameNumberAsString(string value)
        {
            // Null or empty text is refused before the element is looked up.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            IXidMLNode node = GetNodeAtXPath("./Location/MinorFrameNumber");
            if (node != null)
            {
                node.Value = value;

                Update();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
CultureInfo.InvariantCulture,
"'MinorFrameNumber' element expected", new object[0]));
            }
        }

        private string GetMinorFrameNumberAsString()
        {
            return GetValueAtXPath("./Location/MinorFrameNumber");
        }

        private void SetMinorFrameNumber(int value)
        {
            SetMinorFrameNumberAsString(value.ToString());
        }

        private int GetMinorFrameNumber()
        {
            // Throws when the MinorFrameNumber text is not a whole number.
            return Int32.Parse(GetMinorFrameNumberAsString());
        }

        #endregion

        #region 'Offset'

        /// <summary>
        /// Scans every child of Location and builds a coordinate wrapper for each element whose
        /// name begins with Offset; when there are several, the last one is returned. Any other
        /// Offset-prefixed name, such as Offset_Bytes, throws. Returns null when Location has no
        /// offset element.
        /// </summary>
        private IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;
            XPathNavigator navigator = GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);
            string xpath = "./Location/*";
            XPathNodeIterator iter = navigator.Select(xpath);
            while (iter.MoveNext())
            {
                string name = iter.Current.Name;

                if (name.StartsWith("Offset"))
                {
                    if (name.Equals("Offset_Words"))
                    {
                        offset = new OffsetWordsPackageCoordinate(iter.Current);
                    }
                    else if (name.Equals("Offset_Bits"))
                    {
                        offset = new OffsetBitsPackageCoordinate(iter.Current);
                    }
                    else
                    {
                        throw new XidMLProcessingException(String.Format(
                            CultureInfo.InvariantCulture,
                            "'Offset_Words' or 'Offset_Bits' element expected", new object[0]));
                    }
                    // Each wrapper is linked back to this identifier, so a later change to the
                    // returned coordinate arrives in UpdateOffset.
                    DoOffsetHousekeeping(offset);
                }
            }
            helper.ResetState(navigator);
            return offset;
        }

        /// <summary>
        /// The coordinate's element takes the place of whichever offset Location holds, so
        /// Location keeps a single offset unit. With no offset there, it is appended to Location.
        /// </summary>
        private void SetOffset(IPackageCoordinate coordinate)
        {
            if (coordinate == null)
                throw new ArgumentNullException("coordinate");

            IXidMLNode offsetNode = (coordinate as PackageCoordinate).GetRootXidMLNode();
            // Offset_Bits is looked for first, so when Location holds both units, only Offset_Bits
            // is replaced.
            IXidMLNode node = GetOffsetBitsNode();
            if (node == null)
            {
                node = GetOffsetWordsNode();
            }

            if (node != null)
            {
                node.ReplaceSelf(offsetNode);
            }
            else
            {
                GetOrCreateLocationNode().AppendChild(offsetNode);
            }

            // Links the coordinate to this identifier so its later edits come back through
            // UpdateOffset, then notifies the owner.
            DoOffsetHousekeeping(coordinate);
            Update();
        }

        /// <summary>
        /// Gives the coordinate this identifier's file and component and points its update callback
        /// at UpdateOffsetDelegate; this is the link that carries coordinate edits into
        /// UpdateOffset.
        /// </summary>
        private void DoOffsetHousekeeping(IPackageCoordinate coordinate)
        {
            (coordinate as PackageCoordinate).StoreParentXidMLFile(this.ParentXidMLFile);
            (coordinate as PackageCoordinate).StoreParentComponent(this.GetParentComponent());

            (coordinate as PackageCoordinate).UpdateDelegate = this.UpdateOffsetDelegate;
        }

        /// <summary>
        /// Does nothing until an owner sets UpdateDelegate, so an identifier built on its own keeps
        /// its edits local.
        /// </summary>
        protected void Update()
        {
            //Call delegate to invalidate the parent XidML document
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }

        #endregion

        #region Occurrences

        public int Occurrences
        {
            get 
            {
                // A missing or empty Occurrences element reads as 1; the identifier added by
                // AddFrameFormatIdentifier has no Occurrences element, so it reports 1.
                string value = GetValueAtXPath("./Location/Occurrences");

                if (String.IsNullOrEmpty(value))
                    return 1;

                return Int32.Parse(value);
            }
            set 
            { 

                // Creates Occurrences inside Location when it is absent, otherwise rewrites its
                // text; either way the owner is notified.
                IXidMLNode node = GetNodeAtXPath("./Location/Occurrences");

                if (node == null)
                {
                    IXidMLNode locationNode = GetOrCreateLocationNode();

                    locationNode.AppendChild(@"Occurrences", value.ToString());
                }
                else
                {
                    node.Value = value.ToString();
                }

                Update();
            }
        }


        #endregion
    }
    #endregion

    #region IRIG106Ch4PackageProperties
    /// <summary>
    /// Wraps a package's Properties element. AddFrameFormatIdentifier refuses to add a second
    /// FrameFormatIdentifier below it.
    /// </summary>
    class IRIG106Ch4PackageProperties : XidMLObject , IIRIG106Ch4PackageProperties
    {

        #region Delegate
        
        /// <summary>
        /// Signature of UpdateFormatIdentifierDelegate, which FrameFormatIdentifier.Update calls
        /// with itself.
        /// </summary>
        internal delegate void FrameFormatIdentifierDelegate(IFrameFormatIdentifier identifer);

        #endregion

        #region Fields

        //The frame format identifier
        private IFrameFormatIdentifier _FrameFormatIdentifier;

        #endregion

        #region Construction/Initialisation

        /// <summary>
        /// The default Properties element is empty, so MajorFrameProperties and
        /// SynchronizationStrategy throw until those children exist.
        /// </summary>
        internal IRIG106Ch4PackageProperties()
        {
            //Initialise with default XML 
            string xml = "<Properties>";
            xml += "</Properties>";
            InitialiseWithXML(xml);
        }
        internal IRIG106Ch4PackageProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        internal IRIG106Ch4PackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            //Save the current state of the navigator
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // The navigator must sit on the Properties element itself.
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(
                    String.Format(
                        CultureInfo.InstalledUICulture,
                        "Not a 'Properties' element ", new object[0]));
            }

            //Initialise
            InitialiseWithXML(navigator.OuterXml);

            //Reset the navigator
            helper.ResetState(navigator);
        }

        internal IRIG106Ch4PackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(
                    String.Format(
                        CultureInfo.InstalledUICulture,
                        "Not a 'Properties' element ", new object[0]));
            }
            //Initialise
            InitialiseWithXML(navigator.OuterXml);

            //Reset the navigator
            helper.ResetState(navigator);
        }


        #endregion

        #region Methods

        /// <summary>
        /// Handles updates related to the frame format identifier
        /// </summary>
        /// <param name="identifier"></param>
        internal void UpdateFormatIdentifierDelegate(IFrameFormatIdentifier identifier)
        {
            // Keeps this object's XML in step with an edited identifier by splicing the
            // identifier's XML over the current FrameFormatIdentifier element.
            this.UpdateFrameFormatIdentifier(identifier);
        }

        #endregion

        #region Properties

        public IFrameFormatIdentifier FrameFormatIdentifier
        {
            get
            {
                // Because the null check repeats on each read, a missing identifier is looked up
                // again every time. Once found, the same wrapper is returned until the setter
                // replaces it.
                if (_FrameFormatIdentifier == null)
                    _FrameFormatIdentifier = GetFrameFormatIdentifier();
                return _FrameFormatIdentifier;
            }
            set
            {
                _FrameFormatIdentifier = value;
                // Assigning null removes the direct FrameFormatIdentifier child and notifies the
                // parent. A non-null value replaces the existing element and throws when there is
                // none, so a package without one needs AddFrameFormatIdentifier first.
                if (value == null)
                {
                    IXidMLNode root = GetRootXidMLNode();
                    string xpath = String.Format(@"./FrameFormatIdentifier");
                    IXidMLNode pcNode = root.SelectSingleNode(xpath);

                    if (pcNode != null)
                    {
                        pcNode.DeleteSelf();
                        this.Update();
                    }
                }
                else
                {
                    UpdateFrameFormatIdentifier(value);
                }
            }

        }

        public bool HasFrameFormatIdentifier
        {
            get
            {
                return this.GetHasFrameFormatIdentifier();
            }
        }

        public IFrameFormatIdentifier AddFrameFormatIdentifier()
        {
            IFrameFormatIdentifier value = null;
            
            // Refused when an identifier already exists anywhere below Properties, so this method
            // never adds a second one.
            if (!HasFrameFormatIdentifier)
            {
                // This default has no Occurrences element, which the Occurrences getter reads as
                // 1.
                string xml = "<FrameFormatIdentifier>";
                xml += "    <Value>0</Value>";
                xml += "    <Location>";
                xml += "        <MinorFrameNumber>1</MinorFrameNumber>";
                xml += "        <Offset_Words>3</Offset_Words>";
                xml += "    </Location>";
                xml += "</FrameFormatIdentifier>";
                value = new FrameFormatIdentifier(xml);

                // Linked before insertion so edits to the returned identifier flow back into this
                // object.
                DoFrameIdentifierHousekeeping(value);

                IXidMLNode newPackageContentNode = (value as FrameFormatIdentifier).RootXidMLNode;

                //Add the identifier within the correct sequence

                string[] elementNames = new string[]{
                        @"MajorFrameProperties",
                        @"SynchronizationStrategy"
                        };
                // The names given are the sibling elements the new identifier must precede within
                // the Properties sequence.
                InsertElementBefore(GetRootXidMLNode(), elementNames, newPackageContentNode);

                Update();
            }
            else
            {
                throw new FrameFormatIdentifierAlreadyExistsException(
                                    String.Format(
                                        CultureInfo.InvariantCulture,
                                        "Sequencing element already exists", new object[0]));
            }
            return value;
        }

        public IMajorFrameProperties MajorFrameProperties
        {
            get
            {
                return this.GetMajorFrameProperties();
            }
        }

        /// <summary>
        /// Synchronization strategy used by package (mandatory)
        /// </summary>
        public  ISynchronizationStrategy SynchronizationStrategy
        {
            get
            {
                return this.GetSynchronizationStrategy();
            }
        }

        #endregion

        #region Frame Format Identifier

        protected IFrameFormatIdentifier GetFrameFormatIdentifier()
        {
            IFrameFormatIdentifier identifier = null;

            // .// finds the identifier at any depth below Properties; each call builds a fresh,
            // linked wrapper.
            IXidMLNode node = this.GetNodeAtXPath(".//FrameFormatIdentifier");
            if (node != null)
            {
                identifier = new FrameFormatIdentifier(node);

                DoFrameIdentifierHousekeeping(identifier);
            }
            return identifier;
        }
        #endregion

        #region 'MajorFrameProperties'

        protected IMajorFrameProperties GetMajorFrameProperties()
        {
            IMajorFrameProperties props = null;
            // This child is mandatory: when it is absent the method throws instead of returning
            // null. Each call builds a new wrapper that is linked back through
            // StoreParentProperties.
            IXidMLNode node = this.GetNodeAtXPath(".//MajorFrameProperties");
            if (node != null)
            {
                props = new MajorFrameProperties(node);
                (props as MajorFrameProperties).StoreParentProperties(this);
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InstalledUICulture,
                    "./MajorFrameProperties"));
            }
            return props;
        }

        #endregion

        #region 'SynchrinizationStrategy'
        protected ISynchronizationStrategy GetSynchronizationStrategy()
        {
            ISynchronizationStrategy strategy = null;
            // Also mandatory, with the same handling as MajorFrameProperties: it throws when
            // absent and gives a new linked wrapper per call.
            IXidMLNode node = GetNodeAtXPath(".//SynchronizationStrategy");
            if (node != null)
            {
                strategy = new SynchronizationStrategy(node);
                (strategy as SynchronizationStrategy).StoreParentProperties(this);
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InstalledUICulture,
                    "./SynchrinizationStrategy"));
            }
            return strategy;
        }
        #endregion

        #region 'FrameFormatIdentifier'

        protected void UpdateFrameFormatIdentifier(IFrameFormatIdentifier identifier)
        {
            if (identifier == null)
                throw new ArgumentNullException("identifier");

            //Get the current root XML node
            IXidMLNode root = GetRootXidMLNode();
            // The identifier must be a FrameFormatIdentifier; its whole root element replaces the
            // current one.
            IXidMLNode identifierNode = (identifier as FrameFormatIdentifier).GetRootXidMLNode();

            string xpath = String.Format(@".//FrameFormatIdentifier");

            IXidMLNode id = root.SelectSingleNode(xpath);

            if (id != null)
            {
                id.ReplaceSelf(identifierNode);
                Update();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InvariantCulture,
                    "'FrameFormatIdentifier' node expected"));
            }
        }

        private bool GetHasFrameFormatIdentifier()
        {
            return this.NodeExists(".//FrameFormatIdentifier");
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Links an identifier wrapper to this object's file and component and routes its Update
        /// calls to UpdateFormatIdentifierDelegate. Both identifier wrappers this class creates
        /// pass through here.
        /// </summary>
        private void DoFrameIdentifierHousekeeping(IFrameFormatIdentifier identifer)
        {
            (identifer as FrameFormatIdentifier).StoreParentXidMLFile(this.ParentXidMLFile);
            (identifer as FrameFormatIdentifier).StoreParentComponent(this.GetParentComponent());
            (identifer as FrameFormatIdentifier).UpdateDelegate = this.UpdateFormatIdentifierDelegate;
        }

        #endregion

        #region Overriden methods

        internal void Update()
        {
            // Without a parent component, the Properties XML is edited only locally.
            if (GetParentComponent() != null)
                this.UpdateComponentNavigator(GetParentComponent());
        }
        /// <summary>
        /// Replaces the component's direct Properties child with this object's root, then calls
        /// FtiComponent.Update so the change moves further up. The as-cast requires the component
        /// to be an FtiComponent.
        /// </summary>
        protected void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
                throw new ArgumentNullException("component");

            IXidMLNode root = GetRootXidMLNode();
            IXidMLNode propsNode = component.GetRootXidMLNode();
            IXidMLNode propsNode2;

            string xpath = "./Properties";
            propsNode2 = propsNode.SelectSingleNode(xpath);

            if (propsNode2 != null)
            {
                propsNode2.ReplaceSelf(root);

                //Trigger an update in the parent document
                (component as FtiComponent).Update();
            }
            else
            {
                // A component without a Properties child is reported with the XPath as the
                // message.
                throw new XidMLProcessingException(xpath);
            }
        }
        #endregion
    }
    #endregion

}
