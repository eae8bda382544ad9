/*
 * Declares access to one XML file's document, root node, XPath navigator and name, both as
 * properties and as methods; the Get methods pass results through ref arguments and return a
 * StatusCode.
 */
using IXVIVEL.Base;
using System.Xml;
using System.Xml.XPath;

namespace IXVIVEL.XML
{
    public interface IXMLFile
    {
        XmlDocument DocumentObject { get; set; }

        XmlNode RootNode { get;}
        
        XPathNavigator XPathNavigator { get; }

        string FileName { get; }

        StatusCode GetDocumentObject(ref XmlDocument XmlDocument);

        StatusCode StoreDocumentObject(XmlDocument XmlDocument);

        StatusCode GetRootElement(ref XmlNode RootNode);

        StatusCode GetXPathNavigator(ref XPathNavigator xpathNavigator);

        string GetRootNodeName();

        string GetFileName();
    }
}
