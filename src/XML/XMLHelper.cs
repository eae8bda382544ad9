using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

using IXVIVEL.XML;
using IXVIVEL.Base;

namespace IXVIVEL.XML
{
	/// <summary>
	/// Various helper functions for dealing with xmldocuments.
	/// </summary>
	public class XMLHelper
	{
		/// <summary>
		/// Get the name of the root node
		/// </summary>
		/// <param name="nodesNavigator"></param>
		/// <returns></returns>
		public static string GetRootElementName(XPathNavigator nodesNavigator)
		{
            string rootElementName = "";
            if (nodesNavigator == null) throw new ArgumentNullException("nodesNavigator");
            // Selecting "/*" returns the root element, whatever the current position of the
            // navigator.
            XPathNavigator rootNavigator = nodesNavigator.SelectSingleNode("/*");
            if(rootNavigator != null) rootElementName = rootNavigator.Name;
            return rootElementName;
		}

		/// <summary>
		/// Gets the value of the specified attribute. If the attribute doesn't exist, a NonExistingAttributeException is thrown.
		/// </summary>
		/// <param name="xmlNode"></param>
		/// <param name="attributeName"></param>
		/// <returns></returns>
		public static string GetAttributeValue(XmlNode xmlNode, string attributeName)
		{
			string attributeValue = "";
            if (xmlNode == null) throw new ArgumentNullException("xmlNode");
            if(attributeName ==null) throw new ArgumentNullException("attributeName");
			// The navigator is positioned on xmlNode, so the attribute is looked up on that node.
			XPathNavigator nav = xmlNode.CreateNavigator();
			if (!XMLHelper.TryGetAttributeValue(nav, attributeName, ref attributeValue)) 
			{
				throw new NonExistingAttributeException(attributeName);
			}
			return attributeValue;
		}

