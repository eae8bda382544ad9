/*
 * Models one element whose name (Value, Wildcard or Any) gives the kind of network location match
 * and whose text gives the value. Every constructor that takes an argument initialises the object
 * from XML text, using the outer XML of a navigator or node. The type is read from the element
 * name and changed by rebuilding the element. Derived classes parse ValueAsString into IP or MAC
 * addresses.
 */
using IXVIVEL.Base;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XidML.Common;
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Packages
{
    internal class NetworkLocationValue : XidMLObject, INetworkLocationValue
    {
        internal NetworkLocationValue()
        {
        }

        internal NetworkLocationValue(string xml)
        {
            this.InitialiseWithXML(xml);
        }

        /// <summary>
        /// The navigator's state is saved before its outer XML is read and restored afterwards, so
        /// the caller's navigator is left as it was.
        /// </summary>
        internal NetworkLocationValue(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new System.ArgumentNullException("navigator");
            }
            XML.XMLNavigatorHelper xmlNavigatorHelper = new IXVIVEL.XML.XMLNavigatorHelper();
            xmlNavigatorHelper.SaveState(navigator);
            this.InitialiseWithXML(navigator.OuterXml);
            xmlNavigatorHelper.ResetState(navigator);
        }

        internal NetworkLocationValue(IXidMLNode rootXidMLNode)
        {
            if (rootXidMLNode == null)
            {
                throw new System.ArgumentNullException("rootXidMLNode");
            }
            // Requires an XidMLNode, whose root navigator supplies the XML.
            XPathNavigator rootNavigator = ((XidMLNode)rootXidMLNode).RootNavigator;
            this.InitialiseWithXML(rootNavigator.OuterXml);
        }

        public NetworkLocationValueTypes Type
        {
            get
            {
                return GetValueType();
            }
            set
            {
                SetValueType(value);
            }
        }

        /// <summary>
        /// The path "." selects the root element itself, so the value is that element's text.
        /// </summary>
        string GetValueAsString()
        {
            IXidMLNode valueNode = this.GetRootXidMLNode().SelectSingleNode(".");
            if (valueNode != null)
            {
                return (valueNode.Value);
            }
            return (null);
        }

        /// <summary>
        /// Overwrites the root element's text; a root that cannot be selected throws
        /// XidMLProcessingException.
        /// </summary>
        void SetValueAsString(string value)
        {
            IXidMLNode valueNode = this.GetRootXidMLNode().SelectSingleNode(".");
            if (valueNode != null)
            {
                valueNode.Value = value;
            }
            else
            {
                throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
            }
        }

        string GetValueNodeName()
        {
            IXidMLNode valueNode = this.GetRootXidMLNode().SelectSingleNode(".");
            if (valueNode != null)
            {
                return (valueNode.NodeName);
            }
            return (null);
        }

        /// <summary>
        /// Element names are compared exactly and case-sensitively: &lt;Wildcard&gt; gives
        /// Wildcard, while &lt;wildcard&gt;, any other name or an empty name throws
        /// XidMLProcessingException.
        /// </summary>
        NetworkLocationValueTypes GetValueType()
        {
            string nodeName = this.GetValueNodeName();
            if (!string.IsNullOrEmpty(nodeName))
            {
                if (nodeName.Equals("Value"))
                {
                    return (NetworkLocationValueTypes.Value);
                }
                else if (nodeName.Equals("Wildcard"))
                {
                    return (NetworkLocationValueTypes.Wildcard);
                }
                else if (nodeName.Equals("Any"))
                {
                    return (NetworkLocationValueTypes.Any);
                }
                else
                {
                    throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Value', 'Wildcard' or 'Any' element expected"));
                }
            }
            throw new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'Value', 'Wildcard' or 'Any' element expected"));
        }

        /// <summary>
        /// The element is rebuilt under the name of the type, keeping its text; Any holds no text.
        /// </summary>
        void SetValueType(NetworkLocationValueTypes type)
        {
            // Any is the default, so every type other than Value and Wildcard produces an Any
            // element.
            string nodeName = "Any";
            if (type == NetworkLocationValueTypes.Value)
            {
                nodeName = "Value";
            }
            else if (type == NetworkLocationValueTypes.Wildcard)
            {
                nodeName = "Wildcard";
            }

            // The old text is read before the element is replaced. Switching to Any drops the
            // text, and switching from Any to Value gives an empty element.
            string value = (type == NetworkLocationValueTypes.Any) ? "" : this.GetValueAsString();
            var document = new System.Xml.XmlDocument();
            System.Xml.XmlElement element = document.CreateElement(nodeName);
            element.InnerText = value ?? "";
            document.AppendChild(element);
            // The object is reinitialised with the new standalone element, which carries only a
            // name and text, so any attributes or children of the old element are not kept.
            this.InitialiseWithXmlNode(document.DocumentElement);
        }

        /// <summary>
        /// The derived IP and MAC classes parse their addresses from this text.
        /// </summary>
        public virtual string ValueAsString
        {
            get
            {
                return (GetValueAsString());
            }
        }
    }
}
