using System.Xml.XPath;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// XidMLAttribute is an XidMLNode that represents the XidML object structure of an attribute.
	/// </summary>
	internal class XidMLAttribute : XidMLNode, IXidMLAttribute
	{
        public XidMLAttribute(XPathNavigator rootNavigator) : base(rootNavigator)
        {
        }

        public XidMLAttribute(string xPathLocation, IFtiComponent parentComponent, IXidMLNode parentNode) : base(xPathLocation, parentComponent, parentNode)
        {
        }

        internal XidMLAttribute(XPathNavigator rootNavigator, IXidMLNode parentNode) : base(rootNavigator, parentNode)
        {
        }
        #region IXidMLAttribute members
		/// <summary>
		/// This function returns the XPath expression (xidml based) used to locate this attribute in an XML document.
		/// 
		/// Overwritten from base XidMLProperty class.
		/// </summary>
		/// <returns>XPath expression to locate the value of the node</returns>
        internal override string GetNodeXPath()
		{
			// Builds a path by prefixing each named ancestor, for example an attribute id under
			// Parameter under Parameters gives Parameters/Parameter/@id.
			var nodeXPath = "@" + NodeName;
			var parentNodeName = "";

			// Work our way up the tree building an xPath as we go.
			for (var ancestorNavigator = mRootNavigator.SelectSingleNode("..");
				ancestorNavigator != null;
				ancestorNavigator = ancestorNavigator.SelectSingleNode(".."))
			{
				parentNodeName = ancestorNavigator.Name;
				// The document root has an empty name, so it adds no step and the result stays
				// relative.
				if (parentNodeName != null && parentNodeName.Length > 0)
				{
					nodeXPath = parentNodeName + "/" + nodeXPath;
				}
			}

			// The navigator state is reset after walking up so later reads start from this
			// attribute again.
			mNavigatorState.ResetState(mRootNavigator);

			return nodeXPath;
		}
        #endregion
    }
}
