/*
 * Maps a coordinate's name and value onto the XidML node returned by GetRootXidMLNode: the name is
 * that node's element name and the value is its text. Writes through Value replace the node text
 * and then call the optional update callback with this coordinate. Subclasses can override the
 * three virtual accessors to read or write elsewhere.
 */
using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
    internal abstract class PackageCoordinate : XidMLObject, IPackageCoordinate
    {
        protected PackageCoordinate()
            : base()
        {
            
        }
        #region IPackageCoordinate Members

        /// <summary>
        /// When this is null, value changes are written to the node but not reported to anyone.
        /// </summary>
        internal ParameterPackageContentLocation.CoordinateUpdateDelegate UpdateDelegate
        {
            get
            {
                return mCoordinateUpdateDelegate;
            }
            set
            {
                mCoordinateUpdateDelegate = value;
            }
        }

        internal ParameterPackageContentLocation.CoordinateUpdateDelegate mCoordinateUpdateDelegate = null;

        public virtual string Name
        {
            get { return GetUnitName(); }
        }

        public virtual string Value
        {
            get
            {
                return GetUnitValue();
            }
            set
            {
                SetUnitValue(value);
            }
        }

        /// <summary>
        /// The "." query selects the root node itself, so the result is that node's own name, or an
        /// empty string if the query finds nothing.
        /// </summary>
        protected virtual string GetUnitName()
        {
            IXidMLNode unitNameNode = GetRootXidMLNode();

            string result = "";

            IXidMLNode node = unitNameNode.SelectSingleNode(".");
            if (node != null)
            {
                result = node.GetNodeName();
            }

            return result;
        }

        protected virtual string GetUnitValue()
        {
            IXidMLNode uvNode = GetRootXidMLNode();

            string result = "";

            IXidMLNode node = uvNode.SelectSingleNode(".");
            if (node != null)
            {
                result = node.Value;
            }

            return result;
        }

        protected virtual string SetUnitValue(string value)
        {
            IXidMLNode uvNode = GetRootXidMLNode();

            string result = "";

            IXidMLNode node = uvNode.SelectSingleNode(".");
            // Update below still runs when the node is missing, so the callback fires even though
            // no text was written.
            if (node != null)
            {
                node.Value = value;
            }

            Update();
            return result;
        }

        /// <summary>
        /// Passing this lets a shared callback tell which coordinate changed.
        /// </summary>
        private void Update()
        {
            if (UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }

        #endregion
    }
}
