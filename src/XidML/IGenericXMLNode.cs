using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Generic XML node interface. Exposes access to most common XML methods as a generic object
    /// </summary>
    public interface IGenericXMLNode
    {
        /// <summary>
        /// Returns the parent XML node
        /// </summary>
        /// <returns></returns>
        IGenericXMLNode ParentXMLNode { get; }
        /// <summary>
        /// Returns the name of the node
        /// </summary>
        string NodeName { get; }
        /// <summary>
        /// Returns the value of this node, or sets it to given value.
        /// </summary>
        string Value { get; set; }
        /// <summary>
        /// Gets the qualified name of the node (including the prefix and node name).
        /// </summary>
        string QualifiedName { get; }
        /// <summary>
        /// Retrieves the markup representing this node and all its children
        /// </summary>
        string OuterXml { get; }

        /// <summary>
        /// Returns the namespace prefix for this node (or empty if namespace does not exist)
        /// </summary>
        string NamespacePrefix { get; }
        /// <summary>
        /// Returns the namespace URI for this node (or empty if namespace does not exist)
        /// </summary>
        string NamespaceURI { get; }

        /// <summary>
        /// Retrieves the value for the node
        /// </summary>
        /// <returns></returns>
        string GetValue();

        /// <summary>
        /// sets the value for the node, will only work if the node is a terminating node, i.e. leaf value
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        bool SetValue(string text);
        /// <summary>
        /// Return the name of the node
        /// </summary>
        /// <returns></returns>
        string GetNodeName();

        /// <summary>
        /// Determines if an attribute exists on the given node
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        bool AttributeExists(string attributeName);
        /// <summary>
        /// Retrieves the value of an attribute
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        string GetAttributeValue(string attributeName);

        /// <summary>
        /// Sets the value of an attribute appended to the current node
        /// if the attribute exists then it is updated otherwise an error is thrown
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool SetAttributeValue(string attributeName, string value);

        /// <summary>
        /// Sets the value of an attribute appended to the current node
        /// if the attribute exists then it is updated otherwise an error is thrown
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool TrySetAttributeValue(string attributeName, string value);
        /// <summary>
        /// Removes the specified attribute from the child node otherwise throw exception.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        bool RemoveAttribute(string attributeName);

        /// <summary>
        /// Insert an element directly after the current element
        /// </summary>
        /// <param name="elementName"></param>
        /// <returns></returns>
        bool InsertAfter(string elementName);

        /// <summary>
        /// Inserts a tree of xml directly after the current element
        /// </summary>
        /// <param name="XML"></param>
        /// <returns></returns>
        bool InsertXMLTreeAfter(string XML);

        /// <summary>
        /// Insert and element and value directly after the current element
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="elementValue"></param>
        /// <returns></returns>
        bool InsertAfter(string elementName, string elementValue);

        /// <summary>
        /// Insert an element directly before the current element
        /// </summary>
        /// <param name="elementName"></param>
        /// <returns></returns>
        bool InsertBefore(string elementName);

        /// <summary>
        /// Inserts a tree of xml directly before the current element
        /// </summary>
        /// <param name="XML"></param>
        /// <returns></returns>
        bool InsertXMLTreeBefore(string XML);


        /// <summary>
        /// Insert an element and its value directly before the current element
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="elementValue"></param>
        /// <returns></returns>
        bool InsertBefore(string elementName, string elementValue);


        /// <summary>
        /// Finds a any instance of a given node based on the xpath given and removes it if it exists
        /// </summary>
        /// <param name="xPath">The xpath expression for the node to delete</param>
        void RemoveFirstMatchingNodeAtXPath(string xPath);

        /// <summary>
        /// Deletes any node values for the current node leaving all attributes intact
        /// </summary>
        /// <returns></returns>
        bool DeleteSelf();

        /// <summary>
        /// Selects a number of nodes based on the xpath search expression
        /// </summary>
        /// <param name="xPath">The xpath expression</param>
        /// <param name="nodes">The nodes returned by the xPath expression</param>
        /// <returns>The number of nodes found, -1 if error occurs</returns>
        int Select(string xPath, out IXidMLNodeIterator nodes);

        /// <summary>
        /// Selects nodes at the given xpath location
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        IEnumerable<IXidMLNode> Select(string xpath);

        /// <summary>
        /// gets the value of the first matching node at the given xpath
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        string SelectNodeValue(string xPath);

        /// <summary>
        /// gets the value of the first matching node with the given namespace info at the given xpath
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="namespacePrefix"></param>
        /// <param name="namespaceURI"></param>
        /// <returns></returns>
        string SelectNodeValue(string xPath, string namespacePrefix, string namespaceURI);

        /// <summary>
        /// determines if a node exists at the given xpath location
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        bool NodeExists(string xPath);

        /// <summary>
        /// determines if a node with the given namespace info exists at the given xpath location
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="namespacePrefix"></param>
        bool NodeExists(string xPath, string namespacePrefix, string namespaceURI);

        /// <summary>
        /// returns the number of nodes located at the xpath query given
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        int NodeCount(string xPath);

        /// <summary>
        /// Finds and return the namespace prefix corresponding to the URI within the node scope
        /// </summary>
        /// <param name="namespaceURI"></param>
        /// <returns></returns>
        string LookupNamespaceURIForPrefix(string namespaceURI);

        /// <summary>
        /// Finds and return the namespace URI corresponding to the prefix within the node scope
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        string LookupNamespacePrefixForURI(string uri);

    }
}
