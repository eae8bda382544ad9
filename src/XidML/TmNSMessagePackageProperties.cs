/*
 * Wraps the Properties element of a TmNSMessage package and exposes its total size, default field
 * attributes and named settings as typed properties. Getters read the current XML; setters rewrite
 * it and then call Update, which hands this object to UpdateDelegate so an owner can copy the
 * change into its own document. Setters keep the schema element order by naming the elements that
 * must come before the new one, and clearing a nullable value deletes its element. Settings handed
 * out are wired back through UpdateSetting, so editing one replaces its node here and the change
 * propagates further.
 */
using System;
using System.Globalization;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;

namespace IXVIVEL.XidML
{
	internal class TmNSMessagePackageProperties : XidMLObject, ITmNSMessagePackageProperties, IPackageProperties
	{
		#region data

		/// <summary>
		/// This is the owner's callback. While it is null, Update does nothing and changes stay in
		/// this object's XML.
		/// </summary>
		internal Package.PropertiesUpdateDelegate mPropertiesUpdateDelegate = null;

        #endregion data

		#region constructor

		/// <summary>
		/// Builds a new instance from default XML.
		/// </summary>
		internal TmNSMessagePackageProperties()
		{
			// Starts from the default XML that the shared descriptor holds for the TmNSMessage
			// package type.
			string s = XidMLObject.mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.TmNSMessage).GetDefaultXML();

			// invoke the base class to do the rest
            InitialiseWithXML(s);
		}

		/// <summary>
		/// Builds a new instance from the XML passed as a string.
		/// </summary>
		/// <param name="XML">A string containing the XML.</param>
		internal TmNSMessagePackageProperties(string XML)
		{
            InitialiseWithXML(XML);
		}

		/// <summary>
		/// Builds a new instance from an XPath naviagtor.
		/// </summary>
		/// <param name="navigator">An XPath navigator.</param>
		internal TmNSMessagePackageProperties(System.Xml.XPath.XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new ArgumentNullException("navigator");
			}
            var xmlNavigatorHelper = new XMLNavigatorHelper();
            // The navigator's position is saved before it is read and restored once the XML has
            // been loaded. A navigator not on a Properties element causes
            // XidMLProcessingException.
            xmlNavigatorHelper.SaveState(navigator);
            

