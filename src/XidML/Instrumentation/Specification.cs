/*
 * Wraps a Specification XML element that holds Name and Value children. It is built from the
 * descriptor's default XML, from an XML string, or from an existing node. Reads go straight to the
 * child elements and throw XidMLProcessingException when one is missing. Each setter writes or
 * creates its child and then calls Update, which passes this object to UpdateDelegate when one is
 * set, so an owner that assigned the delegate hears of each successful change.
 */
using System;
using System.Globalization;
using IXVIVEL.XidML.Descriptors;
using IXVIVEL.XML;

namespace IXVIVEL.XidML.Instrumentation
{
    internal class Specification : XidMLObject, ISpecification
    {

        #region Fields
        // When anything is modified...
        internal Instrument.SpecificationUpdateDelegate mSpecificationUpdateDelegate = null;
        #endregion
        #region Constructors
        internal Specification()
        {
            string initialiseWithXML = XidMLDescriptorFactory.Create().GetInstrumentDescriptor().GetSpecificationDescriptor().GetDefaultXML();
            InitialiseWithXML(initialiseWithXML);
        }

        internal Specification(string xml)
        {
            InitialiseWithXML(xml);
        }

        internal Specification(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new ArgumentNullException("rootXidMLNode");
            }
            System.Xml.XPath.XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;

            // Store Navigator Position
            XMLNavigatorHelper navigationState = new XMLNavigatorHelper();
            navigationState.SaveState(navigator);

            // Initialisation is told to expect a Specification element, and the save and reset
            // around it leave the caller's navigator position unchanged.
            InitialiseWithNavigator(navigator, "Specification");

            // Restore Navigator Position
            navigationState.ResetState(navigator);
        }
        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return GetName();
            }
            set
            {
                SetName(value);
            }

        }

        public string Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        #endregion

        #region Internal properties

        internal Instrument.SpecificationUpdateDelegate UpdateDelegate
        {
            get { return mSpecificationUpdateDelegate; }
            set { mSpecificationUpdateDelegate = value; }
        }

        #endregion


        #region Private properties
        private void SetName(string value)
        {
            // Name cannot be null or empty; an empty string also raises ArgumentNullException.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode nameNode = rootXidMLNode.SelectSingleNode("./Name");
            // An existing Name element is overwritten, otherwise one is appended, so repeated sets
            // never add a second Name element.
            if (nameNode != null)
            {
                nameNode.Value = value;
            }
            else
            {
                rootXidMLNode.AppendChild("Name", value);
            }
            // Runs only after the XML change succeeds, so an exception above means no notification
            // is sent.
            Update();
        }

        private string GetName()
        {
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode nameNode = rootXidMLNode.SelectSingleNode("./Name");
            if (nameNode != null)
            {
                return nameNode.Value;
            }
            else
            {
                throw new XidMLProcessingException(string.Format(string.Format(CultureInfo.InvariantCulture, "'Name' element does not exist")));
            }
        }

        /// <summary>
        /// Unlike SetName, there is no emptiness check: any value, including an empty one, is
        /// written.
        /// </summary>
        private void SetValue(string value)
        {
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode valueNode = rootXidMLNode.SelectSingleNode("./Value");
            if (valueNode != null)
            {
                valueNode.Value = value;
            }
            else
            {
                rootXidMLNode.AppendChild("Value", value);
            }
            Update();
        }

        private string GetValue()
        {
            IXidMLNode rootXidMLNode = GetRootXidMLNode();
            IXidMLNode valueNode = rootXidMLNode.SelectSingleNode("./Value");
            if (valueNode != null)
            {
                return valueNode.Value;
            }
            else
            {
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, "'Value' element does not exist"));
            }
        }

        /// <summary>
        /// Does nothing when no delegate is set, so a Specification with no owner can still be
        /// edited.
        /// </summary>
        private void Update()
        {
            if(UpdateDelegate != null)
            {
                UpdateDelegate(this);
            }
        }

        #endregion

    }
}
