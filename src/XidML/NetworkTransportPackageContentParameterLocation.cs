/*
 * A parameter location inside a network-transport package, whose offset is held as one coordinate
 * named Offset_Bits or Offset_Bytes. Reading Offset looks in Coordinates for Offset_Bits first and
 * then for Offset_Bytes. Writing accepts a bits or bytes coordinate object, parses its value as an
 * int and routes it to SetOffsetInBits or SetOffsetInBytes, which pass an element name and the
 * value text to a two-argument SetOffset. AddNewOffset writes a coordinate's XML directly into the
 * location, replacing a child of the same name or appending one.
 */
using System;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    internal class NetworkTransportPackageContentParameterLocation : ParameterPackageContentLocation, INetworkTransportPackageContentParameterLocation
    {
        #region Constants
        /// <summary>
        /// The descriptor supplies the default XML for the parameterless constructor; as a field
        /// initializer it exists before any constructor body runs.
        /// </summary>
        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();
        #endregion

        #region Construction

        internal NetworkTransportPackageContentParameterLocation()
            : base()
        {
            string initialXML = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.NetworkTransport).GetDefaultXML();
            this.InitialiseWithXML(initialXML);
        }

        internal NetworkTransportPackageContentParameterLocation(string xml)
            : base()
        {
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// Unlike the other two constructors, this one sets the coordinate count to 1 before
        /// validating, and it requires the navigator's node to be a Location element.
        /// </summary>
        internal NetworkTransportPackageContentParameterLocation(System.Xml.XPath.XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            SetLocationCoordinateCount(1); // This package component has 1 coordinate

            IXVIVEL.XML.XMLNavigatorHelper helper = new IXVIVEL.XML.XMLNavigatorHelper();
            helper.SaveState(navigator);

            System.Xml.XPath.XPathNodeIterator iterator = navigator.Select(".");
            if ((iterator.Count == 0) || (iterator.Current.Name != "Location"))
            {
                throw new XidMLProcessingException();
            }

            helper.ResetState(navigator);

            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        #endregion

        #region Base Packages

        #region Offset

        /// <summary>
        /// The getter returns null when neither offset coordinate exists; the setter accepts only
        /// bits or bytes coordinates and throws for anything else.
        /// </summary>
        public override IPackageCoordinate Offset
        {
            get
            {
                IPackageCoordinate offset = null;
                this.GetOffset(out offset);
                return offset;
            }
            set
            {
                this.SetOffset(value);
            }
        }

        /// <summary>
        /// Example: SetOffsetInBits(96) writes the text "96" under the name Offset_Bits.
        /// </summary>
        public void SetOffsetInBits(int bits)
        {
            this.SetOffset("Offset_Bits", bits.ToString());
        }

        public void SetOffsetInBytes(int bytes)
        {
            this.SetOffset("Offset_Bytes", bytes.ToString());
        }

        #endregion    

        #endregion

        #region Internal / Protected

        protected bool GetOffset(out IPackageCoordinate offset)
        {

            bool foundOffset = true;

            // When both entries are present, Offset_Bits wins; Offset_Bytes is consulted only when
            // there is no bits entry.
            if (this.Coordinates.ContainsKey("Offset_Bits"))
            {
                offset = this.Coordinates["Offset_Bits"];
            }
            else if (this.Coordinates.ContainsKey("Offset_Bytes"))
            {
                offset = this.Coordinates["Offset_Bytes"];
            }
            else
            {
                offset = null;
                return false;
            }
            return foundOffset;
        }

        protected void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            this.SetOffset(Offset as IPackageCoordinate);
        }

        protected void SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            this.SetOffset(Offset as IPackageCoordinate);
        }

        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // Only OffsetBitsPackageCoordinate and OffsetBytesPackageCoordinate pass this check;
            // any other coordinate type raises InvalidPackageCoordinateTypeException.
            bool validType =
                (newOffset is OffsetBitsPackageCoordinate)
                || (newOffset is OffsetBytesPackageCoordinate);

            if (!validType)
            {
                throw new InvalidPackageCoordinateTypeException();
            }

            // Safe.  Tested above.
            if (newOffset is IOffsetBitsPackageCoordinate)
            {
                this.SetOffsetInBits(int.Parse(newOffset.Value));
            }
            else
            {
                this.SetOffsetInBytes(int.Parse(newOffset.Value));
            }
        }

        protected bool AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // A null or empty Name is rejected because the name forms the child XPath; for
            // example, Name "Offset_Bits" selects "./Offset_Bits".
            if ((newOffset.Name == null) || (newOffset.Name.Length == 0))
            {
                throw new InvalidPackageCoordinateNameException();
            }

            bool foundSlot = false;

            // Check to see if the coordinate exists...
            IXidMLNode LocalRootNode = this.GetRootXidMLNode();
            IXidMLNode NewNode = (newOffset as XidMLObject).GetRootXidMLNode();
            string NodeXPath = "./" + newOffset.Name;
            IXidMLNode CoordinateNode = LocalRootNode.SelectSingleNode(NodeXPath);

            // ...if it does then replace...
            if (CoordinateNode != null)
            {
                CoordinateNode.ReplaceSelf(NewNode);
                foundSlot = true;
            }
            else // ...if it doesn't then insert in the correct place
            {
                LocalRootNode.AppendChild(NewNode);
                foundSlot = true;
            }

            if (foundSlot)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                this.Coordinates[newOffset.Name] = newOffset;
            }

            return foundSlot;
        }

        #endregion
    }
}
