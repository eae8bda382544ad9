using System.Collections.Generic;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Location of a parameter inside an ARINC 429 word package, using a single bit-offset
    /// coordinate.
    /// </summary>
    internal class ARINC429WordPackageContentLocation : ParameterPackageContentLocation, IARINC429WordPackageContentLocation
    {
        // Descriptor that can provide defaults
        readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        internal ARINC429WordPackageContentLocation()
        {
            // Called before InitialiseWithXML so the count of one is in place when the XML is
            // loaded.
            SetLocationCoordinateCount(1);
            // This loads the ARINC429Block location template, not a word template.
            string initString = string.Format(mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.ARINC429Block).GetDefaultXML());
            InitialiseWithXML(initString);
        }

        internal ARINC429WordPackageContentLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal ARINC429WordPackageContentLocation(XPathNavigator navigator) : base(navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }
            // Set before the element check and initialisation so the XML is read with one
            // coordinate expected.
            SetLocationCoordinateCount(1);

            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);
            {
                XPathNodeIterator navIter = navigator.Select(".");
                // Only a node named as the common location element is accepted; other elements
                // throw.
                if (navIter.Count == 0 || navIter.Current.Name != commonLocationName)
                {
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Location' element"));
                }
            }
            navHelper.ResetState(navigator);
            // The state is reset on both sides of reading OuterXml, leaving the caller's navigator
            // where it started.
            InitialiseWithXML(navigator.OuterXml);
            navHelper.ResetState(navigator);
        }



        #region IARINC429WordPackageContentLocation interface methods

        /// <summary>
        /// Set the the offset of the packed parameter in bits.
        /// </summary>
        /// <param name="bits">Zero based offset of the parameter within the package</param>
        public void SetOffset(int bits)
        {
            if (Coordinates.Count > 0)
            {
                // If any coordinate exists it must be Offset_Bits; otherwise this throws rather
                // than adding a second coordinate.
                if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
                {
                    // Initialised so do a conversion on the string value
                    Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName].Value = bits.ToString();
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                }
            }
            else
            {
                // Not initialised as yet
                AddNewOffset(new OffsetBitsPackageCoordinate(bits));
            }
        }

        /// <summary>
        /// The offset of the Parameter within the package.
        /// </summary>
        public override IPackageCoordinate Offset
        {
            get
            {
                // Null when no Offset_Bits coordinate has been loaded yet.
                return GetOffset();
            }
            set
            {
                SetOffset(value);
            }
        }
        #endregion


        #region Additional methods

        /// <summary>
        /// Gets the offset coordinate
        /// </summary>
        /// <returns>The offset coordinate, or null if there is none</returns>
        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;

            if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
            {
                offset = Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName];
            }
            // Empty so return
            return offset;
        }

        /// <summary>
        /// Set the offset of the first occurrence of the Parameter within the package
        /// </summary>
        /// <param name="Offset">An OffsetBitsPackageCoordinate object</param>
        protected void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            SetOffset((IPackageCoordinate)Offset);
        }

        /// <summary>
        /// Set the offset 
        /// </summary>
        /// <param name="newOffset"></param>
        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new System.ArgumentNullException("newOffset");
            }

            // Checks the concrete class here, whereas the block location checks the interface, so
            // other implementers of the bits interface are rejected.
            bool isBits = (newOffset as OffsetBitsPackageCoordinate != null);

            if (!isBits)
            {
                throw new InvalidPackageCoordinateTypeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not an 'OffsetBits' coordinate"));
            }

            // int.Parse throws if the coordinate's Value is not a valid integer.
            SetOffset(int.Parse(newOffset.Value));
        }

        /// <summary>
        /// Add a new offset coordinate to the WordIndex
        /// </summary>
        /// <param name="newOffset"></param>
        protected void AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new System.ArgumentNullException("newOffset");
            }

            // The name forms the XPath step and the dictionary key, so it must be non-empty.
            if (newOffset.Name == null || newOffset.Name.Length == 0)
            {
                throw new InvalidPackageCoordinateNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "No zero-length strings"));
            }

            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode newNode = (newOffset as XidMLObject).GetRootXidMLNode();

            string newXPath = "./" + newOffset.Name;
            IXidMLNode existingNode = rootXidMLNode.SelectSingleNode(newXPath);

            // A same-named element is replaced, so the XML keeps at most one such offset.
            if (existingNode != null)
            {
                // Already has a offset element
                existingNode.ReplaceSelf(newNode);
            }
            else
            {
                rootXidMLNode.AppendChild(newNode);
            }
            // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
            // this call; the XML above holds the offset.
            Coordinates[newOffset.Name] = newOffset;
        }
        #endregion
    }
}
