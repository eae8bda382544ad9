using IXVIVEL.XidML;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;


namespace IXVIVEL.XidML
{
	/// <summary>
	/// Simple iterator class (indexer) for accessing IXidMLNode objects as a 
	/// zero-indexed collection
	/// </summary>
	public class XidMLNodeIterator : IXidMLNodeIterator {
		/// <summary>
		/// Keys are always 0..Count-1 because AddNode uses the current Count as the next key and
		/// nothing removes single entries.
		/// </summary>
		private readonly Dictionary<int, IXidMLNode> mXMLNodes;

		/// <summary>
		/// Default constructor
		/// </summary>
		public XidMLNodeIterator()
		{
			mXMLNodes = new Dictionary<int, IXidMLNode>();
		}

		#region IXidMLNodeIterator Members

		/// <summary>
		/// Returns an enumerator that iterates through a collection
		/// </summary>
		/// <returns></returns>
		public IEnumerator<IXidMLNode> GetEnumerator()
		{
			// Yields nodes in the dictionary's key order; the Nodes property gives an order fixed
			// by index.
			Dictionary<int, IXidMLNode>.KeyCollection Keys = mXMLNodes.Keys;

			// Enumerate through the keys, yielding each one in turn
			foreach (int key in Keys)
			{
				yield return mXMLNodes[key];
			}
		}

		/// <summary>
		/// Overloaded indexer. If the specified index is not found, an 
		/// exception is generated
		/// </summary>
		/// <param name="index">Zero-based index to find</param>
		/// <returns>The IXidMLNode object at the specified index. An exception is 
		/// thrown if index is invalid</returns>
		public IXidMLNode this[int index]
		{
			//throws index exception
			get
			{
				// An index outside 0..Count-1 throws instead of returning null, so callers must
				// check Count first.
				if (!mXMLNodes.TryGetValue(index, out IXidMLNode matchingNode))
				{
					// The exception message is only the index itself, e.g. "5".
					string Message = string.Format(CultureInfo.InstalledUICulture, index.ToString());
					throw new IndexOutOfRangeException(Message);
				}
				return matchingNode;
			}
		}

		/// <summary>
		/// Clears the node collection
		/// </summary>
		public void Clear()
		{
			// Clearing resets Count to 0, so the next added node gets index 0 again.
			mXMLNodes.Clear();
		}

		/// <summary>
		/// Adds a node to the collection of nodes currently being iterated
		/// </summary>
		/// <param name="node">The node to add to the collection</param>
		public void AddNode(IXidMLNode node)
		{
			// Each node is keyed by Count at the time it is added, e.g. the third node gets key 2.
			// The same node may be added twice under two keys.
			mXMLNodes.Add(mXMLNodes.Count, node);
		}

		/// <summary>
		/// The number of nodes in this iterator
		/// </summary>
		public int Count
		{
			get
			{
				return mXMLNodes.Count;
			}
		}

		/// <summary>
		/// Returns an array representing the nodes in this iterator
		/// </summary>
		public IXidMLNode[] Nodes
		{
			get 
			{
				// The array is the same length as the collection; an empty collection gives an
				// empty array, not null.
				IXidMLNode[] returnValue = new IXidMLNode[mXMLNodes.Count];
				int num = 0;
				for (int i = 0; i < mXMLNodes.Count; i++)
				{
					// Lookups by 0..Count-1 rely on the keys being contiguous, which AddNode
					// keeps.
					returnValue[num] = mXMLNodes[i];
					num++;
				}
				return returnValue;
			}
		}
		#endregion
	}
}
