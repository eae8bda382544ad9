/*
 * Enumerable list of integer subaddress map entries kept in insertion order. Only code in this
 * assembly adds to it, and any value is accepted, including duplicates.
 */
using System.Collections.Generic;
using System.Collections;

namespace IXVIVEL.XidML.Packages
{
    internal class SubAddressMapCollection : ISubAddressMapCollection
    {
        public SubAddressMapCollection()
        {
            mItems = new List<int>();
        }
        /// <summary>
        /// The capacity only presizes the list; it does not limit how many entries Add accepts.
        /// </summary>
        public SubAddressMapCollection(int capacity)
        {
            mItems = new List<int>(capacity);
        }

        public IEnumerator<int> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal void Add(int map)
        {
            mItems.Add(map);
        }

        readonly List<int> mItems = null;

    }
}
