using System.Xml.XPath;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// XidMLElement is an XidMLNode that represents the XidML object structure of an element.
	/// </summary>
	internal class XidMLElement : XidMLNode, IXidMLElement
	{
		#region Constructors

		/// <summary>
		/// These constructors only forward to XidMLNode; an element adds no behaviour beyond the
		/// base node.
		/// </summary>
		public XidMLElement(XPathNavigator rootNavigator)
			: base(rootNavigator)
		{
		}

		public XidMLElement(string nodeName, string nodeValue)
			: base(nodeName, nodeValue)
		{
		}

		public XidMLElement(string XMLFragment)
			: base(XMLFragment)
		{
		}

		internal XidMLElement(XPathNavigator rootNavigator, IXidMLNode parentNode)
			: base(rootNavigator, parentNode)
		{
		}
		#endregion // Constructors
    }
}
