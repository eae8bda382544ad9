using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XML;
using IXVIVEL.XidML.Instrumentation;
using IXVIVEL.XidML.SchemaDefaults;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Reads and edits a generic package's 'Properties' element. Each change is pushed to the
    /// owning package through UpdateDelegate, which stays null for a standalone instance.
    /// </summary>
    internal class GenericPackageProperties : XidMLObject, IGenericPackageProperties
    {
        /// <summary>
        /// Null until the owning package sets it; while it is null, Update does nothing.
        /// </summary>
        internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null;

        #region Constructors
        /// <summary>
        /// Creates a <see cref="GenericPackageProperties"/> object 
        /// using the default XidML.
        /// </summary>
        internal GenericPackageProperties()
        {
            string xmlFragment = XidMLObject.mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.Generic).GetDefaultXML();

            InitialiseWithXML(xmlFragment);
        }

        /// <summary>
        /// Constructs an instance of <see cref="GenericPackageProperties"/> using the supplied XML Fragment.
        /// </summary>
        /// <param name="XML">An XML fragment containing the XidML for the <see cref="GenericPackageProperties"/>.</param>
        internal GenericPackageProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        /// <include file='DocComments/Constructors.docs.xml' path='Constructors/Constructor[@name="NavigatorConstructor"]/*' />
        internal GenericPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // preserve the navigator state
            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);

            // check the element is correct
            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(
                    string.Format(CultureInfo.InstalledUICulture, "Not a \'Properties\' element "));
            }

            // The object works on a copy of the outer XML, so the source document is only changed
            // through the update delegate.
            InitialiseWithXML(navigator.OuterXml);

            // restore the navigator state
            navHelper.ResetState(navigator);
        }

        /// <include file='DocComments/Constructors.docs.xml' path='Constructors/Constructor[@name="XmlFragmentConstructor"]/*' />
        internal GenericPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }

            // get node
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            // preserve the navigator state
            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);

            if (navigator.Name != "Properties")
            {
                throw new XidMLProcessingException(
                    string.Format(CultureInfo.InstalledUICulture, "Not a \'Properties\' element "));
            }

            InitialiseWithXML(navigator.OuterXml);

            // restore the navigator state
            navHelper.ResetState(navigator);
        }
        #endregion

        #region Update Routine
        internal Package.PropertiesUpdateDelegate UpdateDelegate
        {
            get
            {
                return this.mPropertiesUpdateDelegate;
            }
            set
            {
                this.mPropertiesUpdateDelegate = value;
            }
        }

        /// <summary>
        /// Updates the setting.
        /// </summary>
        /// <param name="setting">The new setting.</param>
        internal void UpdateSetting(ISetting setting)
        {
            // A null setting is rejected before the casts below, which would otherwise throw a
            // null reference.
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            // get our root node
            IXidMLNode rootNode = GetRootXidMLNode();

            // and the node to be replaced
            IXidMLNode settingNode = (setting as Setting).GetRootXidMLNode();

            // the xpath
            string xpath = string.Format("./Settings/Setting[Name[.=\"{0}\"]]", setting.Name);

            IXidMLNode existingSettingNode = rootNode.SelectSingleNode(xpath);

            if (existingSettingNode != null)
            {
                // Only existing settings are replaced; an unknown name throws rather than adding a
                // new setting.
                existingSettingNode.ReplaceSelf(settingNode);
                this.Update();
            }
            else
            {
                // The message is just the XPath that found no match.
                throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, xpath));
            }
        }

        /// <summary>
        /// Executes the setter delegate to update our parent object
        /// </summary>
        internal void Update()
        {
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }
        #endregion Update Routine

        #region IPackageProperties Members
        /// <summary>
        /// Gets a <see cref="ISettingCollection"/> type containing the settings.
        /// </summary>
        public ISettingCollection Settings
        {
            get
            {
                return GetSettings();
            }
        }

        /// <summary>
        /// Creates a new instance of a <see cref="ISetting"/> containing the supplied <paramref name="settingName"/>
        /// with an XML Schema Type default and the supplied value and adds it to the collection contained by this instance
        /// </summary>
        /// <param name="settingName">The name of the new <see cref="ISetting"/>.</param>
        /// <param name="settingValue">The value of the new <see cref="ISetting"/>.</param>
        /// <returns>The newly created <see cref="ISetting"/>.</returns>
        public ISetting AddSetting(string settingName, string settingValue)
        {
            // An empty name is rejected as well as null, even though the exception type names only
            // null.
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            // Settings added this way are typed as string by default.
            ISetting newSetting = SettingsHelper.AddSetting(GetRootXidMLNode(), settingName, settingValue, typeof(String));

            // Hooks the setting up so that its own later edits come back through UpdateSetting.
            DoSettingHousekeeping(newSetting);

            Update();

            return newSetting;
        }

        /// <include file='DocComments/Properties.IPackageProperties.docs.xml' path='Members/Member[@name="AddSetting(string,string,System.Type)"]/*' />
        public ISetting AddSetting(string settingName, string settingValue, Type settingType)
        {
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            ISetting newSetting = SettingsHelper.AddSetting(GetRootXidMLNode(), settingName, settingValue, settingType);

            DoSettingHousekeeping(newSetting);

            Update();

            return newSetting;
        }

        /// <include file='DocComments/Properties.IPackageProperties.docs.xml' path='Members/Member[@name="RemoveSetting(string)"]/*' />
        public void RemoveSetting(string settingName)
        {
            if (String.IsNullOrEmpty(settingName))
            {
                throw new ArgumentNullException("settingName");
            }

            // Update runs whether or not a setting with that name was found.
            SettingsHelper.RemoveSetting(GetRootXidMLNode(), settingName);
            Update();
        }

        /// <include file='DocComments/Properties.IPackageProperties.docs.xml' path='Members/Member[@name="SettingExists(string)"]/*' />
        public bool SettingExists(string settingName)
        {
            return SettingsHelper.SettingExists(GetRootXidMLNode(), settingName);
        }
        #endregion

        #region IGenericPackageProperties Members

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="TotalSizeInBits"]/*' />
        public int TotalSizeInBits
        {
            get
            {
                return GetTotalSizeInBits();
            }

            set
            {
                SetTotalSizeInBits(value);
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueTotalSizeInBits"]/*' />
        public bool HasValueTotalSizeInBits
        {
            get
            {
                return GetHasValueTotalSizeInBits();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="TotalSizeInBytes"]/*' />
        public int TotalSizeInBytes
        {
            get
            {
                return GetTotalSizeInBytes();
            }

            set
            {
                SetTotalSizeInBytes(value);
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueTotalSizeInBytes"]/*' />
        public bool HasValueTotalSizeInBytes
        {
            get
            {
                return GetHasValueTotalSizeInBytes();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="TotalSizeInWords"]/*' />
        public int TotalSizeInWords
        {
            get
            {
                return GetTotalSizeInWords();
            }

            set
            {
                SetTotalSizeInWords(value);
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueTotalSizeInWords"]/*' />
        public bool HasValueTotalSizeInWords
        {
            get
            { 
                return GetHasValueTotalSizeInWords(); 
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultWordSize"]/*' />
        public int DefaultWordSize
        {
            get
            {
                return GetDefaultWordSize();
            }

            set
            {
                SetDefaultWordSize(value);
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultWordSize"]/*' />
        public bool HasValueDefaultWordSize
        {
            get
            {
                return GetHasValueDefaultWordSize();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultNumberOfDataBits"]/*' />
        public int DefaultNumberOfDataBits
        {
            get { return GetDefaultNumberOfDataBits(); }
            set { SetDefaultNumberOfDataBits(value); }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultNumberOfDataBits"]/*' />
        public bool HasValueDefaultNumberOfDataBits
        {
            get
            {
                return GetHasValueDefaultNumberOfDataBits();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultMostSignificantBit"]/*' />
        public MostSignificantBit? DefaultMostSignificantBit
        {
            get { return GetDefaultMostSignificantBit(); }
            set { SetDefaultMostSignificantBit(value); }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultMostSignificantBit"]/*' />
        public bool HasValueDefaultMostSignificantBit
        {
            get
            {
                return GetHasValueDefaultMostSignificantBit();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultMostParity"]/*' />
        public ParityValues? DefaultMostParity
        {
            get { return GetDefaultMostParity(); }
            set { SetDefaultParity(value); }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultParity"]/*' />
        public bool HasValueDefaultParity
        {
            get
            {
                return GetHasValueDefaultParity();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultJustification"]/*' />
        public JustificationValues? DefaultJustification
        {
            get { return GetDefaultJustification(); }
            set { SetDefaultJustification(value); }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultJustification"]/*' />
        public bool HasValueDefaultJustification
        {
            get
            {
                return GetHasValueDefaultJustification();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultMask"]/*' />
        public int DefaultMask
        {
            get
            {
                return GetDefaultMask();
            }

            set
            {
                SetDefaultMask(value);
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultMask"]/*' />
        public bool HasValueDefaultMask
        {
            get
            {
                return GetHasValueDefaultMask();
            }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="DefaultComplement"]/*' />
        public bool? DefaultComplement
        {
            get { return GetDefaultComplement(); }
            set { SetDefaultComplement(value); }
        }

        /// <include file='DocComments/Properties.IGenericPackageProperties.docs.xml' path='Members/Member[@name="HasValueDefaultComplement"]/*' />
        public bool HasValueDefaultComplement
        {
            get
            {
                return GetHasValueDefaultComplement();
            }
        }

        #region INODE HANDLING ELLEMENTS
        #region DefaultComplement (Optional) Element
        /// <summary>
        /// Sets the DefaultComplement of the packet.
        /// </summary>
        /// <param name="value">The DefaultComplement as a <see cref="System.Nullable{Boolean}"/>.</param>
        private void SetDefaultComplement(bool? value)
        {
            // Do the business
            if (value.HasValue)
            {
                // bool.ToString gives "True" or "False"; the getter compares without case, so the
                // value reads back correctly.
                SetDefaultComplementAsString((value).ToString());
            }
            else
            {
                SetDefaultComplementAsString(null);
            }
        }

        /// <summary>
        /// Sets the DefaultComplement of the packet as the string value
        /// </summary>
        /// <param name="value">The DefaultComplement value as a string.</param>
        private void SetDefaultComplementAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RemoveDefaultComplement();
            }
            else
            {
                string[] Strs = { "Settings" };
                // DefaultComplement must come before 'Settings'.
                this.InsertElementBefore(this.GetRootXidMLNode(), Strs, "DefaultComplement", value.ToString());

                // update our other object..
                this.Update();
            }
        }

        /// <summary>
        /// Removes the default complement.
        /// </summary>
        private void RemoveDefaultComplement()
        {
            IXidMLNode node = GetNodeAtXPath("./DefaultComplement");

            // Does it exist ?
            if (node != null)
            {
                node.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// Gets the default complement from a <see cref="IGenericPackageProperties"/> element.
        /// </summary>
        /// <returns>A <see cref="System.Nullable{Boolean}"/></returns>
        private bool? GetDefaultComplement()
        {
            // An absent element, or a value that is not true/false/1/0, reads as the schema
            // default rather than null.
            bool result = GenericPackagePropertiesSchemaDefaults.DefaultComplement;

            IXidMLNode node = GetNodeAtXPath("./DefaultComplement");

            if (node != null)
            {
                string nodeValue = node.Value;

                // Accepts both the word and the numeric forms of an XML boolean, ignoring the case
                // of the word.
                if ((nodeValue.ToLower() == "false") || (nodeValue == "0"))
                {
                    result = false;
                }
                else if ((nodeValue.ToLower() == "true") || (nodeValue == "1"))
                {
                    result = true;
                }
            }

            // Do the business
            return result;
        }

        /// <summary>
        /// Gets if there is a default complement in a <see cref="IGenericPackageProperties"/> element.
        /// </summary>
        /// <returns>A boolean</returns>
        private bool GetHasValueDefaultComplement()
        {
            return NodeExists("./DefaultComplement");
        }
        #endregion

        #region TotalSizeInWords (Optional) Element
        private bool GetHasValueTotalSizeInWords()
        {
            return NodeExists("./TotalSizeInWords");
        }
        #endregion

        #region TotalSizeInBits

        /// <summary>
        /// Sets the total size as the supplied number of bits, in the 'TotalSizeInBits' element.
        /// Any other 'TotalSizeIn..' elements present will be replaced with the TotalSizeInBits element.
        /// </summary>
        /// <param name="value">The value to use.</param>
        private void SetTotalSizeInBits(int value)
        {
            SetTotalSizeElement("TotalSizeInBits", value);
        }

        /// <summary>
        /// Returns the total size as the number of bits
        /// </summary>
        /// <returns>An <see cref="System.Int32"/>.</returns>
        private int GetTotalSizeInBits()
        {
            // Throws if the element is absent or not an integer; check HasValueTotalSizeInBits
            // first.
            return Int32.Parse(GetValueAtXPath("./TotalSizeInBits"));
        }

        /// <summary>
        /// Returns true if the value is present.
        /// </summary>
        /// <returns>
        /// <para><c>true</c> The value is present, else <c>false</c>.</para></returns>
        private bool GetHasValueTotalSizeInBits()
        {
            return NodeExists("./TotalSizeInBits");
        }
        #endregion

        #region TotalSizeInBytes (Optional) Element
        /// <summary>
        /// Returns the total size as the number of bytes
        /// </summary>
        /// <returns>An <see cref="System.Int32"/>.</returns>
        private int GetTotalSizeInBytes()
        {
            // Throws if the element is absent or not an integer; check HasValueTotalSizeInBytes
            // first.
            return Int32.Parse(GetValueAtXPath("./TotalSizeInBytes"));
        }

        /// <summary>
        /// Sets the total size as the supplied number of bytes, in the 'TotalSizeInBytes' element.
        /// Any other 'TotalSizeIn..' elements present will be replaced with the TotalSizeInBytes element.
        /// </summary>
        /// <param name="value">The number of bytes that is the total package size</param>
        private void SetTotalSizeInBytes(int value)
        {
            SetTotalSizeElement("TotalSizeInBytes", value);
        }

        /// <summary>
        /// Returns true if the TotalSizeInBytes element is present.
        /// </summary>
        /// <returns>
        /// <para><c>true</c> The element is present, else <c>false</c>.</para></returns>
        private bool GetHasValueTotalSizeInBytes()
        {
            return NodeExists("./TotalSizeInBytes");
        }
        #endregion

        #region TotalSizeInWords (Optional) Element
        /// <summary>
        /// Returns the total size as the number of words.
        /// </summary>
        /// <returns>An <see cref="System.Int32"/>.</returns>
        private int GetTotalSizeInWords()
        {
            // Throws if the element is absent or not an integer; check HasValueTotalSizeInWords
            // first.
            return Int32.Parse(GetValueAtXPath("./TotalSizeInWords"));
        }

        /// <summary>
        /// Sets the total size as the supplied number of words, in the 'TotalSizeInWords'
        /// element. Any other 'TotalSizeIn..' elements present will be replaced with the
        /// TotalSizeInWords element.
        /// </summary>
        /// <param name="value">The number of words that is the total package size.</param>
        private void SetTotalSizeInWords(int value)
        {
            SetTotalSizeElement("TotalSizeInWords", value);
        }
        #endregion
        #endregion

        #region Total Size node Handling Methods

        #region Total Size Endianess Abstraction Methods
        /// <summary>
        /// Sets the value of an (optional) 'TotalSizeInBits', 'TotalSizeInBytes' or
        /// 'TotalSizeInWords' element to be the supplied value.
        /// </summary>
        /// <param name="elementName">The name of the element to set.</param>
        /// <param name="value">The value to use.</param>
        private void SetTotalSizeElement(string elementName, int value)
        {
            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }

            // see if one exists at all
            IXidMLNode targetnode = GetNodeAtXPath("./*[1]");
            if (targetnode != null && targetnode.NodeName.StartsWith("TotalSizeIn", StringComparison.Ordinal))
            {
                // does the name Match ? - just set the value
                if (targetnode.NodeName.Equals(elementName))
                {
                    // The same size unit is already present, so only its value changes.
                    targetnode.Value = value.ToString();
                }
                else // add it and delete the old
                {
                    // Prepend before deleting, so that the new size element takes the first
                    // position.
                    GetRootXidMLNode().PrependChild(elementName, value.ToString());
                    targetnode.DeleteSelf();
                }
            }
            else // no, add it
            {
                GetRootXidMLNode().PrependChild(elementName, value.ToString());
            }

            // update our other object..
            this.Update();
        }
        #endregion

        #region Default Word Size
        /// <summary>
        /// Gets the default word size from a <see cref="IGenericPackageProperties"/> element.
        /// </summary>
        /// <returns>An <see cref="System.Int32"/></returns>
        private int GetDefaultWordSize()
        {
            // Throws if the element is absent or not an integer; check HasValueDefaultWordSize
            // first.
            return Int32.Parse(GetValueAtXPath("./DefaultWordSize"));
        }

        /// <summary>
        /// Sets the default word size of a <see cref="IGenericPackageProperties"/> element.
        /// </summary>
        /// <param name="value">The default word size as an <see cref="System.Int32"/>.</param>
        private void SetDefaultWordSize(int value)
        {
            // Each optional element goes after the last of its schema predecessors that exists.
            // Each of these lists grows by one entry per position down the element order.
            string[] nodesToCheckForBeforePlacement = { "TotalSizeInBits",
                                                        "TotalSizeInBytes",
                                                        "TotalSizeInWords"
                                                      };
            this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "DefaultWordSize", value.ToString());

            // update our other object..
            this.Update();
        }

        /// <summary>
        /// Determines whether a default word size node exists.
        /// </summary>
        /// returns><c>true</c> if the node exists, else <c>false</c>.</returns>
        private bool GetHasValueDefaultWordSize()
        {
            return NodeExists("./DefaultWordSize");
        }
        #endregion

        #region Default Number Of Data Bits (Optional) Element
        /// <summary>
        /// Gets the default number of data bits from a <see cref="IGenericPackageProperties"/> element.
        /// </summary>
        /// <returns>An <see cref="System.Int32"/></returns>
        private int GetDefaultNumberOfDataBits()
        {
            // Throws if the element is absent or not an integer; check
            // HasValueDefaultNumberOfDataBits first.
            return Int32.Parse(GetValueAtXPath("./DefaultNumberOfDataBits"));
        }

        /// <summary>
        /// Sets the default number of data bits of a <see cref="IGenericPackageProperties"/> element.
        /// </summary>
        /// <param name="value">The default number of data bits as an <see cref="System.Int32"/>.</param>
        private void SetDefaultNumberOfDataBits(int value)
        {
            string[] nodesToCheckForBeforePlacement = { "TotalSizeInBits",
                                                        "TotalSizeInBytes",
                                                        "TotalSizeInWords",
                                                        "DefaultWordSize"
                                                      };
            this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "DefaultNumberOfDataBits", value.ToString());

            // update our other object..
            this.Update();
        }

        /// <summary>
        /// Determines whether a default NumberOfDataBits element exists.
        /// </summary>
        /// returns><c>true</c> if the element exists, else <c>false</c>.</returns>
        private bool GetHasValueDefaultNumberOfDataBits()
        {
            return NodeExists("./DefaultNumberOfDataBits");
        }
        #endregion

        #region Default Most Significant Bit (Optional) Element
        /// <summary>
        /// Sets the DefaultMostSignificantBit as the supplied <see cref="MostSignificantBit"/>
        /// </summary>
        /// <param name="value"><see cref="MostSignificantBit"/> to associate with the element.</param>
        private void SetDefaultMostSignificantBit(MostSignificantBit? value)
        {
            // A null value maps to an empty or null string, and the setter below removes the
            // element for it.
            this.SetDefaultMostSignificantBitAsString(MostSignificantBitHelper.ConvertMostSignificantBitValueToAString(value));
        }

        /// <summary>
        /// Sets the value of the DefaultMostSignificantBit element as a the supplied string.
        /// </summary>
        /// <param name="value">The value to associate with the element as a <see cref="System.String"/>.</param>
        private void SetDefaultMostSignificantBitAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RemoveDefaultMostSignificantBit();
            }
            else
            {
                string[] nodesToCheckForBeforePlacement = { "TotalSizeInBits",
                                                            "TotalSizeInBytes",
                                                            "TotalSizeInWords",
                                                            "DefaultWordSize",
                                                            "DefaultNumberOfDataBits",
                                                          };
                this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "DefaultMostSignificantBit", value.ToString());

                // update our other object..
                this.Update();
            }
        }

        private void RemoveDefaultMostSignificantBit()
        {
            IXidMLNode defaultMostSignificantBitNode = this.GetRootXidMLNode().SelectSingleNode("./DefaultMostSignificantBit");
            if (defaultMostSignificantBitNode != null)
            {
                defaultMostSignificantBitNode.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// Determines whether a DefaultMostSignificantBit element exists.
        /// </summary>
        /// returns><c>true</c> if the element exists, else <c>false</c>.</returns>
        private bool GetHasValueDefaultMostSignificantBit()
        {
            return NodeExists("./DefaultMostSignificantBit");
        }

        /// <summary>
        /// Gets the DefaultMostSignificantBit.
        /// </summary>
        /// <returns>A <see cref="System.Nullable{MostSignificantBit}"/></returns>
        private MostSignificantBit? GetDefaultMostSignificantBit()
        {
            // An absent or empty element reads as the schema default, so the nullable result is
            // never null here.
            MostSignificantBit result = GenericPackagePropertiesSchemaDefaults.DefaultMostSignificantBit;

            IXidMLNode node = GetNodeAtXPath("./DefaultMostSignificantBit");

            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                result = MostSignificantBitHelper.ConvertMostSignificantBitStringValueToEnumeratedValue(node.Value);
            }

            // Do the business
            return result;
        }
        #endregion

        #region Most Parity (Optional) Element
        /// <summary>
        /// Gets the DefaultParity.
        /// </summary>
        /// <returns>A <see cref="System.Nullable{ParityValues}"/></returns>
        private ParityValues? GetDefaultMostParity()
        {
            // An absent or empty element reads as the schema default, so the nullable result is
            // never null here.
            ParityValues result = GenericPackagePropertiesSchemaDefaults.DefaultParity;

            IXidMLNode node = GetNodeAtXPath("./DefaultParity");

            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                result = ParityHelper.ConvertParityStringValueToEnumeratedValue(node.Value);
            }

            // Do the business
            return result;
        }

        /// <summary>
        /// Sets the parity of the packet as the supplied parameter
        /// </summary>
        /// <param name="value">The value to associate with the element.</param>
        private void SetDefaultParity(ParityValues? value)
        {
            // A null value maps to an empty or null string, and the setter below removes the
            // element for it.
            SetParityAsString(ParityHelper.ConvertParityValueToAString(value));
        }

        /// <summary>
        /// Sets the value of the DefaultParity element as a the supplied string.
        /// </summary>
        /// <param name="value">The value to associate with the element as a <see cref="System.String"/>.</param>
        private void SetParityAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RemoveDefaultParity();
            }
            else
            {
                string[] nodesToCheckForBeforePlacement = { "TotalSizeInBits",
                                                            "TotalSizeInBytes",
                                                            "TotalSizeInWords",
                                                            "DefaultWordSize",
                                                            "DefaultNumberOfDataBits",
                                                            "DefaultMostSignificantBit",
                                                          };
                this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "DefaultParity", value.ToString());

                // update our other object..
                this.Update();
            }
        }

        /// <summary>
        /// Removes the default most parity.
        /// </summary>
        private void RemoveDefaultParity()
        {
            IXidMLNode defaultMostParityNode = this.GetRootXidMLNode().SelectSingleNode("./DefaultParity");
            if (defaultMostParityNode != null)
            {
                defaultMostParityNode.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// Determines whether a MostParity element exists.
        /// </summary>
        /// returns><c>true</c> if the element exists, else <c>false</c>.</returns>
        private bool GetHasValueDefaultParity()
        {
            return NodeExists("./DefaultParity");
        }
        #endregion

        #region Default Justification (Optional) Element
        /// <summary>
        /// Sets the justification of the packet as the supplied <see cref="JustificationValues"/>
        /// </summary>
        /// <param name="value">The value to associate with the element.</param>
        private void SetDefaultJustification(JustificationValues? value)
        {
            // A null value maps to an empty or null string, and the setter below removes the
            // element for it.
            this.SetDefaultJustificationAsString(JustificationHelper.ConvertJustificationValueToAString(value));
        }
        
        /// <summary>
        /// Sets the value of the DefaultJustification element as a the supplied string.
        /// </summary>
        /// <param name="value">The value to associate with the element as a <see cref="System.String"/>.</param>
        private void SetDefaultJustificationAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                RemoveDefaultJustification();
            }
            else
            {
                string[] nodesToCheckForBeforePlacement = { "TotalSizeInBits",
                                                            "TotalSizeInBytes",
                                                            "TotalSizeInWords",
                                                            "DefaultWordSize",
                                                            "DefaultNumberOfDataBits",
                                                            "DefaultMostSignificantBit",
                                                            "DefaultParity"
                                                          };
                this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "DefaultJustification", value.ToString());

                // update our other object..
                this.Update();
            }
        }

        /// <summary>
        /// Determines whether a default justification node exists.
        /// </summary>
        /// returns><c>true</c> if the node exists, else <c>false</c>.</returns>
        private bool GetHasValueDefaultJustification()
        {
            return NodeExists("./DefaultJustification");
        }

        /// <summary>
        /// Removes the default justification node.
        /// </summary>
        private void RemoveDefaultJustification()
        {
            IXidMLNode DefaultJustification = this.GetRootXidMLNode().SelectSingleNode("./DefaultJustification");
            if (DefaultJustification != null)
            {
                DefaultJustification.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// Gets the Justification.
        /// </summary>
        /// <returns>A <see cref="System.Nullable{JustificationValues}" />.</returns>
        private JustificationValues? GetDefaultJustification()
        {
            // An absent or empty element reads as the schema default, so the nullable result is
            // never null here.
            JustificationValues result = GenericPackagePropertiesSchemaDefaults.DefaultJustification;

            IXidMLNode node = GetNodeAtXPath("./DefaultJustification");

            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                result = JustificationHelper.ConvertJustificationStringValueToEnumeratedValue(node.Value);
            }

            // Do the business
            return result;
        }
        #endregion

        #region Default Mask (Optional) Element

        private int GetDefaultMask()
        {
            // The mask is stored as hex text; when the element is absent, the schema default
            // string is parsed the same way.
            string result = GenericPackagePropertiesSchemaDefaults.DefaultMask;

            IXidMLNode node = GetNodeAtXPath("./DefaultMask");

            if (node != null)
            {
                result = node.Value;
            }

            // Do the business
            return Int32.Parse(result, NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the default mask.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetDefaultMask(int value)
        {
            // Written as uppercase hex, so 255 becomes "FF" and reads back unchanged. A negative
            // mask is written as its 8-digit two's-complement form.
            SetDefaultMaskAsString(value.ToString("X", CultureInfo.InvariantCulture));
        }

        private void SetDefaultMaskAsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Never reached from SetDefaultMask, because hex formatting always yields at least
                // one digit.
                RemoveDefaultMask();
            }
            else
            {
                string[] nodesToCheckForBeforePlacement = { "TotalSizeInBits",
                                                            "TotalSizeInBytes",
                                                            "TotalSizeInWords",
                                                            "DefaultWordSize",
                                                            "DefaultNumberOfDataBits",
                                                            "DefaultMostSignificantBit",
                                                            "DefaultParity",
                                                            "DefaultJustification"
                                                          };
                this.InsertElementAfter(this.GetRootXidMLNode(), nodesToCheckForBeforePlacement, "DefaultMask", value.ToString());

                // update our other object..
                this.Update();
            }
        }

        /// <summary>
        /// Removes the default mask node.
        /// </summary>
        private void RemoveDefaultMask()
        {
            IXidMLNode defaultMask = this.GetRootXidMLNode().SelectSingleNode("./DefaultMask");
            if (defaultMask != null)
            {
                defaultMask.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// Determines whether a default mask node exists.
        /// </summary>
        /// returns><c>true</c> if the node exists, else <c>false</c>.</returns>
        private bool GetHasValueDefaultMask()
        {
            return NodeExists("./DefaultMask");
        }
        #endregion

        #endregion
        #endregion

        #region Schema Handling methods
        protected ISettingCollection GetSettings()
        {
            ISettingCollection result = SettingsHelper.GetSettings(GetRootXidMLNode());
            // Each setting is wired back to this object so that its edits flow through
            // UpdateSetting.
            foreach (ISetting setting in (IEnumerable)result)
            {
                DoSettingHousekeeping(setting);
            }

            return result;
        }
        #endregion

        private void DoSettingHousekeeping(ISetting setting)
        {
            // The parent is passed on only when this properties object is attached to a package.
            if (GetParentComponent() != null)
            {
                (setting as Setting).StoreParentComponent(GetParentComponent());
            }

            (setting as Setting).UpdateDelegate = new Instrument.SettingUpdateDelegate(UpdateSetting);
        }
    }
}
