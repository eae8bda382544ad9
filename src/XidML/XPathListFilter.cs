/*
 * Tests components against a stored XPath expression: IsSatisfiedBy reports whether the expression
 * matches anything under the component's root node. The XPath property and the StoreXPath and
 * GetXPath methods read and write the same field.
 */
using System;
using IXVIVEL.XidML.Common;


namespace IXVIVEL.XidML
{
    public class XPathListFilter : IXPathListFilter
    {
        public XPathListFilter()
        {
        }

        private string mXPath = "";
        
        public string XPath
        {
            get
            {
                return GetXPath();
            }
            set
            {
                StoreXPath(value);
            }
        }

        public void StoreXPath(string xPath)
        {
            mXPath = xPath;
        }

        public string GetXPath()
        {
            return mXPath;
        }

        /// <exception cref="ArgumentNullException"/>
        public bool IsSatisfiedBy(IFtiComponent component)
        {
            if(component == null)
                throw new ArgumentNullException("component");

            // Relative expressions such as './Documentation' are resolved from the component's
            // root element.
            IXidMLNode root = component.GetRootXidMLNode();

            return root.NodeExists(GetXPath());
        }
    }
}
