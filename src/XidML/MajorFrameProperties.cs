/*
 * Wraps a MajorFrameProperties XML element and exposes its child values as typed properties, plus
 * an optional default parity. Each getter reads a child's text by relative XPath and converts it.
 * Each setter overwrites the existing child or appends a new one, then calls Update. Update pushes
 * this object's whole element into the package properties registered with StoreParentProperties,
 * replacing the matching element there, and then asks that parent to update in turn, so edits
 * climb the document. Until a parent is stored, edits stay in this object's own XML.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.SchemaDefaults;
using IXVIVEL.XML;
using IXVIVEL.XidML.Common;

namespace IXVIVEL.XidML
{
    internal class MajorFrameProperties : XidMLObject, IMajorFrameProperties
    {
        /// <summary>
        /// Null until StoreParentProperties is called; while null, Update does nothing and changes
        /// are never written into any enclosing package properties.
        /// </summary>
        private IPackageProperties ParentProperties = null;

        /// <summary>
        /// The default skeleton's root is MajorFrameProperties, matching the name check in the
        /// navigator constructors and the element UpdateNavigator replaces.
        /// </summary>
        internal MajorFrameProperties()
        {
            // Each child starts with no text, so a value must be set before the integer getters,
            // which use Int32.Parse, can return one.
            String XML = "<MajorFrameProperties>";
            XML += "<BitsPerMinorFrame/>";
            XML += "<MinorFramesPerMajorFrame/>";
            XML += "<DefaultDataBitsPerWord/>";
            XML += "<DefaultMostSignificantBit/>";
            XML += "<FillPattern/>";
            XML += "</MajorFrameProperties>";

            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Builds from caller-supplied text without the root-name check that the navigator and node
        /// constructors make.
        /// </summary>
        internal MajorFrameProperties(string XML)
        {
            InitialiseWithXML(XML);
        }

        internal MajorFrameProperties(XPathNavigator navigator)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            // The navigator's position is saved before reading and restored afterwards, so the
            // caller's navigator is left where it was; this object is built from the element's
            // OuterXml text, not from the live navigator.
            helper.SaveState(navigator);
            // Only a navigator positioned on a MajorFrameProperties element is accepted; anything
            // else throws XidMLProcessingException.
            if (navigator.Name != "MajorFrameProperties")
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Not a 'MajorFrameProperties' element"));
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        internal MajorFrameProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            // The node is cast to XidMLNode to reach its RootNavigator; from there the steps match
            // the navigator constructor.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);
            if (navigator == null || navigator.Name != "MajorFrameProperties")
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Not a 'MajorFrameProperties' element"));
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        /// <summary>
        /// Returns the length of the Minor Frame in Bits
        /// </summary>
        public int BitsPerMinorFrame
        {
            get { return GetBitsPerMinorFrame(); }
            set { SetBitsPerMinorFrame(value); }
        }

        public int MinorFramesPerMajorFrame
        {
            get { return GetMinorFramesPerMajorFrame(); }
            set { SetMinorFramesPerMajorFrame(value); }
        }

        public int DefaultDataBitsPerWord
        {
            get { return GetDefaultDataBitsPerWord(); }
            set { SetDefaultDataBitsPerWord(value); }
        }

		public MostSignificantBit DefaultMostSignificantBit
        {
            get { return GetDefaultMostSignificantBit(); }
            set { SetDefaultMostSignificantBit(value); }
        }

        public String DefaultMostSignificantBitAsString
        {
            get { return GetDefaultMostSignificantBitAsString(); }
            set { SetDefaultMostSignificantBitAsString(value); }
        }

		protected MostSignificantBit GetDefaultMostSignificantBit()
		{
			// Reads the stored text and leaves the text-to-enum mapping to
			// MostSignificantBitHelper; the setter converts back with the same helper, so both
			// directions share one mapping.
			return MostSignificantBitHelper.ConvertMostSignificantBitStringValueToEnumeratedValue(
                GetDefaultMostSignificantBitAsString());
		}

		protected String GetDefaultMostSignificantBitAsString()
		{
			String result = GetValueAtXPath("./DefaultMostSignificantBit");

			return result;
		}

		protected void SetDefaultMostSignificantBit(MostSignificantBit value)
		{
			SetDefaultMostSignificantBitAsString(
                MostSignificantBitHelper.ConvertMostSignificantBitValueToAString(value));
		}

		protected void SetDefaultMostSignificantBitAsString(String value)
		{
			// Null or empty text is rejected before anything changes, so this setter never clears
			// the element to empty.
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode mf = GetRootXidMLNode();
			IXidMLNode dmsb = mf.SelectSingleNode("./DefaultMostSignificantBit");

			// Overwrites the existing child if there is one, otherwise appends it, and throws with
			// just the element name as message if the append fails; every setter in this class
			// follows this write-or-append-then-Update sequence.
			if (dmsb != null)
				dmsb.Value = value;
			else if (mf.AppendChild("DefaultMostSignificantBit", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "DefaultMostSignificantBit"));
			// Update runs only after the local XML has changed, so the parent receives the new
			// value; it does nothing when no parent is stored.
			Update();
		}

        public String FillPattern
        {
            get { return GetFillPattern(); }
            set { SetFillPattern(value); }
        }

		public ParityValues DefaultParity
		{
			get { return GetDefaultParity(); }
			set { SetDefaultParity(value); }
		}

		/// <summary>
		/// Read-only: parity can be written only through SetDefaultParity with the enum, not as
		/// text.
		/// </summary>
		public String DefaultParityAsString
		{
			get { return GetDefaultParityAsString(); }
		}

		/// <summary>
		/// True only when a DefaultParity child exists, even though DefaultParity itself reports
		/// the schema default when the child is missing.
		/// </summary>
		public bool HasValueDefaultParity
		{
			get { return NodeExists("./DefaultParity"); }
		}

		public void RemoveDefaultParity()
		{
			// Update is skipped when there was nothing to remove, so calling this on an element
			// without DefaultParity leaves the parent untouched.
			if (NodeExists("./DefaultParity"))
			{
				GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./DefaultParity");
				Update();
			}
		}

		protected Int32 GetDefaultDataBitsPerWord()
		{
			String asString = GetValueAtXPath("./DefaultDataBitsPerWord");
			// Int32.Parse throws on text that is empty, null or not an integer, so this getter
			// fails rather than returning a default.
			return Int32.Parse(asString);
		}

		protected void SetDefaultDataBitsPerWord(Int32 value)
		{
			// The number is written as its decimal text, e.g. 16 becomes "16", which the getter
			// parses back to 16.
			SetDefaultDataBitsPerWordAsString(value.ToString());
		}

		protected void SetDefaultDataBitsPerWordAsString(String value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./DefaultDataBitsPerWord");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("DefaultDataBitsPerWord", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "DefaultDataBitsPerWord"));
			Update();
		}

		protected Int32 GetMinorFramesPerMajorFrame()
		{
			String minorFramesPerMajorFrameAsString = GetValueAtXPath("./MinorFramesPerMajorFrame");
			// Same parse rule as the other integer getters: empty or non-numeric text makes this
			// throw.
			return Int32.Parse(minorFramesPerMajorFrameAsString);
		}

		protected void SetMinorFramesPerMajorFrame(Int32 value)
		{
			SetMinorFramesPerMajorFrameAsString(value.ToString());
		}

		protected void SetMinorFramesPerMajorFrameAsString(String value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./MinorFramesPerMajorFrame");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("MinorFramesPerMajorFrame", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "MinorFramesPerMajorFrame"));
			Update();
		}

		protected ParityValues GetDefaultParity()
		{
			return ParityHelper.ConvertParityStringValueToEnumeratedValue(
                GetDefaultParityAsString());
		}

		private String GetDefaultParityAsString()
		{
			String result = GetValueAtXPath("./DefaultParity");
			// Falls back to the schema default when DefaultParity is absent or empty, so a
			// document without the element still reports a parity.
			if (String.IsNullOrEmpty(result))
				result = ParityHelper.ConvertParityValueToAString(
                    IRIG106Chp4MajorFramePropertiesSchemaDefaults.DefaultParity);           

			return result;
		}

		internal void SetDefaultParity(ParityValues value)
		{
			// Odd, Even and CarryForward are written by name; every other ParityValues member is
			// stored as "None".
			String temp = "None";
			if (value == ParityValues.Odd)
				temp = "Odd";
			else if (value == ParityValues.Even)
				temp = "Even";
			else if (value == ParityValues.CarryForward)
				temp = "CarryForward";

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode tempNode = node.SelectSingleNode("./DefaultParity");

			if (tempNode != null)
				tempNode.Value = temp;
			else if (node.AppendChild("DefaultParity", temp) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "DefaultParity"));
			Update();
		}

		protected Int32 GetBitsPerMinorFrame()
		{
			String asString = GetValueAtXPath("./BitsPerMinorFrame");
			// For example, <BitsPerMinorFrame>256</BitsPerMinorFrame> returns 256.
			return Int32.Parse(asString);
		}

		internal void SetBitsPerMinorFrame(Int32 value)
		{
			SetBitsPerMinorFrameAsString(value.ToString());
		}

		internal void SetBitsPerMinorFrameAsString(String value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./BitsPerMinorFrame");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("BitsPerMinorFrame", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "BitsPerMinorFrame"));
			Update();
		}

		protected String GetFillPattern()
		{
			// Returns the text as stored, with no default applied when it is empty.
			String result = GetValueAtXPath("./FillPattern");
			return result;
		}

		internal void SetFillPattern(String value)
		{
			// The pattern is stored as free text with no format check; only null or empty is
			// rejected.
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./FillPattern");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("FillPattern", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "FillPattern"));
			Update();
		}

        /// <summary>
        /// Must be called for setter changes to reach the package properties; passing null detaches
        /// this object again.
        /// </summary>
        internal void StoreParentProperties(IPackageProperties parentProperties)
        {
            ParentProperties = parentProperties;
        }

        internal void Update()
        {
            if (ParentProperties != null)
                UpdateNavigator(ParentProperties);
        }

        protected void UpdateNavigator(IPackageProperties properties)
        {
            if (properties == null)
                throw new ArgumentNullException("properties");

            // Both this root and the parent's root are needed: the parent is cast with as to
            // IRIG106Ch4PackageProperties, so it must be that type for the lookup and its Update
            // call to work.
            IXidMLNode node = GetRootXidMLNode();
            IXidMLNode mf = (properties as IRIG106Ch4PackageProperties).GetRootXidMLNode();

            // The .// form searches all descendants, so the element need not be a direct child of
            // the package properties root; the first match is replaced.
            String path = ".//MajorFrameProperties";
            IXidMLNode found = mf.SelectSingleNode(path);
            if (found != null)
            {
                // After swapping in this object's root node, the parent's own Update is called so
                // the change keeps moving up the document.
                found.ReplaceSelf(node);
                (properties as IRIG106Ch4PackageProperties).Update();
            }
            else
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "{0}", path));
        }
    }
}