		/// <summary>
		/// tries to retrieve the value of the specified attribute. If navigator doesn't contain the
		/// specified attribute, false is returned and the value is set to an empty string. 
		/// </summary>
		/// <param name="navigator"></param>
		/// <param name="attributeName"></param>
		/// <param name="attributeValue"></param>
		/// <returns></returns>
		public static bool TryGetAttributeValue(XPathNavigator navigator, string attributeName, ref string attributeValue) 
		{     
			bool foundAttribute= true;
			attributeValue = "";
            if (navigator == null) throw new ArgumentNullException("navigator");
            if (attributeName == null) throw new ArgumentNullException("attributeName");
			// it is imortant to select ./@ and not @ becourse this can cause an xpath compiltion exception
			if (attributeName.Length > 0) 
			{
				// The name is spliced into the XPath unescaped; a name that is not a valid XPath
				// name test makes SelectSingleNode throw, and a wildcard such as "*" matches the
				// first attribute.
				String xpath = "./@" + attributeName;
				XPathNavigator att = navigator.SelectSingleNode(xpath);
				if (att != null)
					attributeValue = att.Value;
				else
					foundAttribute = false;
			} 
			else
			{
				// attributeName is empty here, so the exception message is empty.
				throw new InvalidAttributeNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, attributeName));
			}
			return foundAttribute;
		}

		/// <summary>
		/// Gets the value of the specified attribute. If the attribute doesn't exist, a NonExistingAttributeException is thrown.
		/// </summary>
		/// <param name="navigator"></param>
		/// <param name="attributeName"></param>
		/// <returns></returns>
		public static string GetAttributeValue(XPathNavigator navigator, string attributeName) 
		{     
            if (navigator == null) throw new ArgumentNullException("navigator");
            if (attributeName == null) throw new ArgumentNullException("attributeName");
			string attributeValue="";
			if (!XMLHelper.TryGetAttributeValue(navigator, attributeName, ref attributeValue))
				throw new NonExistingAttributeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, attributeName));
			return attributeValue;
		}

		/// <summary>
		/// Sets the value of the specified attribute
		/// </summary>
		/// <param name="navigator"></param>
		/// <param name="attributeName"></param>
		/// <param name="value"></param>
		public static void SetAttributeValue(XPathNavigator navigator, string attributeName, string value)
		{
            if (navigator == null) throw new ArgumentNullException("navigator");
            if (attributeName == null) throw new ArgumentNullException("attributeName");
			if (attributeName.Length > 0)
			{
				string xpath = "./@" + attributeName;
				// Only an existing attribute is changed; a missing one is not created but reported
				// by exception.
				XPathNavigator att = navigator.SelectSingleNode(xpath);
				if (att != null)
					att.SetValue(value);
				else 
					throw new NonExistingAttributeException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, attributeName));
			}
			else 
			{
				throw new InvalidAttributeNameException(string.Format(System.Globalization.CultureInfo.InstalledUICulture, "No zero-length strings"));
			}
		}	

		/// <summary>
		/// Gets the value of the specified xpath entry. 
		/// </summary>
		/// <param name="navigator"></param>
		/// <param name="xPath"></param>
		/// <param name="value"></param>
		/// <returns>true if it exits</returns>
		public static bool GetElementValue(XPathNavigator navigator, string xPath,  ref string value)
		{
			bool exists=false;
            if (navigator == null) throw new ArgumentNullException("navigator");
			// xPath is not null-checked here, unlike in SetElementValue; value is left unchanged
			// when nothing matches.
			XPathNavigator element = navigator.SelectSingleNode(xPath);
			if (element != null)
			{
				// Value is the concatenated text of the node and all its descendants.
				value = element.Value;
				exists = true;
			}
			return exists;
		}

		/// <summary>
		/// Sets the value of the specified xpath entry. 
		/// </summary>
		/// <param name="navigator"></param>
		/// <param name="xPath"></param>
		/// <param name="value"></param>
		/// <returns>true if it exits and has been set</returns>
		public static bool SetElementValue(XPathNavigator navigator, string xPath, string value)
		{
			bool setValue=false;
            if (navigator == null) throw new ArgumentNullException("navigator");
            if (xPath == null) throw new ArgumentNullException("xPath");
			XPathNavigator element = navigator.SelectSingleNode(xPath);
			if (element != null)
			{
				// On an element this replaces all of its children with one text node.
				element.SetValue(value);
				setValue = true;
			}
			return setValue;
		}

		/// <summary>
		/// Gets the value of the node held by the specified element.
		/// If an element with that name does not exist, false is returned.
		/// If an element with that name exists, the value of its node is returned,
		/// and true is returned.
		/// </summary>
		/// <param name="paranetElement"></param>
		/// <param name="childElementName"></param>
		/// <param name="elementValue"></param>
		/// <returns></returns>
		public static bool GetChildNodeValue(XmlNode paranetElement, string childElementName,  ref string elementValue)
		{
			bool gotValue=false;
            if (paranetElement == null) throw new ArgumentNullException("paranetElement");
            if (childElementName == null) throw new ArgumentNullException("childElementName");
			// An empty child name returns false without touching elementValue, unlike the
			// attribute getters, which throw.
			if (childElementName.Length > 0)
			{
				XPathNavigator navigator = paranetElement.CreateNavigator();
				string xPath = "./" + childElementName;
				XPathNavigator element = navigator.SelectSingleNode(xPath);
				if (element != null) 
				{
					elementValue = element.Value;
					gotValue = true;
				}
			}
			
			return gotValue;
		}

		/// <summary>
		/// Gets the value of the node held by the specified element.
		/// If an element with that name does not exist, false is returned.
		/// If an element with that name exists, the value of its node is returned,
		/// and true is returned.
		/// </summary>
		/// <param name="navigator"></param>
		/// <param name="childElementName"></param>
		/// <param name="elementValue"></param>
		/// <returns></returns>
		public static bool GetChildNodeValue(XPathNavigator navigator, string childElementName,  ref string elementValue)
		{
			bool gotValue=false;
            if (navigator == null) throw new ArgumentNullException("navigator");
            if (childElementName == null) throw new ArgumentNullException("childElementName");
			if (childElementName.Length > 0)
			{
				string xPath = "./" + childElementName;
				XPathNavigator element = navigator.SelectSingleNode(xPath);
				if (element != null) 
				{
					elementValue = element.Value;
					gotValue = true;
				}
			}
			
			return gotValue;
		}

		/// <summary>
		/// Determines if the current node has children
		/// </summary>
		/// <param name="nav"></param>
		/// <returns></returns>
		static public bool HasChildren(XPathNavigator nav)
		{
			bool hasChildren = false;
			// HasChildren is also true for text-only content, so element children are counted
			// separately.
			if(nav.HasChildren)
			{
				XPathNodeIterator children = nav.SelectChildren(XPathNodeType.Element);
				if(children.Count > 0)
				{
					hasChildren = true;
				}
			}
			return hasChildren;
		}
	}
}
