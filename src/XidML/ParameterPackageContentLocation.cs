using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XML;
using IXVIVEL.XidML.Utilities;
using IXVIVEL.XidML.Descriptors;
using System.Collections;
using System.Globalization;


namespace IXVIVEL.XidML
{
    #region PACKAGE CONTENT LOCATION
    /// <summary>
    /// Represents a generic package parameter location
    /// </summary>
    /// <seealso cref="IXVIVEL.XidML.XidMLObject" />
    /// <seealso cref="IXVIVEL.XidML.IParameterPackageContentLocation" />
    internal class ParameterPackageContentLocation : XidMLObject, IXVIVEL.XidML.Packages.IParameterPackageContentLocation
    {
        /// <summary>
        /// The name of the element every parameter location is held in.
        /// </summary>
        protected const string commonLocationName = "Location";

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <value>
        /// The name of the parameter.
        /// </value>
        public string ParameterName { get; set; } = null;

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        /// <exception cref="NotSupportedException"></exception>
        public virtual IPackageCoordinate Offset
        {
            get
            {
                // The base location has no single offset; subclasses that support one override
                // this property.
                throw (new NotSupportedException());
            }
            set
            {
                throw (new NotSupportedException());
            }
        }


        /// <summary>
        /// Gets the package coordinates.
        /// </summary>
        /// <value>
        /// The coordinates.
        /// </value>
        public virtual IDictionary<string, IPackageCoordinate> Coordinates
        {
            get
            {
                // Built fresh from the XML on each access, so entries added to the returned
                // dictionary are not kept.
                return GetCoordinates();
            }
        }


        /// <summary>
        /// Gets or sets the occurrences.
        /// </summary>
        /// <value>
        /// The occurrences.
        /// </value>
        public int Occurrences
        {
            get { return GetOccurrences(); }
            set { SetOccurrences(value); }
        }

        /// <summary>
        /// Gets the location coordinate count.
        /// </summary>
        /// <value>
        /// The location coordinate count.
        /// </value>
        public int LocationCoordinateCount
        {
            get { return GetLocationCoordinateCount(); }
        }


        /// <summary>
        /// Gets or sets the update delegate.
        /// </summary>
        /// <value>
        /// The update delegate.
        /// </value>
        internal Package.ParameterLocationUpdateDelegate UpdateDelegate
        {
            get { return mLocationUpdateDelegate; }
            set { mLocationUpdateDelegate = value; }
        }

        /// <summary>
        /// Update the coordinate delegate.
        /// </summary>
        /// <param name="coordinate">The coordinate.</param>
        internal void UpdateCoordinateDelegate(IPackageCoordinate coordinate)
        {
            // Bridges a coordinate's change notification into this location, which writes the new
            // XML into its own tree.
            UpdateCoordinate(coordinate);
        }

        /// <summary>
        /// Updates the specified coordinate.
        /// </summary>
        /// <param name="coordinate">The coordinate.</param>
        /// <exception cref="System.ArgumentNullException">coordinate</exception>
        /// <exception cref="XidMLProcessingException"></exception>
        protected virtual void UpdateCoordinate(IPackageCoordinate coordinate)
        {
            #region CODE GUARDS
            if (coordinate == null)
            {
                throw new ArgumentNullException("coordinate");
            }
            #endregion

            //NOTE: We are assuming that the coordinate has been added and identified in the Coordinates collection

            var RootNode = GetRootXidMLNode();
            var CoordinateNode = (coordinate as XidMLObject).GetRootXidMLNode();
            var XPath = string.Format(@"./{0}", coordinate.Name);
            var Node = RootNode.SelectSingleNode(XPath);

            if (Node != null)
            {
                // A snapshot of the coordinates is taken before the node is replaced, so the
                // parent receives the state from before the change.
                IDictionary<string, IPackageCoordinate> Original = new Dictionary<string, IPackageCoordinate>();

                foreach (var Key in Coordinates.Keys)
                {
                    Original.Add(Key, Coordinates[Key]);
                }

                // The coordinate's element is matched by name, so only the first child with that
                // name is replaced.
                Node.ReplaceSelf(CoordinateNode);

                Update(Original);
            }
            else
            {
                // The message is the XPath that failed to match, which names the missing element.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, XPath));
            }
        }

        /// <summary>
        /// Does the coordinate housekeeping.
        /// </summary>
        /// <param name="coordinate">The coordinate.</param>
        private void DoCoordinateHousekeeping(IPackageCoordinate coordinate)
        {
            (coordinate as XidMLObject).StoreParentXidMLFile(ParentXidMLFile);
            (coordinate as PackageCoordinate).UpdateDelegate = UpdateCoordinateDelegate;
        }

