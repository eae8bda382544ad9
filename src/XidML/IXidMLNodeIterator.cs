/*
 * Indexed list of nodes that can be cleared, appended to, enumerated, counted, and read by index
 * or as an array.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    public interface IXidMLNodeIterator
    {
        IEnumerator<IXidMLNode> GetEnumerator();
        void Clear();
        void AddNode(IXidMLNode node);
        int Count { get; }
        IXidMLNode[] Nodes { get; }
        IXidMLNode this[int index] { get; }
    }
}
