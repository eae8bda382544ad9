using System;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Represents an RS232 package content location.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.ParameterPackageContentLocation" />
    /// <seealso cref="IXVIVEL.XidML.IRS232PackageContentParameterLocation" />
    internal class RS232PackageContentParameterLocation : ParameterPackageContentLocation, IRS232PackageContentParameterLocation
    {
        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageContentParameterLocation"/> class.
        /// </summary>
        internal RS232PackageContentParameterLocation()
            : base()
        {
            // Unlike the Calvitec location, the coordinate count stays at the base default of one.
            var xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.RS232Basic).GetDefaultXML();

            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageContentParameterLocation"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        internal RS232PackageContentParameterLocation(string xml)
        {
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RS232PackageContentParameterLocation"/> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <exception cref="System.ArgumentNullException">navigator</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        internal RS232PackageContentParameterLocation(XPathNavigator navigator)
        {
            #region CODE GUARDS
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            #endregion

            var helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            var It = navigator.Select(".");

            // Check if we're positioned correctly
            if (It.Count == 0 || It.Current.Name != "Location")
            {
                throw new XidMLProcessingException();
            }

            helper.ResetState(navigator);
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public override IPackageCoordinate Offset
        {
            get
            {
                return GetOffset();
            }
            set
            {
                // Property sets resolve to the IPackageCoordinate overload, which accepts only
                // word offsets.
                SetOffset(value);
            }
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="words">The words.</param>
        public void SetOffset(int words)
        {
            // The int is written as text into an Offset_Words element, replacing another offset
            // kind if no word offset exists.
            SetOffset(@"Offset_Words", words.ToString());
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <returns></returns>
        protected IPackageCoordinate GetOffset()
        {
            IPackageCoordinate offset = null;

            if (Coordinates.ContainsKey("Offset_Words"))
            {
                // Coordinates is rebuilt from the XML on each access, so the returned offset
                // reflects the current XML.
                offset = Coordinates["Offset_Words"];
            }
            else
            {
                offset = null;
            }

            return offset;
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="Offset">The offset bits package coordinate.</param>
        /// <returns></returns>
        protected bool SetOffset(OffsetBitsPackageCoordinate Offset)
        {
            // Bit offsets get through this overload but are rejected by the type check in the
            // general overload.
            return SetOffset(Offset as IPackageCoordinate);
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="Offset">The offset words package coordinate.</param>
        /// <returns></returns>
        protected bool SetOffset(OffsetWordsPackageCoordinate Offset)
        {
            return SetOffset(Offset as IPackageCoordinate);
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="newOffset">The new offset.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// newOffset
        /// or
        /// xmlFragment
        /// </exception>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="InvalidPackageCoordinateTypeException"></exception>
        /// <exception cref="System.ArgumentNullException">newOffset</exception>
        /// <exception cref="InvalidPackageCoordinateTypeException"></exception>
        protected bool SetOffset(IPackageCoordinate newOffset)
        {
            #region CODE GUARDS
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }
            #endregion

            // The offset is only valid for RS232 Packages - NOT for other package types

            if (newOffset is OffsetWordsPackageCoordinate == false)
            {
                throw new InvalidPackageCoordinateTypeException();
            }

            bool IsValueSet = true;

            if (!Coordinates.ContainsKey("Offset_Words"))
            {
                IsValueSet = AddNewOffset(newOffset);
            }
            else
            {
                var RootNode = GetRootXidMLNode().SelectSingleNode("./Offset_Words");
                var CoordinateNode = (newOffset as XidMLObject).GetRootXidMLNode();
                // Replaces the existing Offset_Words element in place, keeping its sibling order.
                RootNode.ReplaceSelf(CoordinateNode);
                IsValueSet = true;
            }


            return IsValueSet;
        }

        /// <summary>
        /// Adds the new offset.
        /// </summary>
        /// <param name="newOffset">The new offset.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">newOffset</exception>
        /// <exception cref="InvalidPackageCoordinateNameException"></exception>
        /// <exception cref="System.ArgumentNullException">coordinate</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        protected bool AddNewOffset(IPackageCoordinate newOffset)
        {
            #region CODE GUARDS
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }
            if (newOffset.Name == null || newOffset.Name.Length == 0)
            {
                throw new InvalidPackageCoordinateNameException();
            }
            #endregion

            bool IsValueSet = false;

            var RootNode = GetRootXidMLNode();
            var CoordinateNode = (newOffset as XidMLObject).GetRootXidMLNode();
            // The coordinate name is used as the element name both to find an existing node and to
            // create one.
            var XPath = @"./" + newOffset.Name;
            var Node = RootNode.SelectSingleNode(XPath);

            if (Node != null)
            {
                Node.ReplaceSelf(CoordinateNode);
                IsValueSet = true;
            }
            else
            {
                RootNode.AppendChild(CoordinateNode);
                IsValueSet = true;
            }


            if (IsValueSet)
            {
                // Coordinates is rebuilt from the XML on each read, so this entry lasts only for
                // this call; the XML above holds the offset.
                Coordinates[newOffset.Name] = newOffset;
            }

            return IsValueSet;
        }
    }
}
