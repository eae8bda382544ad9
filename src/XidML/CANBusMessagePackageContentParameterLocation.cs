/*
 * Wraps the Location element of a CAN bus message package and holds its offset as either an
 * Offset_Bytes or an Offset_Bits element. Reads go through the inherited Coordinates dictionary,
 * with Offset_Bytes checked before Offset_Bits. A write in the unit already present sets that
 * coordinate's Value. A write in the other unit deletes the old element, adds the new one before
 * Occurrences (or appends it at the end), then calls Update with the replaced coordinate. The
 * Offset setter sends typed coordinates to SetOffsetInBits or SetOffsetInBytes after parsing their
 * Value as an int.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    internal class CANBusMessagePackageContentParameterLocation : ParameterPackageContentLocation, ICANBusMessagePackageContentParameterLocation
    {
        /// <summary>
        /// Supplies the default CAN bus Location XML that the parameterless constructor loads.
        /// </summary>
        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        #region [ Construction ]

        internal CANBusMessagePackageContentParameterLocation()
        {
            string xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.CANBusMesage).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Ctor - Generally only used by the XidMLFactory and ourselves and initialised with an XML string.
        /// </summary>
        /// <param name="xml"></param>
        internal CANBusMessagePackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Ctor - duplicates the syntax of the  XML constructor.
        /// </summary>
        /// <param name="navigator"></param>
        internal CANBusMessagePackageContentParameterLocation(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // Ensure that we don't modify the navigators state by saving it now, and restoring it after we have initialised
            XMLNavigatorHelper navigatorHelper = new XMLNavigatorHelper();
            navigatorHelper.SaveState(navigator);

            // Ensure that we are dealing with the expected Xid type
            XPathNodeIterator iterator = navigator.Select(".");
            // Rejects a navigator that is not on a Location element before any XML is read, so a
            // wrong element never reaches InitialiseWithXML.
            if ((iterator.Count == 0) || (iterator.Current.Name != "Location"))
            {
                throw new XidMLProcessingException("Nota 'Location' element");
            }

            // Restores the saved position before OuterXml is read, so the XML comes from the node
            // that was saved. It is restored again afterwards so the caller's navigator ends where
            // it started.
            navigatorHelper.ResetState(navigator);

            // Initialise with the XML - ensure that we use the navigator's OuterXML to initialise XidMLObject. 
            InitialiseWithXML(navigator.OuterXml);

            navigatorHelper.ResetState(navigator);
        }

        #endregion

        #region [ ICANBusMessagePackageContentParameterLocation ]

        /// <summary>
        /// The getter returns null when neither offset element exists. The setter accepts only bits
        /// or bytes coordinates.
        /// </summary>
        public override IPackageCoordinate Offset
        {
            get { return GetOffset(); }
            set { SetOffset(value); }
        }

        /// <summary>
        /// Set the offset in bits.
        /// </summary>
        /// <param name="bits"></param>
        public void SetOffsetInBits(int bits)
        {
            // Buffer the current and new value objects
            IDictionary<string, IPackageCoordinate> originalValues = new Dictionary<string, IPackageCoordinate>();
            // Only this branch keeps the element and changes its text, and it makes no Update call
            // with original values. Switching units goes through the else-if branch instead.
            if (Coordinates.ContainsKey("Offset_Bits"))
            {
                Coordinates["Offset_Bits"].Value = bits.ToString();
            }
            else if (Coordinates.ContainsKey("Offset_Bytes"))
            {
                // The old coordinate is recorded under its Name before its node is deleted, so
                // Update can still be given what was replaced.
                originalValues.Add(Coordinates["Offset_Bytes"].Name, Coordinates["Offset_Bytes"]);

                IXidMLNode rootNode = GetRootXidMLNode();
                // Tracing an example: with Offset_Bytes holding 2, SetOffsetInBits(16) deletes
                // that element and writes 16 as Offset_Bits. The number is stored exactly as
                // given, with no conversion between bytes and bits.
                IXidMLNode removeValueNode = rootNode.SelectSingleNode("./Offset_Bytes");
                if (removeValueNode != null)
                {
                    // Remove the existing offset node
                    removeValueNode.DeleteSelf();

                    // Preserve the element sequence by appending  or inserting 
                    IXidMLNode occurrenceNode = rootNode.SelectSingleNode("./Occurrences");
                    // Inserting before Occurrences keeps the offset element ahead of it. When
                    // there is no Occurrences child, the offset becomes the last child instead.
                    if (occurrenceNode != null)
                    {
                        occurrenceNode.InsertBefore("Offset_Bits", bits.ToString());
                    }
                    else
                    {
                        rootNode.AppendChild("Offset_Bits", bits.ToString());
                    }
                }
                else
                {
                    throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Offset_Bytes' element expected"));
                }

                Update(originalValues);
            }
            else
            {
                // Throws when neither offset element exists, so this method never creates an
                // offset from nothing.
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Offset_uS' element expected"));
            }
        }

        /// <summary>
        /// Mirrors SetOffsetInBits with the two element names swapped. The argument is written
        /// unchanged as the Offset_Bytes text.
        /// </summary>
        public void SetOffsetInBytes(int words)
        {
            IDictionary<string, IPackageCoordinate> originalValues = new Dictionary<string, IPackageCoordinate>();
            if (Coordinates.ContainsKey("Offset_Bytes"))
            {
                Coordinates["Offset_Bytes"].Value = words.ToString();
            }
            else if (Coordinates.ContainsKey("Offset_Bits"))
            {
                originalValues.Add(Coordinates["Offset_Bits"].Name, Coordinates["Offset_Bits"]);

                IXidMLNode rootNode = GetRootXidMLNode();
                IXidMLNode removeValueNode = rootNode.SelectSingleNode("./Offset_Bits");
                if (removeValueNode != null)
                {
                    // Remove the existing offset element
                    removeValueNode.DeleteSelf();

                    // Preserve the element sequence
                    IXidMLNode occurrenceNode = rootNode.SelectSingleNode("./Occurrences");
                    if (occurrenceNode != null)
                    {
                        occurrenceNode.InsertBefore("Offset_Bytes", words.ToString());
                    }
                    else
                    {
                        rootNode.AppendChild("Offset_Bytes", words.ToString());
                    }
                }
                else
                {
                    throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Offset_Bytes' element expected"));
                }

                Update(originalValues);
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Offset_Bits' element expected"));
            }
        }

        #endregion

        #region [ Implementation ]

        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;
            // Bytes is tested first, so if both elements were present the Offset_Bytes coordinate
            // would be returned.
            if (Coordinates.ContainsKey("Offset_Bytes"))
            {
                offset = Coordinates["Offset_Bytes"];
            }
            else if (Coordinates.ContainsKey("Offset_Bits"))
            {
                offset = Coordinates["Offset_Bits"];
            }
            else
            {
                offset = null;
            }
            return offset;
        }

        protected void SetOffset(OffsetBytesPackageCoordinate offset)
        {
            // The cast makes overload resolution pick the IPackageCoordinate version. Without it,
            // this method would call itself forever.
            SetOffset((IPackageCoordinate)offset);
        }

        protected void SetOffset(OffsetBitsPackageCoordinate offset)
        {
            SetOffset((IPackageCoordinate)offset);
        }

        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // Bits is recognised by its interface, while bytes is recognised only by the concrete
            // OffsetBytesPackageCoordinate class.
            bool bits = (newOffset is IOffsetBitsPackageCoordinate);
            bool bytes = (newOffset is OffsetBytesPackageCoordinate);

            if (!bits && !bytes)
            {
                throw new InvalidPackageCoordinateTypeException(String.Format(CultureInfo.InstalledUICulture,
                                                                              "Not a 'Bits' or 'Bytes' coordinate"));
            }

            // Add depending on type
            if ((newOffset is IOffsetBitsPackageCoordinate))
            {
                // int.Parse uses the current culture. It throws FormatException for non-integer
                // text and OverflowException for values outside the int range.
                SetOffsetInBits(int.Parse(newOffset.Value));
            }
            else
            {
                SetOffsetInBytes(int.Parse(newOffset.Value));
            }
        }

        protected bool AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }
            // The Name is later used as an XPath step, so it must be a non-empty element name.
            if (newOffset.Name == null || newOffset.Name.Length == 0)
            {
                throw new InvalidPackageCoordinateNameException("No-zero-length strings");
            }

            // Add the new element
            bool result = false;
            IXidMLNode rootNode = GetRootXidMLNode();
            // newOffset must derive from XidMLObject; otherwise the as cast gives null and this
            // call throws.
            IXidMLNode newNode = (newOffset as XidMLObject).GetRootXidMLNode();

            // For example, a Name of Offset_Bits gives "./Offset_Bits". An element with the same
            // name is replaced in place; otherwise the new one is appended, so result is true
            // whenever execution gets this far.
            string xpathQuery = "./" + newOffset.Name;
            IXidMLNode existingCoordinate = rootNode.SelectSingleNode(xpathQuery);

            if (existingCoordinate != null)
            {
                // Replace
                existingCoordinate.ReplaceSelf(newNode);
                result = true;
            }
            else
            {
                // Add
                rootNode.AppendChild(newNode);
                result = true;
            }

            if (result)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                Coordinates[newOffset.Name] = newOffset;
            }
            return result;
        }
        #endregion
    }
}
