/*
 * Holds where a parameter sits inside a CAIS package, as a Location XML element whose offset is
 * given either in bits or as an Offset_uS element. Reads go through the base class's Coordinates
 * dictionary, and GetOffset prefers the bits coordinate when both exist. A write either updates
 * the existing coordinate's Value in place or, when only the other unit is present, swaps units. A
 * swap deletes the other element, inserts the new one ahead of any Occurrences element and passes
 * the removed coordinate to Update. A location with neither offset element cannot be given one
 * through SetOffsetInBits or SetOffsetInMicroSeconds, which throw instead.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    internal class CAISPackageContentParameterLocation : ParameterPackageContentLocation, ICAISPackageContentParameterLocation
    {
        // Descriptor that can provide defaults
        readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        /// <summary>
        /// Builds the default CAIS Location XML supplied by the package-part descriptor.
        /// </summary>
        public CAISPackageContentParameterLocation()
        {
            string initString = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.CAIS).GetDefaultXML();
            InitialiseWithXML(initString);
        }
        internal CAISPackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Accepts only a navigator positioned on the element named by commonLocationName. Its
        /// position is saved and reset around reading OuterXml, so the caller's navigator ends
        /// where it started.
        /// </summary>
        internal CAISPackageContentParameterLocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);
            {
                XPathNodeIterator navIter = navigator.Select(".");
                if (navIter.Count == 0 || navIter.Current.Name != commonLocationName)
                {
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Location' element"));
                }
            }
            navHelper.ResetState(navigator);
            InitialiseWithXML(navigator.OuterXml);
            navHelper.ResetState(navigator);
        }

        /// <summary>
        /// Access for the location Offset property
        /// </summary>
        public override IPackageCoordinate Offset
        {
            // Returns null when the location has no offset coordinate of either kind.
            get { return GetOffset(); }
            set { SetOffset(value); }
        }

        #region ICAISPackageContentParameterLocation interface methods

        /// <summary>
        /// Set the location offset for a parameter packed into a CAIS package to the specified number of bits
        /// </summary>
        /// <param name="bits">Zero based offset of the parameter within the package</param>
        public void SetOffsetInBits(int bits)
        {
            // Collects the coordinate being replaced, so Update can be told which entry has left
            // the XML.
            IDictionary<string, IPackageCoordinate> CoordinatesToRemove = new Dictionary<string, IPackageCoordinate>();
            if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
            {
                Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName].Value = bits.ToString();
            }
            else
            {
                // Switching units: when Offset_uS is present it is deleted, and an element holding
                // the bits value takes its place.
                if (Coordinates.ContainsKey("Offset_uS"))
                {
                    CoordinatesToRemove.Add(Coordinates["Offset_uS"].Name, Coordinates["Offset_uS"]);

                    IXidMLNode rootNode = GetRootXidMLNode();

                    // Find the offset
                    IXidMLNode offsetNode = rootNode.SelectSingleNode("./Offset_uS");

                    if (offsetNode != null)
                    {
                        // Remove the offset
                        offsetNode.DeleteSelf();

                        // Add in the bits coordinate
                        IXidMLNode occNode = rootNode.SelectSingleNode("./Occurrences");
                        if (occNode != null)
                        {
                            // Puts the new offset ahead of any Occurrences element; without one,
                            // it goes last among the children.
                            occNode.InsertBefore(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName, bits.ToString());
                        }
                        else
                        {
                            rootNode.AppendChild(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName, bits.ToString());
                        }
                        Update(CoordinatesToRemove);
                    }
                    else
                    {
                        // Coordinates lists Offset_uS, but the XML has no such child element.
                        throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_uS' element expected"));
                    }
                }
                else
                {
                    // Neither kind of offset exists, so the method throws rather than creating
                    // one.
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_uS' element expected"));
                }
            }
        }

        /// <summary>
        /// Set the location offset for a parameter packed into a CAIS package to the specified number of microseconds
        /// </summary>
        /// <param name="words">Zero based offset of the parameter within the package</param>
        public void SetOffsetInMicroSeconds(int words)
        {
            // The parameter holds the value written to Offset_uS. For example, a location holding
            // a bits offset of 64 that is called with 20 loses the bits element and gains an
            // Offset_uS element with text 20.
            IDictionary<string, IPackageCoordinate> CoordinatesToRemove = new Dictionary<string, IPackageCoordinate>();
            if (Coordinates.ContainsKey("Offset_uS"))
            {
                Coordinates["Offset_uS"].Value = words.ToString();
            }
            else
            {
                if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
                {
                    CoordinatesToRemove.Add(Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName].Name, Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName]);
                    IXidMLNode rootNode = GetRootXidMLNode();

                    // Find the bits
                    IXidMLNode bitsOffsetNode = rootNode.SelectSingleNode(XidMLFixedStrings.PackageCoordinateOffsetInBitsXPath);

                    if (bitsOffsetNode != null)
                    {
                        // Remove the offset
                        bitsOffsetNode.DeleteSelf();

                        // Add in the microseconds coordinate
                        IXidMLNode occNode = rootNode.SelectSingleNode("./Occurrences");
                        if (occNode != null)
                        {
                            occNode.InsertBefore("Offset_uS", words.ToString());
                        }
                        else
                        {
                            rootNode.AppendChild("Offset_uS", words.ToString());
                        }
                        Update(CoordinatesToRemove);
                    }
                    else
                    {
                        throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                    }
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
                }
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

            // When both coordinates are present, the bits one is returned.
            if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
            {
                offset = Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName];
            }
            else
                if (Coordinates.ContainsKey("Offset_uS"))
                {
                    offset = Coordinates["Offset_uS"];
                }
                else
                {
                    offset = null;
                }
            return offset;
        }


        /// <summary>
        /// Set the offset of the first occurrence of the Parameter within the package
        /// </summary>
        /// <param name="Offset">An OffsetMicroSecondPackageCoordinate object</param>
        protected void SetOffset(OffsetMicroSecondPackageCoordinate Offset)
        {
            SetOffset((IPackageCoordinate)Offset);
        }
        
        /// <summary>
        /// Set the offset 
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

            // Only the two concrete coordinate classes are accepted; any other implementation
            // throws before its Value is parsed.
            bool isBits = (newOffset as OffsetBitsPackageCoordinate != null);
            bool isMicroSeconds = (newOffset as OffsetMicroSecondPackageCoordinate != null);

            if (!isBits && !isMicroSeconds)
            {
                throw new InvalidPackageCoordinateTypeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Bits' or 'Microsecond' coordinate"));
            }

            // Dispatches on the bits interface, and anything else that passed the check above is
            // handled as microseconds. The Value text goes through int.Parse, so non-integer text
            // throws FormatException.
            if (newOffset as IOffsetBitsPackageCoordinate != null)
            {
                SetOffsetInBits(int.Parse(newOffset.Value));
            }
            else
            {
                SetOffsetInMicroSeconds(int.Parse(newOffset.Value));
            }
        }

        /// <summary>
        /// Add a new offset coordinate to the WordIndex
        /// </summary>
        /// <param name="newOffset"></param>
        /// <returns></returns>
        protected bool AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new System.ArgumentNullException("newOffset");
            }

            if (newOffset.Name == null || newOffset.Name.Length == 0)
            {
                throw new InvalidPackageCoordinateNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "No zero-length strings"));
            }

            bool Changed = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            // The coordinate must also be an XidMLObject, because its own root node is what gets
            // placed into this location's XML.
            IXidMLNode newNode = (newOffset as XidMLObject).GetRootXidMLNode();

            string newXPath = "./" + newOffset.Name;
            // Looks for an existing child with the coordinate's name, such as ./Offset_uS, and
            // replaces it rather than adding a duplicate.
            IXidMLNode existingNode = rootXidMLNode.SelectSingleNode(newXPath);

            if (existingNode != null)
            {
                // Already has a offset element
                existingNode.ReplaceSelf(newNode);
                Changed = true;

            }
            else
            {
                rootXidMLNode.AppendChild(newNode);
                Changed = true;
            }

            if (Changed)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                Coordinates[newOffset.Name] = newOffset;
            }
            // Both branches set Changed, so this returns true whenever no exception was thrown.
            return Changed;
        }
        #endregion
    }
}
