/*
 * Wraps a SubAddressMap XML element whose children are Map elements holding integers, or an Any
 * element. Every query works directly on the XML. MapExists finds a Map child by matching its
 * text, HasValueMaps and HasValueAny test for those children, and Maps parses every Map child into
 * a new SubAddressMapCollection on each read. AddMap and RemoveMap first check that the value lies
 * between 0 and 127 and whether it is already present.
 */
using System;
using System.Xml.XPath;
using System.Globalization;

using IXVIVEL.XML;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.Descriptors;



namespace IXVIVEL.XidML
{
    internal class SubAddressMap : XidMLObject, ISubAddressMap
    {
        #region Construction

        internal SubAddressMap()
        {
            // The default map holds a single Any child and no Map children, so HasValueAny is true
            // and Maps is empty.
            string initialXML = "<SubAddressMap>";
            initialXML += "<Any/>";
            initialXML += "</SubAddressMap>";

            this.InitialiseWithXML(initialXML);
        }

        internal SubAddressMap(string xml)
        {
            this.InitialiseWithXML(xml);
        }

        internal SubAddressMap(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            if (navigator.Name != "SubAddressMap")
            {
                throw new XidMLProcessingException();
            }
            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        /// <summary>
        /// Checks and copies through the node's RootNavigator, as the navigator constructor does;
        /// the node must be a XidMLNode.
        /// </summary>
        internal SubAddressMap(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XPathNavigator localNavigator = (rootXidMLNode as XidMLNode).RootNavigator;

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(localNavigator);

            if (localNavigator.Name != "SubAddressMap")
            {
                throw new XidMLProcessingException();
            }
            this.InitialiseWithXML(localNavigator.OuterXml);
            helper.ResetState(localNavigator);
        }

        #endregion

        #region ISubAddress Members

        public ISubAddressMapCollection Maps
        {
            get { return this.GetMaps(); }
        }

        public void AddMap(int map)
        {
            // Example: 127 passes, while 128 or -1 raise ArgumentOutOfRangeException.
            if ((map < 0) || (map > 127))
            {
                throw new ArgumentOutOfRangeException(
                    string.Format
                    (
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Map value must be between '0' and '127'"
                    )
                );
            }
            // A duplicate value raises SubAddressMapAlreadyExistsException naming the map, for
            // example "Subaddress map '5' already exists".
            if (this.MapExists(map))
            {
                throw new SubAddressMapAlreadyExistsException(
                    string.Format
                    (
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Subaddress map '{0}' already exists",
                        map.ToString()
                    )
                );
            }
            throw new System.NotImplementedException();
        }

        public void RemoveMap(int map)
        {
            if ((map < 0) || (map > 127))
            {
                throw new ArgumentOutOfRangeException(
                    string.Format
                    (
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Map value must be between '0' and '127'"
                    )
                );
            }
            // The map must already exist; asking to remove an absent value raises
            // NonExistentSubaddressMapException.
            if (!this.MapExists(map))
            {
                throw new NonExistentSubaddressMapException(
                    string.Format
                    (
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Subaddress map '{0}' does not exist",
                        map.ToString()
                    )
                );
            }

            throw new System.NotImplementedException();
        }

        public bool MapExists(int map)
        {
            return this.MapNodeExists(map);
        }

        /// <summary>
        /// True when at least one direct Map child exists, whatever its value.
        /// </summary>
        public bool HasValueMaps()
        {
            return this.NodeExists("./Map");
        }

        public bool HasValueAny()
        {
            return this.AnyNodeExists();
        }

        public void AddAny()
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region Internal / Protected

        protected bool MapNodeExists(int map)
        {
            return this.GetMapNode(map) != null;
        }

        /// <summary>
        /// The XPath compares each Map child's string value with the decimal text of map, so map 5
        /// matches &lt;Map&gt;5&lt;/Map&gt; but not &lt;Map&gt;05&lt;/Map&gt; or &lt;Map&gt;
        /// 5&lt;/Map&gt;.
        /// </summary>
        protected IXidMLNode GetMapNode(int map)
        {
            return this.GetNodeAtXPath(string.Format("./Map[.='{0}']",map.ToString()));
        }

        protected bool AnyNodeExists()
        {
            return this.GetAnyNode() != null;
        }

        protected IXidMLNode GetAnyNode()
        {
            return this.GetNodeAtXPath(string.Format("./Any"));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds a new collection on each call, sized to the number of Map children, and resets
        /// the navigator to the state saved at entry before returning.
        /// </summary>
        private ISubAddressMapCollection GetMaps()
        {
            XPathNavigator navigator = this.GetXPathNavigator();

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            #region Maps

            string MapsXPath = "./Map";
            XPathNodeIterator MapsIter = navigator.Select(MapsXPath);
            SubAddressMapCollection colMaps = new SubAddressMapCollection(MapsIter.Count);
            while (MapsIter.MoveNext())
            {
                // Values are added in document order, and each Map text must parse as an int; text
                // such as "abc" makes int.Parse throw FormatException.
                colMaps.Add(int.Parse(MapsIter.Current.Value));
            }

            #endregion

            helper.ResetState(navigator);

            return colMaps;
        }

        #endregion
    } 

}
