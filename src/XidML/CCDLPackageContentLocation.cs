using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XidML.Packages;
using System;
using System.Collections.Generic;
using IXVIVEL.XML;
using System.Xml.XPath;
using System.Globalization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// The position of a parameter inside a CCDL package. The only offset form is Offset_Bits.
    /// </summary>
    internal class CCDLPackageContentLocation : ParameterPackageContentLocation, ICCDLPackageContentLocation
    {
        #region [ Member Data ]
        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();
        #endregion 
        #region [ Construction ]

        internal CCDLPackageContentLocation()
        {
            // String.Format with no arguments still parses braces in the XML, so a brace in the
            // default XML would throw FormatException.
            string xml = String.Format(mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(IXVIVEL.Common.DataTypes.PackageTypes.CCDL).GetDefaultXML());
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Ctor - Generally only used by the XidMLFactory and ourselves and initialised with an XML string.
        /// </summary>
        /// <param name="xml"></param>
        internal CCDLPackageContentLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Ctor - duplicates the syntax of the  XML constructor.
        /// </summary>
        /// <param name="navigator"></param>
        internal CCDLPackageContentLocation(XPathNavigator navigator)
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
            // Current is the context node here, because MoveNext has not been called on the
            // iterator.
            if ((iterator.Count == 0) || (iterator.Current.Name != "Location"))
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InstalledUICulture, "Not a 'Location' element"));
            }

            navigatorHelper.ResetState(navigator);

            // Initialise with the XML - ensure that we use the navigator's OuterXML to initialise XidMLObject. 
            InitialiseWithXML(navigator.OuterXml);
            navigatorHelper.ResetState(navigator);
        }
        #endregion

        #region [ ICCDLPackageContentLocation ]

        public override IPackageCoordinate Offset
        {
            get { return GetOffset(); }
            set { SetOffset(value); }
        }

        /// <summary>
        /// Set the offset in bits.
        /// </summary>
        /// <param name="bits"></param>
        public void SetOffset(int bits)
        {
            if (Coordinates.ContainsKey("Offset_Bits"))
            {
                Coordinates["Offset_Bits"].Value = bits.ToString();
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture,"'Offset_Bits' element expected"));
            }
        }

        #endregion

        #region [ Implementation ]

        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;
            if (Coordinates.ContainsKey("Offset_Bits"))
            {
                offset = Coordinates["Offset_Bits"];
            }
            else
            {
                offset = null;
            }
            return offset;
        }

        protected void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            SetOffset((IPackageCoordinate)Offset);
        }

        protected void SetOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // Only the concrete OffsetBitsPackageCoordinate class is accepted, even though the
            // message also mentions Word.
            if (!(newOffset is OffsetBitsPackageCoordinate))
            {
                throw new InvalidPackageCoordinateTypeException(String.Format(CultureInfo.InstalledUICulture, "Not a 'Bits' or 'Word' coordinate"));
            }

            // Add
            SetOffset(int.Parse(newOffset.Value));
        }

        protected void AddNewOffset(IPackageCoordinate newOffset)
        {
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            if ((newOffset.Name == null) || (newOffset.Name.Length == 0))
            {
                throw new InvalidPackageCoordinateNameException(String.Format(CultureInfo.InstalledUICulture, "No zero-length strings"));
            }

            // Add the new element
            bool result = false;
            IXidMLNode rootNode = GetRootXidMLNode();
            IXidMLNode newNode = (newOffset as XidMLObject).GetRootXidMLNode();

            // The name is placed into the XPath without quoting, so it has to be a valid element
            // name.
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
        }

        #endregion

    }
}
