using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Represents a Calvitec package content location.
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.ParameterPackageContentLocation" />
    /// <seealso cref="IXVIVEL.XidML.ICalvitecPackageContentParameterLocation" />
    internal class CalvitecPackageContentParameterLocation : ParameterPackageContentLocation, ICalvitecPackageContentParameterLocation
    {
        private string mMinorFrameIndex;

        private readonly IXidMLPackagePartDescriptor mXidMLPackagePartDescriptor = XidMLDescriptorFactory.Create().GetPackagePartDescriptor();

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackageContentParameterLocation"/> class.
        /// </summary>
        internal CalvitecPackageContentParameterLocation()
            : base()
        {
            // Set before the XML is loaded so the count is already two when InitialiseData reads
            // the minor frame index.
            SetLocationCoordinateCount(2);

            // Default XML comes from the descriptor for the Calvitec package type, so a fresh
            // location matches the schema for that type.
            var xml = mXidMLPackagePartDescriptor.GetPackageContentLocationDescriptor(PackageTypes.Calvitec).GetDefaultXML();

            InitialiseWithXML(xml);

            // Must run after InitialiseWithXML, because it reads the MinorFrameIndex element from
            // the loaded XML.
            InitialiseData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackageContentParameterLocation"/> class.
        /// </summary>
        /// <param name="xml">The XML.</param>
        internal CalvitecPackageContentParameterLocation(string xml)
        {
            SetLocationCoordinateCount(2);

            InitialiseWithXML(xml);

            InitialiseData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalvitecPackageContentParameterLocation"/> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <exception cref="System.ArgumentNullException">navigator</exception>
        /// <exception cref="System.ApplicationException"></exception>
        internal CalvitecPackageContentParameterLocation(XPathNavigator navigator)
        {
            #region CODE GUARDS
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            #endregion

            SetLocationCoordinateCount(2);

            var helper = new XMLNavigatorHelper();
            // The navigator belongs to the caller; its position is saved and restored so this
            // constructor leaves it where it found it.
            helper.SaveState(navigator);

            var It = navigator.Select(".");

            // Check if we're positioned correctly
            if (It.Count == 0 || It.Current.Name != "Location")
            {
                throw new ApplicationException();
            }

            helper.ResetState(navigator);
            InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);

            InitialiseData();
        }

        private void InitialiseData()
        {
            // A missing MinorFrameIndex element leaves the cached value null rather than throwing.
            GetMinorFrameIndex(out mMinorFrameIndex);
        }

        /// <summary>
        /// Gets or sets the minor frame index (a text value of 0 based index into an array of MF values for the package location).
        /// </summary>
        /// <value>
        /// The minor frame index.
        /// </value>
        public string MinorFrameIndex
        {
            get { return mMinorFrameIndex; }
            // The setter goes through SetMinorFrameIndex so the XML, the Coordinates entry and the
            // cache stay in step.
            set { SetMinorFrameIndex(value); }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public override IPackageCoordinate Offset
        {
            get
            {
                IPackageCoordinate offset;
                // Returns null when no Offset_Words coordinate exists; other offset kinds are not
                // reported here.
                GetOffset(out offset);
                return offset;
            }
            set
            {
                SetOffset(value);
            }
        }

        /// <summary>
        /// Gets the minor frame index.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected bool GetMinorFrameIndex(out string value)
        {
            bool IsValueSet = false;

            var RootNode = GetRootXidMLNode();

            // Only a direct child is looked at; a MinorFrameIndex nested deeper is ignored.
            var Node = RootNode.SelectSingleNode(@"./MinorFrameIndex");

            if (Node != null)
            {
                value = Node.Value;

                IsValueSet = true;
            }
            else
            {
                value = null;
            }


            return IsValueSet;
        }

        /// <summary>
        /// Sets the minor frame index.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">value</exception>
        protected bool SetMinorFrameIndex(string value)
        {
            #region CODE GUARDS
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            #endregion

            bool IsValueSet = false;

            var RootNode = GetRootXidMLNode();

            // The value is wrapped in a coordinate object so its XML node can be placed straight
            // into the location.
            var MinorFrameIndex = new MinorFrameIndexPackageCoordinate{ Value = value };
            var NewNode = MinorFrameIndex.GetRootXidMLNode();

            var Node = RootNode.SelectSingleNode(@"./MinorFrameIndex");
            if (Node != null)
            {
                Node.ReplaceSelf(NewNode);
                IsValueSet = true;
            }
            else
            {
                // Prepended rather than appended, so a new MinorFrameIndex comes before the offset
                // in document order.
                RootNode.PrependChild(NewNode);
                IsValueSet = true;
            }

            if (IsValueSet)
            {
                // Coordinates is rebuilt from the XML on each read, so this add or replace acts on
                // a fresh dictionary each time.
                if (!Coordinates.ContainsKey("MinorFrameIndex"))
                {
                    Coordinates.Add("MinorFrameIndex", MinorFrameIndex);
                }
                else
                {
                    // Remove then Add replaces the entry; a plain Add on an existing key would
                    // throw.
                    Coordinates.Remove("MinorFrameIndex");
                    Coordinates.Add("MinorFrameIndex", MinorFrameIndex);
                }

                mMinorFrameIndex = value;
            }

            return IsValueSet;
        }

        /// <summary>
        /// Gets the offset as a <see cref="OffsetWordsPackageCoordinate"/> object.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        protected bool GetOffset(out IPackageCoordinate offset)
        {
            bool IsValueSet = true;

            if (Coordinates.ContainsKey("Offset_Words"))
            {
                offset = Coordinates["Offset_Words"];
            }
            else
            {
                offset = null;
                return false;
            }

            return IsValueSet;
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
        protected bool SetOffset(IPackageCoordinate newOffset)
        {
            #region CODE GUARDS
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }
            #endregion

            // Only word offsets are accepted for Calvitec locations; bit, byte and other offset
            // kinds are rejected.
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
                // The old offset node is swapped in place, keeping its position among the sibling
                // elements.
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
        protected bool AddNewOffset(IPackageCoordinate newOffset)
        {
            #region CODE GUARDS
            if (newOffset == null)
            {
                throw new ArgumentNullException("newOffset");
            }

            // The coordinate name becomes the XPath step and the element name, so an empty name
            // could not locate or create a node.
            if (newOffset.Name == null || newOffset.Name.Length == 0)
            {
                throw new InvalidPackageCoordinateNameException();
            }
            #endregion

            bool IsValueSet = false;

            var RootNode = GetRootXidMLNode();

            var CoordinateNode = (newOffset as XidMLObject).GetRootXidMLNode();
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
