/*
 * Represents the location of content inside an IENA Ethernet UDP basic package, where an offset
 * may only be given in bits or words. A new instance starts from that package type's default
 * location XML. The string and navigator constructors set the location coordinate count to 1
 * before initialising. GetOffset prefers bits over words, and SetOffset rejects any other
 * coordinate kind before routing the parsed integer to the bits or words setter. AddNewOffset
 * writes a coordinate object's own element into this location's XML, replacing an element of the
 * same name or appending a new one.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    internal class IENAEthernetPackageContentocation : ParameterPackageContentLocation
      , IIENAEthernetPackageContentLocation
    {
        /// <summary>
        /// Supplies the IENAEthernetUDPBasic content location descriptor whose default XML seeds
        /// the parameterless constructor.
        /// </summary>
        readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        #region Constructors
        internal IENAEthernetPackageContentocation()
        {
            string xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.IENAEthernetUDPBasic).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// The coordinate count is set before InitialiseWithXML so it is already in place when the
        /// XML is loaded; the parameterless constructor does not set it.
        /// </summary>
        internal IENAEthernetPackageContentocation(string xml)
        {
            SetLocationCoordinateCount(1);
            InitialiseWithXML(xml);
        }

        internal IENAEthernetPackageContentocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            SetLocationCoordinateCount(1);
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            XPathNodeIterator nodeIterator = navigator.Select(".");
            // The node at "." must exist and be named Location, otherwise a
            // XidMLProcessingException is thrown before the XML is copied.
            bool isLocationElement = ((nodeIterator.Count != 0) && (nodeIterator.Current.Name == "Location"));
            if (!isLocationElement)
            {
                throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                                                                 "Not a 'Location' element"));
            }

            navigatorHelper.ResetState(navigator);

            InitialiseWithXML(navigator.OuterXml);
            // The navigator goes back to its saved state both before OuterXml is read and after
            // initialising, so the caller's position is unchanged.
            navigatorHelper.ResetState(navigator);
        }
        #endregion

        #region Component Specific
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

        public void SetOffsetInBits(int bits)
        {
            // Values are formatted with ToString, so SetOffsetInWords(8) stores "8" under
            // Offset_Words.
            SetOffset("Offset_Bits", bits.ToString());
        }

        public void SetOffsetInWords(int words)
        {
            SetOffset("Offset_Words", words.ToString());
        }

        /// <summary>
        /// When both coordinates exist, Offset_Bits is returned; null is returned when neither
        /// exists.
        /// </summary>
        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate packageCoordinate = null;
            if (this.Coordinates.ContainsKey("Offset_Bits"))
            {
                packageCoordinate = this.Coordinates["Offset_Bits"];
            }
            else
            {
                if (this.Coordinates.ContainsKey("Offset_Words"))
                {
                    packageCoordinate = this.Coordinates["Offset_Words"];
                }
                else
                {
                    packageCoordinate = null;
                }
            }
            return packageCoordinate;
        }

        protected void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            SetOffset(Offset as IPackageCoordinate);
        }

        protected void SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            SetOffset(Offset as IPackageCoordinate);
        }

        /// <summary>
        /// Only the bits and words interfaces are accepted; bytes, microseconds, address and
        /// identifier coordinates throw InvalidPackageCoordinateTypeException. The Value text goes
        /// through int.Parse, so a words coordinate with Value "8" ends up as SetOffsetInWords(8).
        /// </summary>
        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null) throw new ArgumentNullException("newOffset");

            // Check that this is a valid offest value
            bool isOffsetBitsCoordinate = (newOffset as IOffsetBitsPackageCoordinate != null);
            bool isOffsetWordsCoordinate = (newOffset as IOffsetWordsPackageCoordinate != null);
            if (!isOffsetBitsCoordinate && !isOffsetWordsCoordinate)
            {
                throw new InvalidPackageCoordinateTypeException(
                    string.Format(CultureInfo.InstalledUICulture,
                      "Not a 'Bits' or 'Words' coordinate"));
            }
            // get the new coordinate values, and upate the coordinate
            if ((newOffset as IOffsetBitsPackageCoordinate) != null)
            {
                SetOffsetInBits(int.Parse(newOffset.Value));
            }
            else
            {
                SetOffsetInWords(int.Parse(newOffset.Value));
            }
        }

        /// <summary>
        /// A null or empty Name is rejected because it forms the XPath. For example, Name
        /// "Offset_Bits" gives "./Offset_Bits": an existing element with that name is replaced in
        /// place, otherwise the coordinate's root node is appended as a new child. The argument
        /// must also be a XidMLObject so that its root node can be taken.
        /// </summary>
        protected void AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null) { throw new ArgumentNullException("newOffset"); }
            if ((newOffset.Name == null) || (newOffset.Name.Length == 0))
            {
                throw new InvalidPackageCoordinateNameException(
                    string.Format(CultureInfo.InstalledUICulture,
                      "No zero-length strings"));
            }
            bool isUpdated = false;

            IXidMLNode rootNode = GetRootXidMLNode();
            IXidMLNode newNode = (newOffset as XidMLObject).GetRootXidMLNode();
            string path = "./" + newOffset.Name;
            IXidMLNode oldNode = rootNode.SelectSingleNode(path);

            if (oldNode != null)
            {
                oldNode.ReplaceSelf(newNode);
                isUpdated = true;
            }
            else
            {
                rootNode.AppendChild(newNode);
                isUpdated = true;
            }

            if (isUpdated)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                Coordinates[newOffset.Name] = newOffset;
            }
        }
        #endregion
    }
}
