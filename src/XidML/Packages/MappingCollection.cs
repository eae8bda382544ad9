/*
 * Ordered list of package content mappings that callers can enumerate and read but not change.
 * Only code in this assembly adds to it, through Add, which rejects null but accepts duplicates.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IXVIVEL.XidML.Packages
{
    internal class MappingCollection : IMappingCollection
    {
        public IEnumerator<IPackageContentMapping> GetEnumerator()
        {
            return (mItems.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (this.GetEnumerator());
        }

        readonly IList<IPackageContentMapping> mItems = new List<IPackageContentMapping>();

        public IList<IPackageContentMapping> Items
        {
            get
            {
                // The cast holds because mItems is always the List created at its declaration.
                // AsReadOnly wraps that live list, so later calls to Add show through the returned
                // view.
                return (mItems as List<IPackageContentMapping>).AsReadOnly();
            }
        }

        public int Count
        {
            get
            {
                return (mItems.Count);
            }
        }

        internal void Add(IPackageContentMapping item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            mItems.Add(item);
        }
    }
}
