namespace IXVIVEL.XidML
{
    using System;
    using System.Collections.Generic;
    using System.Xml.XPath;
    using IXVIVEL.XML;

    /// <summary>
    /// Provide location information for a parameter inside a MIL-STD-1553 package.
    /// Location can be designated in terms of OffsetBits or OffsetWords.
    /// </summary>
    internal class MILSTD1553PackageContentParameterLocation : ParameterPackageContentLocation, IMILSTD1553PackageContentParameterLocation
    {
        /// <summary>
        /// The descriptor supplies the default XML for a MIL-STD-1553 location.
        /// </summary>
        private readonly IXVIVEL.XidML.Descriptors.IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor =
            IXVIVEL.XidML.Descriptors.XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        public MILSTD1553PackageContentParameterLocation()
        {
            // The parameterless form takes its starting XML from the descriptor instead of a
            // literal string.
            string xml = this.mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.MILSTD1553MessageBCToRT).GetDefaultXML();
            this.InitialiseWithXML(xml);
        }

        public MILSTD1553PackageContentParameterLocation(string xml)
        {
            // The coordinate count is set before the XML is loaded, so parsing expects a single
            // coordinate; the parameterless constructor skips this call.
            this.SetLocationCoordinateCount(1);

            this.InitialiseWithXML(xml);
        }

        public MILSTD1553PackageContentParameterLocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            this.SetLocationCoordinateCount(1);

            var xmlHelper = new XMLNavigatorHelper();
            xmlHelper.SaveState(navigator);

            // Selecting "." checks the current node's name through the iterator; an empty
            // selection is rejected along with any name other than Location.
            var i = navigator.Select(".");
            if (i.Count == 0 || i.Current.Name != "Location")
            {
                throw new XidMLProcessingException();
            }

            // State is reset before OuterXml is read so the copy starts from the node that was
            // validated.
            xmlHelper.ResetState(navigator);

            this.InitialiseWithXML(navigator.OuterXml);

