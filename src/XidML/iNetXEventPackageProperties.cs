using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using System.Collections.Generic;
using System.Globalization;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    // Represents an iNETX Event package properties.
    internal class iNetXEventPackageProperties : iNetXPackageProperties, IiNetXEventPackageProperties
    {
        internal iNetXEventPackageProperties() : base()
        {
            string defaultXml = mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.xNetEvent).GetDefaultXML();
            InitialiseWithXML(defaultXml);
        }
        internal iNetXEventPackageProperties(string xml)
        {
            InitialiseWithXML(xml);
        }

        // Constructor.
        internal iNetXEventPackageProperties(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            InitialiseWithNavigator(navigator, "Properties");
        }

        // Constructor.
        internal iNetXEventPackageProperties(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            // The cast assumes the node is a XidMLNode; any other IXidMLNode implementation yields
            // null here.
            XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
            InitialiseWithNavigator(navigator, "Properties");
        }

        #region IiNetXEventPackageTypeProperties Members

        /// <summary>
        /// Get the enumerations for the package.  Returns a collection
        /// containing the results.
        /// </summary>
        public ICollection<IEventEnumeration> Enumerations
        {
            get
            {
                // A new list is built on each read, so adding to the returned collection does not
                // change the XML.
                return GetEnumerations();
            }
        }

        /// <summary>
        /// Check whether an enumeration exists - string format
        /// </summary> 
        public bool EnumerationExists(string value)
        {
            // Empty input throws ArgumentNullException as well as null.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // The value is placed inside quotes in the XPath without escaping, so a value
            // containing a single quote produces an invalid expression.
            return this.NodeExists(string.Format("./Format/Event/Enumerations/Enumeration/Value[.='{0}']", value));
        }

        /// <summary>
        /// Check whether an enumeration exists - int format, hexadecimal value
        /// </summary> 
        public bool EnumerationExists(int value)
        {
            // Integer values are stored as upper-case hexadecimal without prefix; for example 255
            // becomes "FF".
            return EnumerationExists(value.ToString("x").ToUpper());
        }

        /// <summary>
        /// Add a new enumeration - int format, hexadecimal value
        /// </summary> 
        public void AddEnumeration(string label, int value)
        {
            // ToUpper applies to the format string, so the value is written in upper-case
            // hexadecimal, matching EnumerationExists(int); for example 255 becomes "FF".
            AddEnumeration(label, value.ToString("x".ToUpper()));
        }

        /// <summary>
        /// Add a new enumeration - string format
        /// </summary> 
        public void AddEnumeration(string label, string value)
        {
            if (string.IsNullOrEmpty(label))
            {
                throw new ArgumentNullException("label");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // Uniqueness is checked on the value, although the message names the label.
            if (this.EnumerationExists(value))
            {
                throw new DuplicateEnumerationLabelException(string.Format(CultureInfo.InvariantCulture, "An enumeration with the label '{0}' already exists", label));
            }
            // Enumerations is created on first use under Format/Event.
            IXidMLNode enumerationsNode = GetOrCreateEnumerationsNode();
            IXidMLNode enumerationNode = enumerationsNode.AppendChild("Enumeration");
            enumerationNode.AppendChild("Label", label);
            enumerationNode.AppendChild("Value", value);
            // Propagates the new enumeration to the parent component if one is attached.
            Update();
        }

        /// <summary>
        /// Create the enumerations node if it does not exist
        /// </summary>
        private IXidMLNode GetOrCreateEnumerationsNode()
        {
            IXidMLNode enumerationsNode = this.GetNodeAtXPath("./Format/Event/Enumerations");
            if (enumerationsNode == null)
            {
                IXidMLNode eventNode = this.GetNodeAtXPath("./Format/Event");
                if (eventNode != null)
                {
                    enumerationsNode = eventNode.AppendChild("Enumerations");
                }
                else
                {
                    throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "Event element expected"));
                }
            }
            return enumerationsNode;
        }

        /// <summary>
        /// Remove an enumeration - int format, hexadecimal value
        /// </summary> 
        public void RemoveEnumeration(int value)
        {
            RemoveEnumeration(value.ToString("x").ToUpper());
        }

        /// <summary>
        /// Remove an enumeration - string format
        /// </summary> 
        public void RemoveEnumeration(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // Returns the Enumeration element whose Value matches, not the Enumerations container.
            IXidMLNode enumerationsNode = GetEnumerationNodeByName(value);
            if (enumerationsNode != null)
            {
                enumerationsNode.DeleteSelf();
                Update();
            }
            else
            {
                // Removing a value that is not present throws rather than being ignored.
                throw new NonExistentEnumerationException(string.Format(CultureInfo.InvariantCulture, "An enumeration with the value '{0}' does not exist", value));
            }
        }

        #endregion

        #region Custom Methods

        /// <summary>
        /// Used to ensure that the associated Component is updated if there is one.
        /// The Port component would be updated - the iNetXComponent references its package properties from the port.
        /// </summary>
        internal override void Update()
        {
            if (GetParentComponent() != null)
            {
                this.UpdateComponentNavigator(GetParentComponent());
            }
        }


        /// <summary>
        /// Replaces the component's Properties node with this node. It then tells the component to update.
        /// </summary>
        /// <param name="component"></param>
        protected override void UpdateComponentNavigator(IFtiComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            IXidMLNode thisRootXPathNode = GetRootXidMLNode();
            IXidMLNode componentRootXidMLNode = component.GetRootXidMLNode();
            IXidMLNode propertiesXidMLNode;
            string xPath = "./Properties";
            propertiesXidMLNode = componentRootXidMLNode.SelectSingleNode(xPath);
            if (propertiesXidMLNode != null)
            {
                propertiesXidMLNode.ReplaceSelf(thisRootXPathNode);
                ((FtiComponent)component).Update();
            }
            else
            {
                throw new XidMLProcessingException(xPath);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Return the enumeration node according to the specified value.
        /// </summary>
        /// <param name="value">The value of the enumeration</param>
        /// <returns>the enumeration node or null</returns>
        private IXidMLNode GetEnumerationNodeByName(string value)
        {
            return this.GetNodeAtXPath(string.Format("./Format/Event/Enumerations/Enumeration[Value[.='{0}']]", value));
        }

        /// <summary>
        /// Returns a collection of enumerations
        /// </summary>
        /// <returns></returns>
        private ICollection<IEventEnumeration> GetEnumerations()
        {
            IList<IEventEnumeration> enumerations = new List<IEventEnumeration>();

            XPathNavigator thisNavigator = GetXPathNavigator();

            XMLNavigatorHelper navHelper = new XMLNavigatorHelper();

            // The navigator position is saved and restored so the iteration below does not move
            // the shared navigator.
            navHelper.SaveState(thisNavigator);


            string xPath = "./Format/Event/Enumerations/Enumeration";
            XPathNodeIterator enumerationsIterator = thisNavigator.Select(xPath);


            while (enumerationsIterator.MoveNext())
            {
                // Each enumeration wraps the current node of the iterator.
                IEventEnumeration eventEnumeration = new EventEnumeration(enumerationsIterator.Current);
                enumerations.Add(eventEnumeration);
            }

            navHelper.ResetState(thisNavigator);

            return enumerations;
        }

        #endregion
    }
}
