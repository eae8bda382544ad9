namespace IXVIVEL.XidML
{
    /// <summary>Interface for XidML Extensions</summary>
    public interface IXidMLExtension
    {
        /// <summary>Gets the extension namespace</summary>
        string NamespaceURI { get; }

        /// <summary>Gets the extension prefix</summary>
        string NamespacePrefix { get; }

        /// <summary>Appends a child node to the node at xPath</summary>
        IXidMLNode AppendChildNode(string elementName, string value);
        /// <summary>Appends a child node to the node at xPath</summary>
        IXidMLNode AppendChildNode(string elementName);
        /// <summary>Appends a child node to the source node</summary>
        void AppendChildNode(IXidMLNode sourceNode, IXidMLNode newNode);
        /// <summary>Prepends a child node to the node at xPath</summary>
        IXidMLNode PrependChildNode(string elementName, string value);
        /// <summary>Prepends a new node as a child of its parent node</summary>
        void PrependChildNode(IXidMLNode newNode);

        /// <summary>Deletes a node XML tree from the document</summary>
        void DeleteNode(IXidMLNode node);
       
        /// <summary>Updates the value of a node</summary>
        void UpdateNodeValue(IXidMLNode node, string value);

        /// <summary>Tries to find the node at the given xpath</summary>
        IXidMLNode GetNodeAtXPath(string xPath);
        /// <summary>Tries to find the node value at the given xpath</summary>
        string GetValueAtXPath(string xPath);

        /// <summary>Determines if a node exists at the given xpath</summary>
        bool NodeExists(string xPath);
    }
}
