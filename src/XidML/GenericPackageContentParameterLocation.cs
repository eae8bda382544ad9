/*
 * Represents a Location element that marks where a single parameter starts inside a generic
 * package, exposing its offset in one of six coordinate kinds and its minor frame. A new instance
 * starts from the Generic package type's default location XML; the other constructors take an XML
 * string or a navigator that must sit on a Location element. Reading Offset returns the first
 * coordinate found in a fixed order: bits, bytes, words, address, microseconds, identifier.
 * Writing Offset checks which coordinate interface the value has, converts its text Value, and
 * passes it to the matching unit setter, which stores it under that unit's coordinate name through
 * the two-argument SetOffset.
 */
using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Localization;
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    // GENERIC Package Content Parameter Location
    // Defines the start of an individual Parameter within a Package
    //
    internal partial class GenericPackageContentParameterLocation : ParameterPackageContentLocation
      , IGenericPackageContentParameterLocation
    {
        /// <summary>
        /// Supplies the Generic package type's content location descriptor, whose default XML seeds
        /// the parameterless constructor.
        /// </summary>
        readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();



        #region Constructors
        internal GenericPackageContentParameterLocation()
        {
            // The default XML comes from the Generic package type's content location
            // descriptor, so a new generic location starts with that layout.
            string xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.Generic).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// The XML is taken as given; unlike the navigator constructor, nothing checks that its
        /// root is a Location element.
        /// </summary>
        internal GenericPackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// The navigator's state is saved on entry so it can be handed back to the caller in the
        /// same position after its XML has been copied.
        /// </summary>
        internal GenericPackageContentParameterLocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            XPathNodeIterator nodeIterator = navigator.Select(".");
            // The node at "." must exist and be named Location, otherwise a
            // XidMLProcessingException with no message is thrown before any XML is read.
            bool isLocationElement = ((nodeIterator.Count != 0) && (nodeIterator.Current.Name == "Location"));
            if (!isLocationElement)
            {
                throw new XidMLProcessingException();
            }

            // The saved state is restored before OuterXml is read and again after initialisation,
            // so the instance is built from the element's serialized text and the caller's
            // navigator ends where it began.
            navigatorHelper.ResetState(navigator);

            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }

        #endregion

        #region Component Specific
        #region Offset
        /// <summary>
        /// The setter accepts any of the six coordinate kinds listed in SetOffset, and the getter
        /// returns whichever one GetOffset finds first.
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

        /// <summary>
        /// Each unit setter writes under its own coordinate name; the integer values are formatted
        /// with ToString, so SetOffsetInBits(16) stores "16" under Offset_Bits.
        /// </summary>
        public void SetOffsetInBits(int bits)
        {
            SetOffset("Offset_Bits", bits.ToString());
        }

        public void SetOffsetInBytes(int bytes)
        {
            SetOffset("Offset_Bytes", bytes.ToString());
        }

        public void SetOffsetInWords(int words)
        {
            SetOffset("Offset_Words", words.ToString());
        }

        /// <summary>
        /// Microseconds go through the invariant converter so the decimal separator does not depend
        /// on culture, matching the invariant parse in SetOffset; 12.5 is stored as "12.5".
        /// </summary>
        public void SetOffsetInMicroSeconds(double microseconds)
        {
            SetOffset("Offset_uS", LocalNumConverters.GetInvariantString(microseconds));
        }

        public void SetOffsetAddress(string address)
        {
            SetOffset("Offset_Address", address);
        }

        public void SetOffsetIdentifier(string identifier)
        {
            SetOffset("Identifier", identifier);
        }

        /// <summary>
        /// When several offset coordinates are present, the earlier one in this chain wins; a
        /// location holding both Offset_Bits and Offset_Words reports the bits coordinate. Null is
        /// returned when none of the six names is present.
        /// </summary>
        private IPackageCoordinate GetOffset()
        {
            IPackageCoordinate packageCoordinate = null;
            if (this.Coordinates.ContainsKey("Offset_Bits"))
            {
                packageCoordinate = this.Coordinates["Offset_Bits"];
            }
            else
            {
                if (this.Coordinates.ContainsKey("Offset_Bytes"))
                {
                    packageCoordinate = this.Coordinates["Offset_Bytes"];
                }
                else
                {
                    if (this.Coordinates.ContainsKey("Offset_Words"))
                    {
                        packageCoordinate = this.Coordinates["Offset_Words"];
                    }
                    else
                    {
                        if (this.Coordinates.ContainsKey("Offset_Address"))
                        {
                            packageCoordinate = this.Coordinates["Offset_Address"];
                        }
                        else
                        {
                            if (this.Coordinates.ContainsKey("Offset_uS"))
                            {
                                packageCoordinate = this.Coordinates["Offset_uS"];
                            }
                            else
                            {
                                if (this.Coordinates.ContainsKey("Identifier"))
                                {
                                    packageCoordinate = this.Coordinates["Identifier"];
                                }
                                else
                                {
                                    packageCoordinate = null;
                                }
                            }
                        }
                    }
                }
            }
            return packageCoordinate;
        }

        /// <summary>
        /// These concrete-typed overloads cast up and forward, so every offset write goes through
        /// the single interface overload.
        /// </summary>
        private void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            SetOffset(Offset as IPackageCoordinate);
        }

        private void SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            SetOffset(Offset as IPackageCoordinate);
        }

        /// <summary>
        /// A null argument throws ArgumentNullException, and a coordinate implementing none of the
        /// six offset interfaces throws InvalidPackageCoordinateTypeException.
        /// </summary>
        private void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null) { throw new ArgumentNullException("newOffset"); }

            // Check that this is a valid offest value
            bool isOffsetBitsCoordinate = (newOffset as IOffsetBitsPackageCoordinate != null);
            bool isOffsetBytesCoordinate = (newOffset as IOffsetBytesPackageCoordinate != null);
            bool isOffsetWordsCoordinate = (newOffset as IOffsetWordsPackageCoordinate != null);
            bool isOffsetMacAddressCoordinate = (newOffset as IOffsetAddressPackageCoordinate != null);
            bool isOffsetMicroSecondCoordinate = (newOffset as IOffsetMicroSecondPackageCoordinate != null);
            bool isOffsetIdentifierCoordinate = (newOffset as IOffsetIdentifierPackageCoordinate != null);
            if (!isOffsetBitsCoordinate && !isOffsetBytesCoordinate
                && !isOffsetWordsCoordinate && !isOffsetMacAddressCoordinate && !isOffsetMicroSecondCoordinate && !isOffsetIdentifierCoordinate)
            {
                throw new InvalidPackageCoordinateTypeException(
                    string.Format(System.Globalization.CultureInfo.InstalledUICulture,
                      "Not a 'Bits' or 'Words' coordinate"));
            }

            // get the new coordinate values, and upate the coordinate
            if ((newOffset as IOffsetBitsPackageCoordinate) != null)
            {
                // Branches are tried in the order bits, bytes, words, address, microseconds,
                // identifier, so an object implementing several interfaces is stored under the
                // first match. Bits, bytes and words values go through int.Parse, which throws
                // FormatException on text such as "1.5"; a bits coordinate with Value "16" becomes
                // SetOffsetInBits(16).
                SetOffsetInBits(int.Parse(newOffset.Value));
            }
            else
            {
                if ((newOffset as IOffsetBytesPackageCoordinate) != null)
                {
                    SetOffsetInBytes(int.Parse(newOffset.Value));
                }
                else
                {
                    if ((newOffset as IOffsetWordsPackageCoordinate) != null)
                    {
                        SetOffsetInWords(int.Parse(newOffset.Value));
                    }
                    else
                    {
                        if ((newOffset as IOffsetAddressPackageCoordinate) != null)
                        {
                            // The address text is stored unchanged, with no parsing.
                            SetOffsetAddress(newOffset.Value);
                        }
                        else
                        {
                            if ((newOffset as IOffsetMicroSecondPackageCoordinate) != null)
                            {
                                SetOffsetInMicroSeconds(LocalNumConverters.GetDoubleFromInvariantString(newOffset.Value));
                            }
                            else
                            {
                                // Only identifier coordinates reach this branch, because the check
                                // above has already rejected every other type.
                                SetOffsetIdentifier(newOffset.Value);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Minor Frame
        /// <summary>
        /// Null is a valid value here; both accessors hand straight on to GetMinorFrame and
        /// SetMinorFrame.
        /// </summary>
        public int? MinorFrame
        {
            get
            {
                return GetMinorFrame();
            }

            set
            {
                SetMinorFrame(value);
            }
        }
        #endregion
        #endregion
    }
}
