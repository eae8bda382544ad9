using System;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// This Class represents a FCS Package Content Parameter Location
    /// Built in defauls in this class are for the Type M FCS platform (lane based defaults)
    /// To create content locations at XidML 8.2 level, explicit constructors should be called where
    /// the platform is determined.
    /// </summary>
    class FCSPackageContentParameterLocation : ParameterPackageContentLocation, IFCSPackageContentParameterLocation
    {
        /// <summary>
        /// Every instance takes its part descriptor from the descriptor factory, which also
        /// supplies the default XML.
        /// </summary>
        readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        /// <summary>
        /// This constructor made available only internally to the XidML Namespace to maintain backward compatible behaviour. 
        /// This constructor is used when this content location is nested inside the content element to
        /// determine that this location corresponds to M-Type platform FCS package.
        /// Additional constructor may be needed that determines the location of a content parameter at the top-level package node to determine 
        /// determine the package type and populate the default values accordingly.
        /// </summary>
        internal FCSPackageContentParameterLocation()
        {
            // The default XML comes from the FCS package type descriptor.
            string defaultXML = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.FCSMessage).GetDefaultXML();

            InitialiseWithXML(defaultXML);
        }

        /// When counting located within content element, the default constructor (MType) is automatically invoked when platform is unknown.
        /// In such cases, additional constructors will be useful that determine the location of a content parameter at the top level package node to 
        /// determine the package type and populate the default content. 
        internal FCSPackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal FCSPackageContentParameterLocation(System.Xml.XPath.XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // The coordinate count is set to 1 before the element check, so it is set even if the
            // element turns out to be invalid.
            SetLocationCoordinateCount(1);

            IXVIVEL.XML.XMLNavigatorHelper navigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            System.Xml.XPath.XPathNodeIterator iterator = navigator.Select(".");
            // Only an element named "Location" is accepted.
            if ((iterator.Count == 0) || (iterator.Current.Name != "Location"))
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Location' element"));
            }

            navigatorHelper.ResetState(navigator);

            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }

        /// <summary>
        /// return the offset of a messageg instance relative to the start of the package 
        /// </summary>
        public override IPackageCoordinate Offset
        {
            get
            {
                return GetOffset();
            }
            set
            {
                SetOffset(value);
            }
        }

        /// <remarks>
        /// The current XidML specification does not allow offset in bits and words to both be specified as existing attributes
        /// hence, when the offset in Bits is being set, if the location already has offset in Words, it is removed.
        /// </remarks>
        public void SetOffsetInBits(int bits)
        {
            System.Collections.Generic.IDictionary<string, IPackageCoordinate> removedCoordinates = new System.Collections.Generic.Dictionary<string, IPackageCoordinate>();

            // An existing bit offset is updated in place with no change to the document structure.
            if (Coordinates.ContainsKey("Offset_Bits"))
            {//offset in bits exists
                Coordinates["Offset_Bits"].Value = bits.ToString();
            }
            else
            {//offsets in words / failure point is reached
                if (Coordinates.ContainsKey("Offset_Words"))  //offsets in words exists, existing information must be destroyed
                {
                    // The words coordinate is recorded so Update can drop it from the coordinates
                    // once the element is gone.
                    removedCoordinates.Add(Coordinates["Offset_Words"].Name, Coordinates["Offset_Words"]);

                    IXidMLNode locationNode = GetRootXidMLNode();

                    IXidMLNode offsetWordsNode = locationNode.SelectSingleNode("./Offset_Words");

                    if (offsetWordsNode != null)
                    {
                        offsetWordsNode.DeleteSelf();  //remove the offset words

                        IXidMLNode occurrencesNode = locationNode.SelectSingleNode("./Occurrences");

                        if (occurrencesNode != null)
                        {
                            // Offset_Bits goes before Occurrences when that child exists, else at
                            // the end of the location.
                            occurrencesNode.InsertBefore("Offset_Bits", bits.ToString());  //create the content for offset in bits 
                        }
                        else
                        {
                            locationNode.AppendChild("Offset_Bits", bits.ToString()); //create the content for offset in bits 
                        }
                    }
                    else
                    {
                        // This is reached when the coordinates list Offset_Words but the document
                        // has no such element.
                        throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                    }
                    Update(removedCoordinates);
                }

                else //neither of suboffsets exist
                {
                    // A location with neither offset cannot be given one here; AddNewOffset is the
                    // path for that.
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                }
            }
        }

        /// <remarks>
        /// The current XidML specification does not allow offset in bits and words to both be specified as existing attributes
        /// hence, when the offset in Words is being set, if the location already has offset in Bits, it is removed.
        /// </remarks>
        public void SetOffsetInWords(int words)
        {
            System.Collections.Generic.IDictionary<string, IPackageCoordinate> removedCoordinates = new System.Collections.Generic.Dictionary<string, IPackageCoordinate>();

            if (Coordinates.ContainsKey("Offset_Words"))
            {//offset in words exists
                // An existing word offset is updated in place.
                Coordinates["Offset_Words"].Value = words.ToString();
            }
            else
            {//offsets in bits / failure point is reached
                if (Coordinates.ContainsKey("Offset_Bits"))  //offsets in bits exists, existing information must be destroyed
                {
                    removedCoordinates.Add(Coordinates["Offset_Bits"].Name, Coordinates["Offset_Bits"]);

                    IXidMLNode locationNode = GetRootXidMLNode();

                    // The variable name says words, but this node is the Offset_Bits element that
                    // is being removed.
                    IXidMLNode offsetWordsNode = locationNode.SelectSingleNode("./Offset_Bits");

                    if (offsetWordsNode != null)
                    {
                        offsetWordsNode.DeleteSelf();  //remove the offset bits

                        IXidMLNode occurrencesNode = locationNode.SelectSingleNode("./Occurrences");

                        if (occurrencesNode != null)
                        {
                            // Offset_Words goes before Occurrences when that child exists, else at
                            // the end of the location.
                            occurrencesNode.InsertBefore("Offset_Words", words.ToString());  //create the content for offset in words 
                        }
                        else
                        {
                            locationNode.AppendChild("Offset_Words", words.ToString()); //create the content for offset in words 
                        }
                    }
                    else
                    {
                        // This is reached when the coordinates list Offset_Bits but the document
                        // has no such element.
                        throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                    }
                    Update(removedCoordinates);
                }

                else //neither of suboffsets exist
                {
                    // This throw also names Offset_Bits, although this method sets Offset_Words.
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                }
            }
        }

        protected IPackageCoordinate GetOffset()
        {//no exceptions here
            IPackageCoordinate returnVal = null;

            // Bits take priority; null is returned when neither offset exists.
            if (Coordinates.ContainsKey("Offset_Bits"))
            {
                returnVal = Coordinates["Offset_Bits"];
            }
            else
            {
                if (Coordinates.ContainsKey("Offset_Words"))
                {
                    returnVal = Coordinates["Offset_Words"];
                }
            }

            return returnVal;
        }

        /// Offsets in Bits and Words are presently mutually exclusive. When one of these is being set
        /// the presence of the other can cause failure. If at least one exists following transactions are 
        /// gaurateed not to fail
        protected void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            SetOffset(Offset as IPackageCoordinate);
        }

        /// Offsets in Bits and Words are presently mutually exclusive. When one of these is being set
        /// the presence of the other can cause failure. If at least one exists following transactions are 
        /// gaurateed not to fail
        protected void SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            SetOffset(Offset as IPackageCoordinate);
        }

        /// Offsets in Bits and Words are presently mutually exclusive. When one of these is being set
        /// the presence of the other can cause failure. If at least one exists following transactions are 
        /// gaurateed not to fail
        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new System.ArgumentNullException("newOffset");
            }

            bool isOffsetBits = false;
            bool isOffsetWords = false;

            // A coordinate that implements both interfaces is treated as bits because that check
            // comes first.
            if (newOffset is IOffsetBitsPackageCoordinate)
            {
                isOffsetBits = true;
            }

            if (newOffset is IOffsetWordsPackageCoordinate)
            {
                isOffsetWords = true;
            }

            if (!(isOffsetBits || isOffsetWords))
            {
                throw new InvalidPackageCoordinateTypeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Bits' or 'Words' coordinate"));
            }

            if (newOffset is IOffsetBitsPackageCoordinate)
            {
                // The value must parse as an Int32; otherwise Int32.Parse throws FormatException
                // or OverflowException.
                SetOffsetInBits(Int32.Parse(newOffset.Value));
            }
            else
            {
                SetOffsetInWords(Int32.Parse(newOffset.Value));
            }
        }

        protected void AddNewOffset(IPackageCoordinate newOffset)
        {

            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // The name is used as an XPath step below, so an empty name is rejected.
            if (newOffset.Name == null || newOffset.Name.Length == 0)
            {
                throw new InvalidPackageCoordinateNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "No zero-length strings"));
            }

            bool added = false;
            IXidMLNode locationNode = GetRootXidMLNode();

            IXidMLNode newOffsetNode = (newOffset as XidMLObject).GetRootXidMLNode();

            string expression = "./" + newOffset.Name;
            IXidMLNode offsetNode = locationNode.SelectSingleNode(expression);

            // An existing element of the same name is replaced and anything else is appended.
            if (offsetNode != null)
            {
                offsetNode.ReplaceSelf(newOffsetNode);
                added = true;
            }
            else
            {
                locationNode.AppendChild(newOffsetNode);
                added = true;
            }

            if (added)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                Coordinates[newOffset.Name] = newOffset;
            }
        }
    }


}
