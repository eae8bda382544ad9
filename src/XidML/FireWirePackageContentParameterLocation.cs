using System;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XML;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Wraps a 'Location' element whose only expected coordinate is 'Offset_Words'; the offset is
    /// read and written through the Coordinates cache that the base class keeps for it.
    /// </summary>
    internal class FireWirePackageContentParameterLocation : ParameterPackageContentLocation, IFireWirePackageContentParameterLocation
    {
        /// <summary>
        /// Resolved once per instance and used only by the parameterless constructor to fetch the
        /// FireWire default location XML.
        /// </summary>
        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        #region Constructors
        /// <summary>
        /// Constructs a new instance of this class using the default XidML.
        /// </summary>
        /// <remarks>
        /// <para>For internal use only.</para>
        /// </remarks>
        internal FireWirePackageContentParameterLocation()
        {
            // The default XML must already carry an 'Offset_Words' coordinate, otherwise the int
            // overload of SetOffset throws on the first write.
            string XML = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.Firewire).GetDefaultXML();
            InitialiseWithXML(XML);
        }

        /// <summary>
        /// Constructs a new instance of this class using the supplied XML fragment
        /// </summary>
        /// <param name="xml">A string containing an XML fragment to be used as the
        /// underlying XML stucture of this object</param>
        /// <remarks>
        /// <para>For internal use only.</para>
        /// </remarks>
        internal FireWirePackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Constructs a new instance of this class using the supplied <see cref="System.Xml.XPath.XPathNavigator"/>
        /// </summary>
        /// <param name="navigator">The starting <see cref="System.Xml.XPath.XPathNavigator"/>.</param>
        /// <remarks>
        /// <para>For internal use only.</para>
        /// </remarks>
        internal FireWirePackageContentParameterLocation(XPathNavigator navigator)
        {
            // Checked up front because SaveState and Select would otherwise fail on a null
            // navigator with a less useful error.
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            // preserve the navigator state
            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            // The caller's navigator is shared, so its position is saved here and restored after
            // each step that may move it.
            navHelper.SaveState(navigator);

            // Check that the navigator is at the right point
            XPathNodeIterator iterator = navigator.Select(".");
            // Only a navigator that sits on a 'Location' element is accepted; any other element or
            // an empty selection is rejected before any XML is copied.
            if ((iterator.Count == 0) ||
                (iterator.Current.Name != "Location"))
            {
                throw new XidMLProcessingException(
                    string.Format(CultureInfo.InstalledUICulture, "Not a \'Location\' element"));
            }
            // restore the navigator state
            navHelper.ResetState(navigator);

            // The object is built from a copy of the outer XML, so later edits do not touch the
            // caller's document.
            InitialiseWithXML(navigator.OuterXml);

            // restore the navigator state
            navHelper.ResetState(navigator);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets this packet content location's <see cref="IPackageCoordinate"/>
        /// </summary>
        public override IPackageCoordinate Offset
        {
            get
            {
                // Returns null rather than throwing when the element has no 'Offset_Words'
                // coordinate.
                return GetOffset();
            }

            set
            {
                // Any coordinate type other than the words type is rejected by the overload this
                // calls.
                SetOffset(value);
            }
        }

        /// <summary>
        /// Sets the value of the existing 'Offset_Words' coordinate.
        /// An exception is thrown if the coordinate does not exist.
        /// </summary>
        /// <param name="words">Number of words for 'OffsetWords' element</param>
        public void SetOffset(int words)
        {
            // does it exist?
            if (this.Coordinates.ContainsKey("Offset_Words"))
            {
                // Only updates an existing coordinate and never creates one. The value is written
                // with the current culture's integer formatting.
                this.Coordinates["Offset_Words"].Value = words.ToString();
            }
            else
            {
                // Thrown rather than adding the element, so a location loaded without an offset
                // stays without one.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'Offset_Words' element expected"));
            }
        }
        #endregion

        #region Node Handling Methods
        /// <summary>
        /// Returns the <see cref="IScalarPackageCoordinate"/> associated 
        /// with the 'Offset' element or null if one does not exist.
        /// </summary>
        protected IPackageCoordinate GetOffset()
        {
            // The else branch repeats the null, so the result is null exactly when the key is
            // absent.
            IPackageCoordinate foundCoordinate = null;

            // does it exist?
            if (this.Coordinates.ContainsKey("Offset_Words"))
            {
                foundCoordinate = this.Coordinates["Offset_Words"];
            }
            else
            {
                foundCoordinate = null;
            }
            return foundCoordinate;
        }

        /// <summary>
        /// Sets the 'Offset' element to have the value specified by <paramref name="newOffset"/>
        /// </summary>
        /// <param name="Offset">An <see cref="OffsetWordsPackageCoordinate"/> specifying the new <see cref="OffsetWordsPackageCoordinate"/> value</param>
        protected void SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            // The cast picks the IPackageCoordinate overload; without it this call would recurse
            // into itself.
            SetOffset((IPackageCoordinate)Offset);
        }

        /// <summary>
        /// Sets the 'Offset' element to have the value specified by <paramref name="newOffset"/>
        /// </summary>
        /// <param name="newOffset">An <see cref="OffsetWordsPackageCoordinate"/> specifying the new <see cref="OffsetWordsPackageCoordinate"/> value</param>
        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // check type
            if (!(newOffset is OffsetWordsPackageCoordinate))
            {
                // Only 'Offset_Words' is supported here, so a bits or bytes coordinate cannot be
                // stored silently under the wrong name.
                throw new InvalidPackageCoordinateTypeException(
                    string.Format(CultureInfo.InstalledUICulture, "Not a \'Words\' coordinate"));
            }

            // The coordinate's value must be a plain integer string. A non-numeric value makes
            // Int32.Parse throw before the XML is changed.
            SetOffset(Int32.Parse(newOffset.Value));
        }

        /// <summary>
        /// Adds a <see cref="IPackageCoordinate"/> setting it to be the value specified
        /// by <paramref name="newOffset"/>. The new coordinate is appended to the existing content
        /// any existing coordinates with the same name are replaced.
        /// </summary>
        /// <param name="newOffset">The new <see cref="IPackageCoordinate"/>.</param>
        protected void AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // The name becomes an XPath step and a dictionary key, so an empty name would build an
            // invalid path ("./").
            if ((newOffset.Name == null) || (newOffset.Name.Length == 0))
            {
                throw new InvalidPackageCoordinateNameException(
                    string.Format(CultureInfo.InstalledUICulture, "No zero-length strings"));
            }

            // whether to update the helper object cache - initialise as false.
            bool bDoUpdate = false;

            IXidMLNode rootNode = GetRootXidMLNode();
            // The 'as' cast assumes the coordinate is a XidMLObject; any other implementation
            // gives a null reference here.
            IXidMLNode newCoordinateNode = ((newOffset as XidMLObject).GetRootXidMLNode());

            // does it exist?
            string xpath = "./" + newOffset.Name;
            IXidMLNode existingNode = rootNode.SelectSingleNode(xpath);

            if (existingNode != null)
            {
                // An existing element with the same name is replaced in place, which keeps its
                // position among its siblings.
                existingNode.ReplaceSelf(newCoordinateNode);
                bDoUpdate = true;
            }
            else
            {
                rootNode.AppendChild(newCoordinateNode);
                bDoUpdate = true;
            }

            if (bDoUpdate)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                this.Coordinates[newOffset.Name] = newOffset;
            }
        }

        #endregion
    }
}
