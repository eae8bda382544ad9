using System;
using System.Collections.Generic;

namespace IXVIVEL.XidML.Parameters
{
    /// <summary>
    /// Holds bit enumerations in insertion order; items are only added, never removed, and nulls
    /// are refused by Add.
    /// </summary>
    internal class BitEnumerationCollection : IBitEnumerationCollection
    {
        /// <summary>
        /// The items
        /// </summary>
        private readonly List<IBitEnumeration> mItems = new List<IBitEnumeration>();

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IBitEnumeration> GetEnumerator()
        {
            return this.mItems.GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="ArgumentNullException">item</exception>
        internal void Add(IBitEnumeration item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.mItems.Add(item);
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <returns></returns>
        protected IList<IBitEnumeration> GetItems()
        {
            // Copies into a new list before wrapping it, so the caller gets a read-only snapshot
            // that later Add calls do not change.
            List<IBitEnumeration> items = new List<IBitEnumeration>();
            foreach (IBitEnumeration item in this.mItems)
            {
                items.Add(item);
            }
            return items.AsReadOnly();
        }
    }
}
