/*
 * Represents a parameter's location inside an IRIG 106 Chapter 4 package as a Location element
 * holding a minor frame number and an offset in bits or words. Each constructor declares two
 * location coordinates before loading XML, which is either the package-type default from the
 * descriptor factory or the given markup. The minor frame number is written straight into the XML
 * and into the Coordinates map. Offsets are type-checked, parsed to integers, and passed to the
 * inherited SetOffset(name, value) under Offset_Bits or Offset_Words.
 */
using System;
using System.Xml.XPath;
using System.Globalization;

using IXVIVEL.XidML.Descriptors;


using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    #region IRIG106Chp4PackageContentLocation
    /// <summary>
    /// Concrete class for IRIG 106 Chapter 4 package content locations
    /// </summary>
    class IRIG106Chp4PackageContentLocation : ParameterPackageContentLocation, IIRIG106Chp4PackageContentParameterLocation
    {
        #region Fields

        /// <summary>
        /// Descriptor lookup that the default constructor uses to obtain the package-type default
        /// XML.
        /// </summary>
        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor =
            XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        /// <summary>
        /// MinorFrameNumber parameter
        /// </summary>
        private int mMinorFrameNumber;

        #endregion

        #region Construction/Initialisation

        internal IRIG106Chp4PackageContentLocation()
        {
            // Called ahead of InitialiseWithXML in each constructor, so the count is already set
            // when the XML is loaded.
            SetLocationCoordinateCount(2);
            //Initialize with default XML parameter content location
            string xml = mXidMLPackagePartDescriptor.
                        GetPackageContentLocationDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch4)
                        .GetDefaultXML();

            InitialiseWithXML(xml);
        }
        internal IRIG106Chp4PackageContentLocation(string xml)
        {
            SetLocationCoordinateCount(2);
            InitialiseWithXML(xml);
        }

        internal IRIG106Chp4PackageContentLocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            SetLocationCoordinateCount(2);

            //Save the current state of the navigator
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            XPathNodeIterator iter = navigator.Select(".");

            // The navigator must be positioned on a Location element; any other node throws before
            // anything is loaded.
            if (iter.Count == 0 || iter.Current.Name != "Location")
            {
                throw new XidMLProcessingException();
            }

            //Reset the navigator
            helper.ResetState(navigator);

            //Initialise
            InitialiseWithXML(navigator.OuterXml);

            //Reset the navigator
            helper.ResetState(navigator);
        }

        #endregion

        #region Methods

        public void SetOffsetInBits(int bits)
        {
            // Example: SetOffsetInBits(48) stores the text 48 under Offset_Bits through the
            // inherited SetOffset.
            SetOffset("Offset_Bits", bits.ToString());
        }

        public void SetOffsetInWords(int words)
        {
            SetOffset("Offset_Words", words.ToString());
        }

        /// <summary>
        /// The returned coordinate is not attached to this location; assign it to Offset to apply
        /// its value.
        /// </summary>
        public IOffsetBitsPackageCoordinate CreateOffsetBitCoordinate(int offsetBits)
        {
            return new OffsetBitsPackageCoordinate(offsetBits);
        }

        public IOffsetWordsPackageCoordinate CreateOffsetWordCoordinate(int offsetWords)
        {
            return new OffsetWordsPackageCoordinate(offsetWords);
        }

        #endregion

        #region Properties

        #region MinorFrameNumber

        /// <summary>
        /// Setting this property rewrites both the XML element and the Coordinates entry.
        /// </summary>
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

        #region Offset

        public override IPackageCoordinate Offset
        {
            get
            {
                return this.GetOffset();
            }
            set
            {
                SetOffset(value);
            }
        }

        #endregion

        protected int GetMinorFrameNumber()
        {
            IXidMLNode root = GetRootXidMLNode();

            // Reads the XML rather than mMinorFrameNumber. A missing element throws, and
            // non-numeric text makes Int32.Parse throw.
            IXidMLNode value = root.SelectSingleNode("./MinorFrameNumber");
            if (value != null)
            {
                return Int32.Parse(value.Value);
            }
            else
            {
                throw new XidMLProcessingException(String.Format(
                    CultureInfo.InvariantCulture,
                    "Numeric value expected for 'MinorFrameNumber'"));
            }           
        }

        protected void SetMinorFrameNumber(int value)
        {
            bool hasUpdated = false;

            IXidMLNode location = GetRootXidMLNode();

            // A fresh coordinate object holds the new value; its element replaces any existing
            // MinorFrameNumber or is added to Location.
            MinorFrameNumberPackageCoordinate minorFrameNumber = new MinorFrameNumberPackageCoordinate();
            minorFrameNumber.Value = value.ToString();
            IXidMLNode minorFrameNumberNode = minorFrameNumber.GetRootXidMLNode();

            IXidMLNode node = location.SelectSingleNode("./MinorFrameNumber");
            if (node != null)
            {
                node.ReplaceSelf(minorFrameNumberNode);
                hasUpdated = true;                
            }
            else
            {
                location.AppendChild(minorFrameNumberNode);
                hasUpdated = true;
            }
            if (hasUpdated)
            {
                // The old entry is removed before the new one is added, so the map ends with one
                // MinorFrameNumber coordinate: the one just created.
                if (!Coordinates.ContainsKey("MinorFrameNumber"))
                {
                    Coordinates.Add("MinorFrameNumber", minorFrameNumber);
                }
                else
                {
                    Coordinates.Remove("MinorFrameNumber");
                    Coordinates.Add("MinorFrameNumber", minorFrameNumber);
                }

                mMinorFrameNumber = value;
            }
        }

        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;
            // Offset_Bits wins when both keys are present; with neither key, the result is null.
            if (Coordinates.ContainsKey("Offset_Bits"))
            {
                offset = Coordinates["Offset_Bits"];
            }
            else if (Coordinates.ContainsKey("Offset_Words"))
            {
                offset = Coordinates["Offset_Words"];                
            }else{
                offset = null;
            }

            return offset;
        }

        /// <summary>
        /// These typed overloads only forward to the general SetOffset below.
        /// </summary>
        protected void SetOffset(IOffsetBitsPackageCoordinate offset)
        {
            SetOffset(offset as IPackageCoordinate);
        }

        protected void SetOffset(IOffsetWordsPackageCoordinate offset)
        {
            SetOffset(offset as IPackageCoordinate);
        }
        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
                throw new ArgumentNullException("newOffset");

            // Only bit and word coordinates are accepted; anything else throws
            // InvalidPackageCoordinateTypeException before the XML is touched.
            bool isBits = newOffset is IOffsetBitsPackageCoordinate;
            bool isWords = newOffset is IOffsetWordsPackageCoordinate;

            if (!isBits && !isWords)
            {
                throw new InvalidPackageCoordinateTypeException(
                    String.Format(
                        CultureInfo.InstalledUICulture,
                        "Not a 'Bits' or 'Words' coordinate", new object[0]));
            }

            // The coordinate's text is parsed to an int, so a non-numeric Value throws
            // FormatException. Example: a words coordinate with Value 3 ends as
            // SetOffset("Offset_Words", "3").
            if (newOffset is IOffsetBitsPackageCoordinate)
            {
                SetOffsetInBits(int.Parse(newOffset.Value));
            }
            else
            {
                SetOffsetInWords(int.Parse(newOffset.Value));
            }
        }

        #endregion
    }
    #endregion



}
