/*
 * Declares an XML node in an XidML document that knows its file, schema XPath, parent node and
 * owning component, and exposes child elements and attributes as node lists. Editing methods add
 * attributes, append or prepend children by name, by node or from raw XML text, insert siblings,
 * remove children and replace the node itself. SelectSingleNode queries by XPath, optionally with
 * a namespace prefix and URI.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    public interface IXidMLNode : IGenericXMLNode
    {
        IXidMLFile XidMLFile { get;  }
        string SchemaXPath { get; }
        IXidMLNode ParentNode { get; }
        IFtiComponent ContainerComponent { get; }
        IList<IXidMLNode> ChildElements { get; }
        IList<IXidMLNode> Attributes { get; }
        IXidMLNode AddAttribute(string attributeName, string attributeValue);
        IXidMLNode GetAttribute(string attributeName);
        IXidMLNode AppendChild(string elementName);
        IXidMLNode AddAttribute(string namespacePrefix, string attributeName, string namesapceURI, string attributeValue);
        IXidMLNode AppendChild(string elementName, string elementValue);
        bool AppendChild(IXidMLNode node);
        IXidMLNode AppendXMLTree(string xml);
        IXidMLNode PrependChild(string elementName);
        IXidMLNode PrependXMLTree(string xml);
        bool PrependChild(IXidMLNode node);
        IXidMLNode PrependChild(string elementName, string elementValue);
        void InsertAfter(IXidMLNode node);
        void InsertAfter(string elementName, IXidMLNode newChildNode);
        bool InsertBefore(IXidMLNode node);
        void RemoveChild(IXidMLNode node);
        void ReplaceSelf(IXidMLNode node);
        IXidMLNode SelectSingleNode(string xPath);
        IXidMLNode SelectSingleNode(string xPath, string namespacePrefix, string namespaceURI);
    }
}