            xmlHelper.ResetState(navigator);
        }

        /// <inheritdoc/>
        public override IPackageCoordinate Offset
        {
            get
            {
                return this.GetOffset();
            }

            set
            {
                this.SetOffset(value);
            }
        }

        /// <summary>
        /// Gets the offset for this parameter as implied by the XML representation
        /// of this object.
        /// </summary>
        /// <returns>An <see cref="IPackageCoordinate"/> representation of the offset.</returns>
        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;
            // Bits win over words: when both coordinates exist, the offset read is always the bit
            // offset.
            if (this.Coordinates.ContainsKey("Offset_Bits"))
            {
                offset = this.Coordinates["Offset_Bits"];
            }
            else if (this.Coordinates.ContainsKey("Offset_Words"))
            {
                offset = this.Coordinates["Offset_Words"];
            }

            return offset;
        }

        /// <summary>
        /// Sets the component offset in bits.
        /// </summary>
        /// <param name="bits">The new offset value, in bits.</param>
        public void SetOffsetInBits(int bits)
        {
            // The value is written with the current culture, since no culture is passed to
            // ToString.
            this.SetOffset("Offset_Bits", bits.ToString());
        }

        /// <summary>
        /// Set the component offset in words.
        /// </summary>
        public void SetOffsetInWords(int words)
        {
            this.SetOffset("Offset_Words", words.ToString());
        }

        /// <summary>
        /// Sets the offset for this parameter within the parent package.
        /// </summary>
        /// <param name="Offset">The new offset value.</param>
        protected bool SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            return this.SetOffset(Offset as IPackageCoordinate);
        }

        /// <summary>
        /// Sets the offset for this parameter within the parent package.
        /// </summary>
        /// <param name="Offset">The new offset value.</param>
        protected bool SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            return this.SetOffset(Offset as IPackageCoordinate);
        }

        protected bool SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new System.ArgumentNullException("newOffset");
            }

            // Only bit and word coordinates are accepted; any other coordinate type throws.
            bool isBitOffset = (newOffset as OffsetBitsPackageCoordinate) != null;
            bool isWordOffset = (newOffset as OffsetWordsPackageCoordinate) != null;
            if ((!isBitOffset) && (!isWordOffset))
            {
                throw new InvalidPackageCoordinateTypeException();
            }

            bool replaced = true;

            // With no offset present yet, the new one is added; otherwise an existing offset is
            // replaced in place so a location never holds both kinds.
            if (this.Coordinates.Count == 0 ||
                !(this.Coordinates.ContainsKey("Offset_Bits") || this.Coordinates.ContainsKey("Offset_Words")))
            {
                // It doesn't exist, add it.
                replaced = this.AddNewOffset(newOffset);
            }
            else if (newOffset as OffsetBitsPackageCoordinate != null)
            {
                if (this.Coordinates.ContainsKey("Offset_Bits"))
                {
                    var xidMLNode1 = this.GetRootXidMLNode().SelectSingleNode("./Offset_Bits");
                    var xidMLNode2 = (newOffset as XidMLObject).GetRootXidMLNode();

                    // On a same-kind replace the element in this location's XML is swapped;
                    // Coordinates is rebuilt from the XML on each read.
                    xidMLNode1.ReplaceSelf(xidMLNode2);

                    replaced = true;
                }
                else
                {
                    if (this.Coordinates.ContainsKey("Offset_Words"))
                    {
                        var xidMLNode1 = this.GetRootXidMLNode().SelectSingleNode("./Offset_Words");
                        var xidMLNode2 = (newOffset as XidMLObject).GetRootXidMLNode();

                        // Changing from words to bits swaps the XML node, so GetOffset reads the
                        // new kind.
                        xidMLNode1.ReplaceSelf(xidMLNode2);

                        replaced = true;
                    }
                }
            }
            else if (newOffset as OffsetWordsPackageCoordinate != null)
            {
                if (this.Coordinates.ContainsKey("Offset_Words"))
                {
                    var xidMLNode1 = this.GetRootXidMLNode().SelectSingleNode("./Offset_Words");
                    var xidMLNode2 = (newOffset as XidMLObject).GetRootXidMLNode();

                    xidMLNode1.ReplaceSelf(xidMLNode2);

                    replaced = true;
                }
                else
                {
                    if (this.Coordinates.ContainsKey("Offset_Bits"))
                    {
                        var xidMLNode1 = this.GetRootXidMLNode().SelectSingleNode("./Offset_Bits");
                        var xidMLNode2 = (newOffset as XidMLObject).GetRootXidMLNode();

                        // Changing from bits to words mirrors the branch above.
                        xidMLNode1.ReplaceSelf(xidMLNode2);

                        replaced = true;
                    }
                }
            }

            return replaced;
        }

        /// <summary>
        /// Adds a new location node to this object.
        /// </summary>
        /// <param name="newOffset">Node to add.</param>
        /// <returns>True if the node was added.</returns>
        protected bool AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new System.ArgumentNullException("newOffset");
            }

            // The name becomes both the XPath child name and the map key, so it must not be empty.
            if ((newOffset.Name == null) || (newOffset.Name.Length == 0))
            {
                throw new InvalidPackageCoordinateNameException();
            }

            bool added = false;

            // Add new...
            var xidMLNode = this.GetRootXidMLNode();
            var xidMLNode2 = (newOffset as XidMLObject).GetRootXidMLNode();

            string xPathForNodeNameToAdd = "./"+newOffset.Name;
            // A same-named child left in the XML is replaced instead of duplicated.
            IXidMLNode existingnewOffsetNode = xidMLNode.SelectSingleNode(xPathForNodeNameToAdd);
            if (existingnewOffsetNode != null)
            {
                existingnewOffsetNode.ReplaceSelf(xidMLNode2);
                added = true;
            }
            else
            {
                xidMLNode.AppendChild(xidMLNode2);
                added = true;
            }

            if (added)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                this.Coordinates[newOffset.Name] = newOffset;
            }

            return added;
        }
    }
}
