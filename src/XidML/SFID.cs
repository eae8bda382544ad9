/*
 * Wraps an SFID element describing sub-frame sync values and exposes its offset, start value,
 * increment, size, bit order and justification as typed properties. Getters read child text by
 * relative XPath, with schema or package-level fallbacks for some values. Setters overwrite or
 * append the child, then call Update. Update replaces the SFID under the registered strategy's
 * SubframeSynchronizationStrategy element and updates that strategy, so changes climb the
 * document; nothing propagates until StoreParentStrategy has been called. The offset is held as
 * either a word count or a bit count, and the two offset setters swap one element for the other.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.SchemaDefaults;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Contains information to aid sychronization of a sub-frame of data.
    /// </summary>
    internal class SFID : XidMLObject, ISFID
    {
        /// <summary>
        /// Set by StoreParentStrategy; besides driving Update, it is the start of the chain
        /// GetSizeInBitsAsString walks to find the package's default word size.
        /// </summary>
        private ISynchronizationStrategy ParentStrategy = null;

        internal SFID()
        {
            // The default has a one-word offset, start value 0, increment 1 and most significant
            // bit First, but no SizeInBits or Justification, so those getters use their fallbacks
            // on a fresh object.
            String xml = "<SFID>";
            xml += "    <MinorFrameOffset_Words>1</MinorFrameOffset_Words>";
            xml += "        <StartValue>0</StartValue>";
            xml += "        <Increment>1</Increment>";
            xml += "    <MostSignificantBit>First</MostSignificantBit>";
            xml += "</SFID>";
            InitialiseWithXML(xml);
        }

        internal SFID(String xml)
        {
            InitialiseWithXML(xml);
        }

        internal SFID(XPathNavigator navigator)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            // Position is saved before the name check and restored after the element's OuterXml
            // has been copied into this object.
            helper.SaveState(navigator);
            if (navigator.Name != "SFID")
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Expecting an 'SFID' element"));
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        internal SFID(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
                throw new ArgumentNullException("rootXidMLNode");

            // Uses the node's RootNavigator, then applies the same name check and copy as the
            // navigator constructor.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            XMLNavigatorHelper helper = new XMLNavigatorHelper();

            helper.SaveState(navigator);
            if (navigator == null || navigator.Name != "SFID")
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Expecting an 'SFID' element"));
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        public IPackageCoordinate Offset
        {
            get
            {
                XPathNavigator navigator = (RootXidMLNode as XidMLNode).RootNavigator;
                // Words is looked up first, so if both offset elements were present the word form
                // would be used; if neither is present the getter throws.
                XPathNavigator coordinateNavigator = navigator.SelectSingleNode("./MinorFrameOffset_Words");
                if(coordinateNavigator == null)
                {
                    coordinateNavigator = navigator.SelectSingleNode("./MinorFrameOffset_Bits");
                    if(coordinateNavigator == null)
                        throw new XidMLProcessingException();
                }

                // The chosen element's navigator is passed to the factory, which builds the
                // coordinate from that element.
                IPackageCoordinate coordinate =
                    XidMLPackageContentParameterLocationCoordinateFactory.Create(
                    coordinateNavigator);

                return coordinate;
            }
        }

        public void SetMinorFrameOffsetInBits(int offset)
        {
            // Writes in place when a bit offset exists; otherwise a word offset is deleted and
            // replaced by MinorFrameOffset_Bits holding the given number. E.g. on the default
            // element, SetMinorFrameOffsetInBits(16) removes
            // <MinorFrameOffset_Words>1</MinorFrameOffset_Words> and adds
            // <MinorFrameOffset_Bits>16</MinorFrameOffset_Bits>; the number is not converted
            // between units.
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./MinorFrameOffset_Bits");
            if (node != null)
                node.Value = offset.ToString();
            else
            {
                node = GetRootXidMLNode().SelectSingleNode("./MinorFrameOffset_Words");

                if (node != null)
                {
                    // Deleting before appending matters because the Offset getter prefers the word
                    // form and would otherwise keep finding the old value.
                    node.DeleteSelf();
                    GetRootXidMLNode().AppendChild("MinorFrameOffset_Bits", offset.ToString());
                }
                else
                    throw new XidMLProcessingException(String.Format(
                            CultureInfo.InvariantCulture,
                            "'MinorFrameOffset_Bits' or 'MinorFrameOffset_Wors' element expected"));
            }
            Update();
        }

        public void SetMinorFrameOffsetInWords(int offset)
        {
            // Mirror of SetMinorFrameOffsetInBits: a bit offset is swapped for a word offset, and
            // the value is stored as given without conversion.
            IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./MinorFrameOffset_Words");
            if (node != null)
                node.Value = offset.ToString();
            else
            {
                node = GetRootXidMLNode().SelectSingleNode("./MinorFrameOffset_Bits");

                if (node != null)
                {
                    node.DeleteSelf();
                    GetRootXidMLNode().AppendChild("MinorFrameOffset_Words", offset.ToString());
                }
                else
                    throw new XidMLProcessingException(String.Format(
                            CultureInfo.InvariantCulture,
                            "'MinorFrameOffset_Bits' or 'MinorFrameOffset_Wors' element expected"));
            }
            Update();
        }

        /// <summary>
        /// Start value of the sub-frame sync value.
        /// </summary>
        public Int32 StartValue
        {
            get { return GetStartValue(); }
            set { SetStartValue(value); }
        }

        /// <summary>
        /// Spaces between consecutive sub-frame sync values.
        /// </summary>
        public Int32 Increment
        {
            get { return GetIncrement(); }
            set { SetIncrement(value); }
        }

        public MostSignificantBit MostSignificantBit
        {
            get { return GetMostSignificantBit(); }
            set { SetMostSignificantBit(value); }
        }

        public JustificationValues Justification
        {
            get { return GetJustification(); }
            set { SetJustification(value); }
        }

        public Int32 SizeInBits
        {
            get { return GetSizeInBits(); }
            set { SetSizeInBits(value); }
        }

        protected Int32 GetSizeInBits()
        {
            return Int32.Parse(GetSizeInBitsAsString());
        }

        protected String GetSizeInBitsAsString()
        {
            String result = GetValueAtXPath("./SizeInBits");

            // When SizeInBits is absent or empty, the size comes from the enclosing package's
            // DefaultDataBitsPerWord, reached through the parent strategy, its parent properties
            // and their parent component. This needs StoreParentStrategy to have been called and
            // that chain to be linked. E.g. with a default of 12 bits per word, "12" is returned
            // and GetSizeInBits yields 12.
            if (String.IsNullOrEmpty(result))
            {
                IIRIG106Chp4Package package = (((ParentStrategy as SynchronizationStrategy).GetParentProperties() as IRIG106Ch4PackageProperties).GetParentComponent()) as IIRIG106Chp4Package;
                result = (package.Properties as IIRIG106Ch4PackageProperties).MajorFrameProperties.DefaultDataBitsPerWord.ToString();
            }

            return result;
        }

        private void SetSizeInBits(Int32 value)
        {
            SetSizeInBitsAs(value.ToString());
        }

        private void SetSizeInBitsAs(String value)
        {
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            IXidMLNode node = GetRootXidMLNode();
            IXidMLNode asXidMLNode = node.SelectSingleNode("./SizeInBits");

            if (asXidMLNode != null)
                asXidMLNode.Value = value;
            else if (node.AppendChild("SizeInBits", value) == null)
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "SizeInBits"));
            Update();
        }

		protected JustificationValues GetJustification()
		{
			// Starts from the schema default and switches to Right only when the stored text
			// equals "right" ignoring case; any other text, including "Left", keeps the default.
			JustificationValues result = IRIG106Chp4SynchronizationStrategySFIDSchemaDefaults.Justification; //default
            String temp = GetJustificationAsString();
			if (!String.IsNullOrEmpty(temp) && temp.ToUpper() == "RIGHT")
				result = JustificationValues.Right;

			return result;
		}

        protected String GetJustificationAsString()
        {
            String result = GetValueAtXPath("./Justification");

            return result;
        }

		protected void SetJustification(JustificationValues justification)
		{
			// Left is written as "Left"; every other JustificationValues member is written as
			// "Right".
			String temp = "Right";
			if (justification == JustificationValues.Left)
				temp = "Left";

			SetJustificationAsString(temp);
		}

        protected void SetJustificationAsString(String justification)
        {
            if (String.IsNullOrEmpty(justification))
                throw new ArgumentNullException("justification");

            IXidMLNode node = GetRootXidMLNode();
            IXidMLNode asXidMLNode = node.SelectSingleNode("./Justification");

            if (asXidMLNode != null)
                asXidMLNode.Value = justification;
            else if (node.AppendChild("Justification", justification) == null)
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Justification"));
            Update();
        }

		protected MostSignificantBit GetMostSignificantBit()
		{
			MostSignificantBit result = MostSignificantBit.First; //default
			// Only text equal to "last" ignoring case gives Last; any other text gives First.
			if (GetMostSignificantBitAsString().ToUpper() == "LAST")
				result = MostSignificantBit.Last;

			return result;
		}

        protected String GetMostSignificantBitAsString()
		{
			String result = GetValueAtXPath("./MostSignificantBit");

			return result;
		}

        protected void SetMostSignificantBit(MostSignificantBit value)
		{
			// Writes the enum member's name, so First and Last read back unchanged through
			// GetMostSignificantBit.
			SetMostSignificantBitAsString(value.ToString());
		}

		protected void SetMostSignificantBitAsString(String value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./MostSignificantBit");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("MostSignificantBit", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "MostSignificantBit"));
			Update();
		}

		protected Int32 GetStartValue()
		{
			return Int32.Parse(GetStartValueAsString());
		}

		protected String GetStartValueAsString()
		{
			String asString = GetValueAtXPath("./StartValue");
			// An absent or empty StartValue falls back to the schema default, unlike Increment,
			// which has no fallback and is parsed as stored.
			if (String.IsNullOrEmpty(asString))
				asString = IRIG106Chp4SynchronizationStrategySFIDSchemaDefaults.StartValue.ToString();

			return asString;
		}

		protected void SetStartValue(Int32 value)
		{
			SetStartValueAsString(value.ToString());
		}

		protected void SetStartValueAsString(String value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./StartValue");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("StartValue", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "StartValue"));
			Update();
		}

		protected Int32 GetIncrement()
		{
			// Int32.Parse throws when Increment is empty or not an integer.
			return Int32.Parse(GetIncrementAsString());
		}

        protected String GetIncrementAsString()
        {
            String result = GetValueAtXPath("./Increment");

            return result;
        }

		protected void SetIncrement(Int32 value)
		{
			SetIncrementAsString(value.ToString());
		}

		protected void SetIncrementAsString(String value)
		{
			if (String.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");

			IXidMLNode node = GetRootXidMLNode();
			IXidMLNode asXidMLNode = node.SelectSingleNode("./Increment");

			if (asXidMLNode != null)
				asXidMLNode.Value = value;
			else if (node.AppendChild("Increment", value) == null)
				throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Increment"));
			Update();
		}

        /// <summary>
        /// Call before using setters so edits reach the strategy, and before reading SizeInBits
        /// when no SizeInBits element is stored.
        /// </summary>
        internal void StoreParentStrategy(ISynchronizationStrategy strategy)
        {
            ParentStrategy = strategy;
        }

        internal void Update()
        {
            if (ParentStrategy != null)
                UpdateNavigator(ParentStrategy);
        }

        protected void UpdateNavigator(ISynchronizationStrategy strategy)
        {
            if (strategy == null)
                throw new ArgumentNullException("strategy");

            IXidMLNode node = GetRootXidMLNode();
            IXidMLNode ss = (strategy as SynchronizationStrategy).GetRootXidMLNode();

            // Only the strategy root's direct SubframeSynchronizationStrategy child is searched;
            // its SFID is replaced by this object's root node, and the strategy's Update then
            // passes the change further up.
            String path = "./SubframeSynchronizationStrategy/SFID";
            IXidMLNode found = ss.SelectSingleNode(path);
            if (found != null)
            {
                found.ReplaceSelf(node);
                (strategy as SynchronizationStrategy).Update();
            }
            else
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, path));
        }
    }
}
