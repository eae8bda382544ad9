/*
 * Base contract for objects backed by XML. Each one can record and return its parent file, an
 * XPath navigator and its root node, and can read a value or test for a node at an XPath.
 */
using System.Xml;
using System.Xml.XPath;

namespace IXVIVEL.XidML
{
    public interface IXidMLObject
    {
        IXidMLFile GetParentXidMLFile();
        void StoreParentXidMLFile(IXidMLFile parentXidMLFile);

        string GetParentFileName();

        XPathNavigator GetXPathNavigator();
        void StoreXPathNavigator(XPathNavigator xPathNavigator);

        XmlNode GetRootNode();
        IXidMLNode GetRootXidMLNode();
        void StoreRootNode(XmlNode rootNode);

        IFtiComponent CloneXXX();

        string GetValueAtXPath(string xPath);
        bool NodeExists(string xPath);
    }
}
