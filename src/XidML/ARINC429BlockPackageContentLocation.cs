using System.Collections.Generic;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Location of a parameter inside an ARINC 429 block package; only a bit offset is supported as
    /// its coordinate.
    /// </summary>
    internal class ARINC429BlockPackageContentLocation : ParameterPackageContentLocation, IARINC429BlockPackageContentLocation
    {
        // Descriptor that can provide defaults
        readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        internal ARINC429BlockPackageContentLocation()
        {
            // string.Format with a single argument returns the template unchanged unless it
            // contains brace characters, which would make it throw.
            string initString = string.Format(mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.ARINC429Block).GetDefaultXML());
            InitialiseWithXML(initString);
        }
        internal ARINC429BlockPackageContentLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal ARINC429BlockPackageContentLocation(XPathNavigator navigator) : base(navigator)
        {
            // base(navigator) has already run with this argument before this check executes.
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }

            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();
            navHelper.SaveState(navigator);
            {
                // Selecting "." positions on the current node only, so the name test checks this
                // node and not its children.
                XPathNodeIterator navIter = navigator.Select(".");
                if (navIter.Count == 0 || navIter.Current.Name != commonLocationName)
                {
                    throw new XidMLProcessingException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "Not a 'Location' element"));
                }
            }
            // Navigator state is restored before OuterXml is read and again afterwards, so the
            // caller's navigator ends where it started.
            navHelper.ResetState(navigator);
            InitialiseWithXML(navigator.OuterXml);
            navHelper.ResetState(navigator);
        }



        #region IARINC429BlockPackageContentLocation interface methods

        /// <summary>
        /// Set the the offset of the packed parameter in bits.
        /// </summary>
        /// <param name="bits">Zero based offset of the parameter within the package</param>
        public void SetOffset(int bits)
        {
            if (Coordinates.Count > 0)
            {
                // Once any coordinate exists, only an Offset_Bits entry is accepted; a location
                // holding some other coordinate throws instead of gaining a second one.
                if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
                {
                    // Initialised so do a conversion on the string value
                    Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName].Value = bits.ToString();
                }
                else
                {
                    // Thrown when coordinates exist but none is Offset_Bits, so this location
                    // never converts other coordinate kinds.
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
                IPackageCoordinate coordinate;
                // Returns null when there is no Offset_Bits coordinate; the boolean result is
                // ignored here.
                GetOffset(out coordinate);
                return coordinate;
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
        /// <param name="offset"></param>
        /// <returns>True on success</returns>
        protected bool GetOffset(out IPackageCoordinate offset)
        {
            // The false path returns early, so retVal is only ever returned as true.
            bool retVal = true;

            if (Coordinates.ContainsKey(XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName))
            {
                offset = Coordinates[XidMLFixedStrings.PackageCoordinateOffsetInBitsElementName];
            }
            else
            {
                offset = null;
                // Empty so return
                return false;
            }


            return retVal;
        }

        /// <summary>
        /// Set the offset of the first occurrence of the Parameter within the package
        /// </summary>
        /// <param name="Offset">An OffsetBitsPackageCoordinate object</param>
        protected void SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            // Casts to the interface overload so the type check and integer parse run in one
            // place.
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

            // Only bit offsets are accepted; a microsecond or other coordinate throws.
            bool isBits = (newOffset as IOffsetBitsPackageCoordinate != null);

            if (!isBits)
            {
                throw new InvalidPackageCoordinateTypeException();
            }

            // int.Parse throws on a non-numeric or out-of-range Value, so a malformed coordinate
            // never reaches the XML.
            SetOffset(int.Parse(newOffset.Value));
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

            if (string.IsNullOrEmpty(newOffset.Name))
            {
                // Name becomes an XPath step and a dictionary key, so an empty or null name cannot
                // be used.
                throw new InvalidPackageCoordinateNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "No zero-length strings"));
            }

            bool Changed = false;
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            // The cast assumes every coordinate is also an XidMLObject; anything else leaves
            // newNode null.
            IXidMLNode newNode = (newOffset as XidMLObject).GetRootXidMLNode();

            string newXPath = "./" + newOffset.Name;
            IXidMLNode existingNode = rootXidMLNode.SelectSingleNode(newXPath);

            // An element with the same name is replaced, never duplicated.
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
            return Changed;
        }
        #endregion
    }
}