        /// <summary>
        /// The offset list
        /// </summary>
        private readonly IList<string> mOffsetList = new List<string>();

        /// <seealso cref="LocationCoordinateCount"/>
        /// <seealso cref="GetLocationCoordinateCount"/>
        /// <seealso cref="SetLocationCoordinateCount"/>
        private int mLocationCoordinateCount = 1;

        /// <seealso cref="Occurrences"/>
        /// <seealso cref="GetOccurrences"/>
        /// <seealso cref="SetOccurrences"/>
        private int mOccurrences = SchemaDefaults.GeneralPackageConentLocationSchemaDefaults.Occurrences;

        /// <summary>
        /// Handles updates at the Location level
        /// </summary>
        internal Package.ParameterLocationUpdateDelegate mLocationUpdateDelegate = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPackageContentLocation"/> class.
        /// </summary>
        internal ParameterPackageContentLocation()
            : base()
        {
            // Initialise resets the count to one and fills the list of offset element names
            // searched by SetOffset.
            Initialise();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPackageContentLocation"/> class.
        /// </summary>
        /// <param name="XML">The XML.</param>
        internal ParameterPackageContentLocation(string XML)
        {
            InitialiseWithXML(XML);

            Initialise();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPackageContentLocation"/> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <exception cref="System.ArgumentNullException">navigator</exception>
        internal ParameterPackageContentLocation(XPathNavigator navigator)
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

            Initialise();
        }

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        protected void Initialise()
        {
            mLocationCoordinateCount = 1;
            mOccurrences = SchemaDefaults.GeneralPackageConentLocationSchemaDefaults.Occurrences;

            // The order here sets which existing offset kind SetOffset replaces first when the
            // requested kind is absent.
            mOffsetList.Add(@"Offset_Bits");
            mOffsetList.Add(@"Offset_Bytes");
            mOffsetList.Add(@"Offset_uS");
            mOffsetList.Add(@"Offset_Words");
            mOffsetList.Add(@"Offset_Address");
            mOffsetList.Add(@"Identifier");
        }

        /// <summary>
        /// Gets the coordinates.
        /// </summary>
        /// <returns></returns>
        protected IDictionary<string, IPackageCoordinate> GetCoordinates()
        {
            IDictionary<string, IPackageCoordinate> Coordinates = new Dictionary<string, IPackageCoordinate>();

            var Navigator = GetXPathNavigator();

            var Helper = new XMLNavigatorHelper();
            Helper.SaveState(Navigator);

            // Every direct child except Occurrences is treated as a coordinate, including
            // MinorFrameIndex and Tag.
            var It = Navigator.Select(@"./*[not(name()='Occurrences')]");

            if (It != null && It.Count > 0)
            {
                while (It.MoveNext() == true)
                {
                    var NewNavigator = It.Current;

                    var CoordinateComponent = XidMLPackageContentParameterLocationCoordinateFactory.Create(NewNavigator);

                    DoCoordinateHousekeeping(CoordinateComponent);

                    // Two child elements with the same coordinate name would make this Add throw.
                    Coordinates.Add(CoordinateComponent.Name, CoordinateComponent);
                }
            }

            Helper.ResetState(Navigator);

            return Coordinates;
        }

        /// <summary>
        /// Gets the occurrences.
        /// </summary>
        /// <returns></returns>
        protected int GetOccurrences()
        {
            var RootNode = GetRootXidMLNode();
            var Node = RootNode.SelectSingleNode(@"./Occurrences");
            if (Node != null)
            {
                // int.Parse throws on a non-numeric or empty Occurrences element.
                var value = int.Parse(Node.Value);
                mOccurrences = value;
            }

            // With no Occurrences element, the cached value is returned, which is one after
            // Initialise.
            return mOccurrences;
        }


        /// <summary>
        /// Sets the occurrences.
        /// </summary>
        /// <param name="value">The value.</param>
        protected void SetOccurrences(int value)
        {
            bool IsValueSet = false;

            var RootNode = GetRootXidMLNode();

            var Node = RootNode.SelectSingleNode(@"./Occurrences");
            if (Node != null)
            {
                Node.Value = value.ToString();
                IsValueSet = true;
            }
            else
            {
                // An absent Occurrences element is appended after the coordinates, keeping it last
                // among the children.
                IsValueSet = RootNode.AppendChild("Occurrences", value.ToString()) != null ? true:false;
            }

            if (IsValueSet)
            {
                mOccurrences = value;
                // The parent is given the coordinates as read after the write, not a snapshot
                // taken before it.
                Update(GetCoordinates());
            }
        }

        /// <summary>
        /// Gets the minor frame.
        /// </summary>
        /// <returns>The MinorFrame value, or null when there is no MinorFrame element.</returns>
        protected int? GetMinorFrame()
        {
            var RootNode = GetRootXidMLNode();
            var Node = RootNode.SelectSingleNode(@"./MinorFrame");
            if (Node != null && !string.IsNullOrEmpty(Node.Value))
            {
                return int.Parse(Node.Value);
            }

            return null;
        }

        /// <summary>
        /// Sets the minor frame. Null removes the MinorFrame element; a new one is prepended, so it
        /// comes before the offset.
        /// </summary>
        /// <param name="value">The value.</param>
        protected void SetMinorFrame(int? value)
        {
            // MinorFrame is one of the coordinates, so the parent is given the coordinates as they
            // were before the change, by which it finds this location.
            IDictionary<string, IPackageCoordinate> Original = GetCoordinates();

            var RootNode = GetRootXidMLNode();
            var Node = RootNode.SelectSingleNode(@"./MinorFrame");
            if (value.HasValue)
            {
                if (Node != null)
                {
                    Node.Value = value.Value.ToString();
                }
                else
                {
                    RootNode.PrependChild("MinorFrame", value.Value.ToString());
                }
            }
            else if (Node != null)
            {
                Node.DeleteSelf();
            }

            Update(Original);
        }

        /// <summary>
        /// Gets the location coordinate count.
        /// </summary>
        /// <returns></returns>
        protected int GetLocationCoordinateCount()
        {
            return mLocationCoordinateCount;
        }

        /// <summary>
        /// Sets the location coordinate count.
        /// </summary>
        /// <param name="locationcoordinateCount">The location coordinate count.</param>
        protected void SetLocationCoordinateCount(int locationcoordinateCount)
        {
            mLocationCoordinateCount = locationcoordinateCount;
        }

        /// <summary>
        /// Updates the specified old coordinates.
        /// </summary>
        /// <param name="OldCoordinates">The old coordinates.</param>
        protected void Update(IDictionary<string, IPackageCoordinate> OldCoordinates)
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(OldCoordinates, this);
            }
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="offsetName">Name of the offset.</param>
        /// <param name="value">The value.</param>
        protected void SetOffset(string offsetName, string value)
        {
            if (Coordinates.ContainsKey(offsetName))
            {
                // This writes to a coordinate from a freshly built dictionary; it reaches the XML
                // only through that coordinate's update delegate.
                Coordinates[offsetName].Value = value;
            }
            else
            {
                foreach (var Offset in mOffsetList)
                {
                    // Only the first existing offset kind in list order is swapped; if none
                    // exists, nothing is set.
                    if (Coordinates.ContainsKey(Offset))
                    {
                        UpdateToNewCoordinate(Offset, offsetName, value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates to new coordinate.
        /// </summary>
        /// <param name="newCoordinate">The new coordinate.</param>
        /// <param name="oldCoordiante">The old coordiante.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="IXVIVEL.XidML.XidMLProcessingException"></exception>
        protected void UpdateToNewCoordinate(string newCoordinate, string oldCoordiante, string value)
        {
            IDictionary<string, IPackageCoordinate> original = new Dictionary<string, IPackageCoordinate>();
            // The snapshot holds only the coordinate being removed, not the whole set.
            original.Add(Coordinates[newCoordinate].Name, Coordinates[newCoordinate]);

            var RootNode = GetRootXidMLNode();
            var Node = RootNode.SelectSingleNode(string.Format(@"./{0}", newCoordinate));
            if (Node != null)
            {
                // The old element is removed before the new one is added, so the two offset kinds
                // never coexist.
                Node.DeleteSelf();
                var OccurencesNode = RootNode.SelectSingleNode(@"./Occurrences");
                if (OccurencesNode != null)
                {
                    // The new offset goes before Occurrences so that Occurrences stays the last
                    // child.
                    OccurencesNode.InsertBefore(oldCoordiante, value); 
                }
                else
                {
                    RootNode.AppendChild(oldCoordiante, value);
                }

                Update(original);
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'{0}' element expected", newCoordinate));
            }
        }

        internal delegate void CoordinateUpdateDelegate(IPackageCoordinate coordinate);
    }
    #endregion
}
