using System;
using System.Xml.XPath;
using IXVIVEL.XML;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML EventEnumeration type
	/// </summary>
	internal partial class EventEnumeration : XidMLObject, IEventEnumeration
	{
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="xml">xml of value</param>
		internal EventEnumeration(string xml)
		{
			// initialise instance variables
			InitialiseWithXML(xml);
		}

		/// <summary>
		/// Constructor using navigator
		/// </summary>
		/// <param name="navigator">navigator of value</param>
		internal EventEnumeration(XPathNavigator navigator)
		{
			if (navigator == null)
			{
				throw new System.ArgumentNullException("navigator");
			}

			// Unlike the other value types, the navigator position is not saved and restored here.
			InitialiseWithNavigator(navigator, "Enumeration");
		}
		/// <summary>
		/// Root node constructor        
		/// </summary>
		/// <param name="rootXidMLNode">Root node</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		/// <exception cref="System.Xml.XmlException"> thrown if the xml does not have a root node</exception>
		internal EventEnumeration(IXidMLNode rootXidMLNode)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
			// The node is expected to be named "Enumeration"; the navigator position is not
			// restored.
			InitialiseWithNavigator(navigator, "Enumeration");
		}

		#endregion		
		#region Public properties

		/// <summary>
		/// Events label
		/// </summary>
		/// <value>Properties value</value>
		public string Label
		{
			get
			{
				return GetLabel();
			}
			set
			{
				SetLabel(value);
			}
		}
		/// <summary>
		/// Value of this event
		/// </summary>
		/// <value>Properties value</value>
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

		#region Private methods

		private string GetLabel()
		{
			// Label and Value are read as plain text with no parsing, so missing elements cause no
			// parse error here.
			return GetValueAtXPath("./Label");
		}
		private string GetValue()
		{
			return GetValueAtXPath("./Value");
		}

		/// <summary>
		/// Label comes before Value, so a missing Label is prepended and a missing Value appended.
		/// </summary>
		private void SetLabel(string label)
		{
			IXidMLNode labelNode = GetNodeAtXPath("./Label");
			if (labelNode != null)
			{
				labelNode.Value = label;
			}
			else
			{
				GetRootXidMLNode().PrependChild("Label", label);
			}
		}
		private void SetValue(string value)
		{
			IXidMLNode valueNode = GetNodeAtXPath("./Value");
			if (valueNode != null)
			{
				valueNode.Value = value;
			}
			else
			{
				GetRootXidMLNode().AppendChild("Value", value);
			}
		}
		#endregion
	}
}