			// check that we have the right element
			if (navigator.Name != "Properties")
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Properties' element "));
			}

            // Initialises from the element's outer XML string rather than from the navigator.
            InitialiseWithXML(navigator.OuterXml);

            xmlNavigatorHelper.ResetState(navigator);
		}

		/// <summary>
		/// Does the same as the navigator constructor, but reaches the navigator through the node.
		/// The node must be an XidMLNode for the cast to succeed.
		/// </summary>
		internal TmNSMessagePackageProperties(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			System.Xml.XPath.XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
            var xmlNavigatorHelper = new XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(navigator);


			// check that we have the right element
			if (navigator.Name != "Properties")
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InstalledUICulture, "Not a 'Properties' element "));
			}

			InitialiseWithXML(navigator.OuterXml);

            xmlNavigatorHelper.ResetState(navigator);
		}

		#endregion constructor

		#region Properties

		/// <summary>
		/// The owning object sets this; Update calls it with this object after every change.
		/// </summary>
		internal Package.PropertiesUpdateDelegate UpdateDelegate
		{
			set
			{
				mPropertiesUpdateDelegate = value;
			}

			get
			{
				return mPropertiesUpdateDelegate;
			}
		}

		#endregion Properties

		#region Methods
		
		/// <summary>
		/// Each setting's update delegate calls this method. It finds the Setting under Settings
		/// whose Name text equals setting.Name, replaces that node with the setting's current node,
		/// and calls Update. For a setting named Gain the XPath is
		/// ./Settings/Setting[Name[.="Gain"]]. When nothing matches, XidMLProcessingException is
		/// thrown with that XPath as its message.
		/// </summary>
		internal void UpdateSetting(ISetting setting)
		{
			if(setting==null)
			{
				throw new ArgumentNullException("setting");
			}
			
			// get this objects core node
			IXidMLNode rootNode = GetRootXidMLNode();

			// get the core node of the setting to update
			IXidMLNode newValue = ((Setting)setting).GetRootXidMLNode();

			// get the path to the setting to update
			string xpath=string.Format("./Settings/Setting[Name[.=\"{0}\"]]", setting.Name);

			// get elemnt to update
			IXidMLNode nodeToUpdate = rootNode.SelectSingleNode(xpath);

			// if we have found the node to update then replace it
			if (nodeToUpdate != null)
			{
				// update the setting we have
				nodeToUpdate.ReplaceSelf(newValue);
				Update();
			}
			else
			{
				throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, xpath));
			}
		}


		/// <summary>
		/// Notifies the owner by passing this object to UpdateDelegate; with no delegate set,
		/// nothing is notified.
		/// </summary>
		internal void Update()
		{
			if(UpdateDelegate!=null)
			{
				UpdateDelegate(this);
			}
		}

		#endregion Methods

		#region Embedded Interfaces

		#region INestedValues Members

		#region Properties

		/// <summary>
		/// Gets the settings in the package.
		/// </summary>
		public ISettingCollection Settings
		{
			get
			{
				// Each read builds a new collection from the XML through GetSettings, with every
				// setting wired back to this object.
				return GetSettings();
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds a <see cref="Setting"/> to this INestedValues object.
		/// </summary>
		/// <param name="settingName">Name of the setting.</param>
		/// <param name="settingValue">Value of the setting.</param>
		public ISetting AddSetting(string settingName, string settingValue)
		{
			// A null or empty name throws ArgumentNullException before the XML is touched. The
			// value is added as a string-typed setting and wired to this object before Update
			// runs.
			if (string.IsNullOrEmpty(settingName))
			{
				throw new ArgumentNullException("settingName");
			}

			ISetting setting = SettingsHelper.AddSetting(this.GetRootXidMLNode(), settingName, settingValue, typeof(string));

			DoSettingHousekeeping(setting);

			Update();
			return setting;
		}

		/// <summary>
		/// Adds a <see cref="Setting"/> to this INestedValues object.
		/// </summary>
		/// <param name="settingName">Name of the setting.</param>
		/// <param name="settingValue">Value of the setting.</param>
		/// <param name="settingType">Type of <see cref="settingValue"/> to add.</param>
		public ISetting AddSetting(string settingName, string settingValue, Type settingType)
		{
			// Matches the two-argument overload but passes the caller's value type to
			// SettingsHelper.
			if (string.IsNullOrEmpty(settingName))
			{
				throw new ArgumentNullException("settingName");
			}

			ISetting setting = SettingsHelper.AddSetting(this.GetRootXidMLNode(), settingName, settingValue, settingType);

			DoSettingHousekeeping(setting);

			Update();
			return setting;
		}

		/// <summary>
		/// Removes the setting.
		/// </summary>
		/// <param name="settingName">Name of the setting.</param>
		public void RemoveSetting(string settingName)
		{
			// A null or empty name throws before SettingsHelper changes anything; after a removal,
			// Update notifies the owner.
			if (string.IsNullOrEmpty(settingName))
			{
				throw new ArgumentNullException("settingName");
			}

			SettingsHelper.RemoveSetting(this.GetRootXidMLNode(), settingName);
			Update();
		}

		/// <summary>
		/// Returns a boolean indicating whether the 'Setting' with that nameexists.
		/// </summary>
		/// <param name="settingName">Name of the setting.</param>
		/// <returns>boolean indicating whether the 'Setting' with that nameexists</returns>
		public bool SettingExists(string settingName)
		{
			// Checks the current XML through SettingsHelper. Unlike add and remove, it does no
			// name check of its own.
			return SettingsHelper.SettingExists(GetRootXidMLNode(), settingName);
		}

		#endregion Methods

		#endregion INestedValues Members

		#region IPackageTotalSize Members

		#region Properties

		/// <summary>
		/// The total size of the package (in bits).
		/// </summary>
		/// <value>An integer.</value>
		public int TotalSizeInBits
		{
			get
			{
				return GetTotalSizeInBits();
			}
			// All three total sizes are written through SetTotalSizeElement, which can replace a
			// different total-size element held as the first child.
			set
			{
				SetTotalSizeInBits(value);
			}
		}

		/// <summary>
		/// The size getters parse element text with Int32.Parse; this reports whether the element
		/// is present at all.
		/// </summary>
		public bool HasValueTotalSizeInBits
		{
			get
			{
				return GetHasValueTotalSizeInBits();
			}
		}
		/// <summary>
		/// The total size of the package (in bytes).
		/// </summary>
		/// <value>An integer.</value>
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

		public bool HasValueTotalSizeInBytes
		{
			get
			{
				return GetHasValueTotalSizeInBytes();
			}
		}

		/// <summary>
		/// The total size of the package (in 16 bit, unsigned words).
		/// </summary>
		/// <value>An integer.</value>
		public int TotalSizeInWords
		{
			get
			{
				return GetTotalSizeInWords();
			}
			// A word here is a 16-bit unsigned word, as the summary states; the value is stored as
			// given, with no conversion from bits or bytes.
			set
			{
				SetTotalSizeInWords(value);
			}
		}

		/// <summary>
		/// True if a value exsists.
		/// </summary>
		public bool HasValueTotalSizeInWords
		{
			get 
			{
				return GetHasValueTotalSizeInWords();
			}
		}
		
		/// <summary>
		/// <see cref="IPackageProperties.DefaultWordSize"/>
		/// </summary>
		public int DefaultWordSize
		{
			get
			{
				return GetDefaultWordSize();
			}
			// DefaultWordSize is written after any total-size element, keeping the schema order.
			set
			{
				SetDefaultWordSize(value);
			}
		}

		public bool HasValueDefaultWordSize
		{
			get
			{
				return GetHasValueDefaultWordSize();
			}
		}

		/// <summary>
		/// <see cref="IPackageProperties.DefaultNumberOfDataBits"/>
		/// </summary>
		public int DefaultNumberOfDataBits
		{
			get
			{
				return GetDefaultNumberOfDataBits();
			}
			// DefaultNumberOfDataBits is written after the total sizes and DefaultWordSize.
			set
			{
				SetDefaultNumberOfDataBits(value);
			}
		}

		public bool HasValueDefaultNumberOfDataBits
		{
			get
			{
				return GetHasValueDefaultNumberOfDataBits();
			}
		}

		/// <summary>
		/// <see cref="IPackageProperties.DefaultMostSignificantBit"/>
		/// </summary>
		public MostSignificantBit? DefaultMostSignificantBit
		{
			get
			{
				return GetDefaultMostSignificantBit();
			}
			// When the helper converts the value to a null or empty string, the element is removed
			// instead of written.
			set
			{
				SetDefaultMostSignificantBit(value);
			}
		}

		public bool HasValueDefaultMostSignificantBit
		{
			get
			{
				return GetHasValueDefaultMostSignificantBit();
			}
		}

		/// <summary>
		/// <see cref="IPackageProperties.DefaultParity"/>
		/// </summary>
		public ParityValues? DefaultMostParity
		{
			// Reads and writes the DefaultParity element under this name. A value that converts to
			// an empty string removes the element.
			get
			{
				return GetDefaultMostParity();
			}
			set
			{
				SetDefaultParity(value);
			}
		}

		public bool HasValueDefaultParity
		{
			get
			{
				return GetHasValueDefaultParity();
			}
		}

		/// <summary>
		/// <see cref="IPackageProperties.DefaultJustification"/>
		/// </summary>
		public JustificationValues? DefaultJustification
		{
			get
			{
				return GetDefaultJustification();
			}
			// Writes DefaultJustification after DefaultParity. A value that converts to an empty
			// string deletes the element instead.
			set
			{
				SetDefaultJustification(value);
			}
		}

		public bool HasValueDefaultJustification
		{
			get
			{
				return GetHasValueDefaultJustification();
			}
		}

		/// <summary>
		/// <see cref="IPackageProperties.DefaultMask"/>
		/// </summary>
		public int DefaultMask
		{
			get
			{
				return GetDefaultMask();
			}
			// The mask is stored as hexadecimal text by SetDefaultMask and parsed back as
			// hexadecimal by GetDefaultMask.
			set
			{
				SetDefaultMask(value);
			}
		}

		public bool HasValueDefaultMask
		{
			get
			{
				return GetHasValueDefaultMask();
			}
		}

		/// <summary>
		/// <see cref="IPackageProperties.DefaultComplement"/>
		/// </summary>
		public bool? DefaultComplement
		{
			get
			{
				return GetDefaultComplement();
			}
			// Null removes the element; a value writes "True" or "False".
			set
			{
				SetDefaultComplement(value);
			}
		}

		public bool HasValueDefaultComplement
		{
			get
			{
				return GetHasValueDefaultComplement();
			}
		}

		#endregion Properties

		#endregion IPackageTotalSize Members

		#region NestedValues

		/// <summary>
		/// Builds the collection from the current XML and wires each setting's delegate to
		/// UpdateSetting, so later edits to a setting are copied back here.
		/// </summary>
		protected ISettingCollection GetSettings()
		{
			ISettingCollection settings = SettingsHelper.GetSettings(GetRootXidMLNode());

			foreach (ISetting setting in settings)
			{
				DoSettingHousekeeping(setting);
			}

			return settings;
		}

		#endregion NestedValues

		#region Package Size

		private bool GetHasValueTotalSizeInWords()
		{
			return NodeExists("./TotalSizeInWords");
		}

		private void SetTotalSizeInBits(int value)
		{
			SetTotalSizeElement("TotalSizeInBits", value);
		}

		private int GetTotalSizeInBits()
		{
			return Int32.Parse(this.GetValueAtXPath("./TotalSizeInBits"));
		}

		private bool GetHasValueTotalSizeInBits()
		{
			return NodeExists("./TotalSizeInBits");
		}

		private int GetTotalSizeInBytes()
		{
			return Int32.Parse(this.GetValueAtXPath("./TotalSizeInBytes"));
		}

		private void SetTotalSizeInBytes(int value)
		{
			SetTotalSizeElement("TotalSizeInBytes", value);
		}

		private bool GetHasValueTotalSizeInBytes()
		{
			return NodeExists("./TotalSizeInBytes");
		}

		private int GetTotalSizeInWords()
		{
			return Int32.Parse(this.GetValueAtXPath("./TotalSizeInWords"));
		}

		private void SetTotalSizeInWords(int value)
		{
			SetTotalSizeElement("TotalSizeInWords", value);
		}

		/// <summary>
		/// Writes one total-size element as the first child of Properties, so at most one of the
		/// three totals sits at the front. If the first child already has this name, only its text
		/// changes. Otherwise the new element is prepended, and the old first child is deleted when
		/// its name starts with "TotalSizeIn". For example, with TotalSizeInBytes=8 first, setting
		/// bits to 64 prepends TotalSizeInBits=64 and deletes TotalSizeInBytes.
		/// </summary>
		private void SetTotalSizeElement(string elementName, int value)
		{
            if (string.IsNullOrEmpty(elementName))
            {
                throw new ArgumentNullException("elementName");
            }
            // Only the first child is inspected, because this method always writes the total size
            // at the front.
            IXidMLNode firstChildNode = this.GetNodeAtXPath("./*[1]");

            if (firstChildNode != null)
            {
                // need to know if its the same node as the one we are about to insert
                if (firstChildNode.NodeName.Equals(elementName))
                {
                    // its the same node so just replace the value
                    firstChildNode.Value = value.ToString();
                }
                else
                {
                    // add it before the first child node
                    this.GetRootXidMLNode().PrependChild(elementName, value.ToString());


                    // delete the existing first child node when it holds a total size
                    if (firstChildNode.NodeName.StartsWith("TotalSizeIn", StringComparison.Ordinal))
                    {
                        // The element deleted here is the old first child, which is now second
                        // after the prepend.
                        firstChildNode.DeleteSelf();
                    }
                }
            }
            else
            {
                this.GetRootXidMLNode().PrependChild(elementName, value.ToString());

            }
            Update();
		}

		#endregion Package Size

		#region Default Setting

		private int GetDefaultWordSize()
		{
			// Int32.Parse uses the current culture here, unlike the mask getter.
			return Int32.Parse(this.GetValueAtXPath("./DefaultWordSize"));
		}

		private void SetDefaultWordSize(int value)
		{
			// These are the elements that may precede DefaultWordSize. InsertElementAfter receives
			// them so the new element can be placed after whichever of them exist.
			string[] elementsBeforeMe = {"TotalSizeInBits","TotalSizeInBytes","TotalSizeInWords"};
			InsertElementAfter(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultWordSize", value.ToString());
			Update();
		}

		private bool GetHasValueDefaultWordSize()
		{
			return NodeExists("./DefaultWordSize");			
		}

		private int GetDefaultNumberOfDataBits()
		{
			return Int32.Parse(this.GetValueAtXPath("./DefaultNumberOfDataBits"));
		}


		private void SetDefaultNumberOfDataBits(int value)
		{
			// Each later default adds its predecessor to this list, giving the order: total sizes,
			// DefaultWordSize, DefaultNumberOfDataBits, DefaultMostSignificantBit, DefaultParity,
			// DefaultJustification, DefaultMask.
			string[] elementsBeforeMe = {"TotalSizeInBits","TotalSizeInBytes","TotalSizeInWords","DefaultWordSize"};
			InsertElementAfter(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultNumberOfDataBits", value.ToString());
			Update();
		}

		private bool GetHasValueDefaultNumberOfDataBits()
		{
			return NodeExists("./DefaultNumberOfDataBits");
		}

		private void SetDefaultMostSignificantBit(MostSignificantBit? value)
		{
			SetDefaultMostSignificantBitAsString(MostSignificantBitHelper.ConvertMostSignificantBitValueToAString(value));
		}

		private void SetDefaultMostSignificantBitAsString(string value)
		{
			// An empty converted value means the element should be absent, so the element is
			// removed instead of being written.
			if (string.IsNullOrEmpty(value))
			{
				RemoveDefaultMostSignificantBit();
			}
			else
			{

				string[] elementsBeforeMe = {"TotalSizeInBits","TotalSizeInBytes","TotalSizeInWords","DefaultWordSize","DefaultNumberOfDataBits"};
				InsertElementAfter(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultMostSignificantBit", value.ToString());
				Update();
			}
		}

		private void RemoveDefaultMostSignificantBit()
		{
			// Update runs only if an element was actually deleted; clearing an absent value sends
			// no notification.
			IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./DefaultMostSignificantBit");

			if (node != null)
			{
				node.DeleteSelf();
				Update();
			}

		}

		private bool GetHasValueDefaultMostSignificantBit()
		{
			return NodeExists("./DefaultMostSignificantBit");
		}

		private MostSignificantBit? GetDefaultMostSignificantBit()
		{
			// Starts from the schema default. An existing, non-empty element overrides it, so the
			// nullable result is never null.
			MostSignificantBit value = IXVIVEL.XidML.SchemaDefaults.GenericPackagePropertiesSchemaDefaults.DefaultMostSignificantBit;
			IXidMLNode valueNode = GetNodeAtXPath("./DefaultMostSignificantBit");
			if (valueNode != null && !string.IsNullOrEmpty(valueNode.Value))
			{
				value = MostSignificantBitHelper.ConvertMostSignificantBitStringValueToEnumeratedValue(valueNode.Value);
			}
			return value;
		}

		private ParityValues? GetDefaultMostParity()
		{
			// Follows the same pattern as the MSB getter: the schema default applies unless a
			// non-empty DefaultParity element is present.
			ParityValues value = IXVIVEL.XidML.SchemaDefaults.GenericPackagePropertiesSchemaDefaults.DefaultParity;
			IXidMLNode valueNode = GetNodeAtXPath("./DefaultParity");
			if (valueNode != null && !string.IsNullOrEmpty(valueNode.Value))
			{
				value = ParityHelper.ConvertParityStringValueToEnumeratedValue(valueNode.Value);
			}
			return value;
		}


		private void SetDefaultParity(ParityValues? value)
		{
			SetParityAsString(ParityHelper.ConvertParityValueToAString(value));
		}

		private void SetParityAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveDefaultParity();
			}
			else
			{
				string[] elementsBeforeMe = {"TotalSizeInBits","TotalSizeInBytes","TotalSizeInWords","DefaultWordSize","DefaultNumberOfDataBits","DefaultMostSignificantBit"};
				InsertElementAfter(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultParity", value.ToString());
				Update();
			}

		}
	
		private void RemoveDefaultParity()
		{
			IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./DefaultParity");

			if (node != null)
			{
				node.DeleteSelf();
				Update();
			}

		}

		private bool GetHasValueDefaultParity()
		{
			return NodeExists("./DefaultParity");
		}

		private JustificationValues? GetDefaultJustification()
		{
			// An empty or missing DefaultJustification element yields the schema default.
			JustificationValues value = IXVIVEL.XidML.SchemaDefaults.GenericPackagePropertiesSchemaDefaults.DefaultJustification;
			IXidMLNode valueNode = GetNodeAtXPath("./DefaultJustification");
			if (valueNode != null && !string.IsNullOrEmpty(valueNode.Value))
			{
				value = JustificationHelper.ConvertJustificationStringValueToEnumeratedValue(valueNode.Value);
			}
			return value;
		}

		private void SetDefaultJustification(JustificationValues? value)
		{
			SetDefaultJustificationAsString(JustificationHelper.ConvertJustificationValueToAString(value));
		}

		private void SetDefaultJustificationAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveDefaultJustification();
			}
			else
			{
				string[] elementsBeforeMe = {"TotalSizeInBits","TotalSizeInBytes","TotalSizeInWords","DefaultWordSize","DefaultNumberOfDataBits","DefaultMostSignificantBit","DefaultParity"};
				InsertElementAfter(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultJustification", value.ToString());
				Update();
			}
		}

		private bool GetHasValueDefaultJustification()
		{
			return NodeExists("./DefaultJustification");
		}

		private void RemoveDefaultJustification()
		{
			IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./DefaultJustification");

			if (node != null)
			{
				node.DeleteSelf();
				Update();
			}
		}

		private int GetDefaultMask()
		{
			// The schema default is also hex text. Any present element, even an empty one,
			// replaces it before parsing.
			string value = IXVIVEL.XidML.SchemaDefaults.GenericPackagePropertiesSchemaDefaults.DefaultMask;
			IXidMLNode valueNode = GetNodeAtXPath("./DefaultMask");
			if (valueNode != null)
			{
				value = valueNode.Value;
			}
			// Internationalisation issue
			return Int32.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}

		private void SetDefaultMask(int value)
		{
			// Writes uppercase hex without a prefix: 255 becomes "FF", and -1 becomes "FFFFFFFF",
			// which GetDefaultMask reads back as -1.
			SetDefaultMaskAsString(value.ToString("X", CultureInfo.InvariantCulture));
		}

		private void SetDefaultMaskAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveDefaultMask();
			}
			else
			{
				string[] elementsBeforeMe = {"TotalSizeInBits","TotalSizeInBytes","TotalSizeInWords","DefaultWordSize","DefaultNumberOfDataBits","DefaultMostSignificantBit","DefaultParity","DefaultJustification"};
				InsertElementAfter(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultMask", value.ToString());
				Update();
			}

		}
	
	
		private void RemoveDefaultMask()
		{
			IXidMLNode node = this.GetRootXidMLNode().SelectSingleNode("./DefaultMask");

			if (node != null)
			{
				node.DeleteSelf();
				Update();
			}

		}
	
		private bool GetHasValueDefaultMask()
		{
			return NodeExists("./DefaultMask");
		}

		private void SetDefaultComplement(bool? value)
		{
			if (value.HasValue)
			{
				// A bool ToString gives "True" or "False", which GetDefaultComplement accepts
				// whatever the case.
				SetDefaultComplementAsString(value.ToString());
			}
			else
			{
				// An empty string routes to RemoveDefaultComplement, so null clears the element.
				SetDefaultComplementAsString("");
			}
		}

		private void SetDefaultComplementAsString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				RemoveDefaultComplement();
			}
			else
			{
				// DefaultComplement is placed by what follows it, so it goes before Settings
				// rather than after the other defaults.
				string[] elementsBeforeMe = {"Settings"};
				InsertElementBefore(this.GetRootXidMLNode(), elementsBeforeMe, "DefaultComplement", value.ToString());
				Update();
			}
		}

		private void RemoveDefaultComplement()
		{
			IXidMLNode node = this.GetNodeAtXPath("./DefaultComplement");

			if (node != null)
			{
				node.DeleteSelf();
				Update();
			}
		}
		
		/// <summary>
		/// "false" or "0" yields false and "true" or "1" yields true; the words are matched
		/// whatever their case. Any other text, like a missing element, leaves the schema default.
		/// </summary>
		private bool? GetDefaultComplement()
		{
			bool value = IXVIVEL.XidML.SchemaDefaults.GenericPackagePropertiesSchemaDefaults.DefaultComplement;
			IXidMLNode valueNode = GetNodeAtXPath("./DefaultComplement");
			if (valueNode != null)
			{
                string strValue = valueNode.Value;
				// ToLower uses the current culture for this comparison.
				if (strValue.ToLower() == "false" || strValue == "0")
				{
					value = false;
				}
                else if (strValue.ToLower() == "true" || strValue == "1")
				{
					value = true;
				}
			}
			return value;
		}


		private bool GetHasValueDefaultComplement()
		{
			return NodeExists("./DefaultComplement");
		}

		#endregion Default Setting

        #region Housekeeping

		/// <summary>
		/// Gives the setting this object's parent component when there is one. It also points the
		/// setting's update delegate at UpdateSetting, so changes to the setting are written back
		/// into this Properties element and then passed on by Update.
		/// </summary>
		private void DoSettingHousekeeping(ISetting setting)
		{
			// store a reference to the parent component
			if (GetParentComponent() != null)
			{
				// store a reference to the parent component
				((Setting)setting).StoreParentComponent(GetParentComponent());
			}

			// update our reference to our parent root node and add our update delegate
			((Setting)setting).UpdateDelegate = new XidML.Instrumentation.Instrument.SettingUpdateDelegate(UpdateSetting);
		}

        #endregion Housekeeping
        #endregion Embedded Interfaces
    }
}
