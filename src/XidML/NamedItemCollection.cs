using IXVIVEL.XidML.Builder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// Base class for a generic collection of type T where each object stored in the collection also contains a unique name 
    /// assosciated with the object.  The collection guarantees the uniqueness of the object names in the collection
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal abstract class NamedItemCollection<T> : INamedItemCollection<T>
    {
        /// <summary>
        /// The named items held in the collection
        /// </summary>
        private readonly Dictionary<string, T> mItems = null;


        /// <summary>
        /// Initialize the collection with the default capacity set to zero
        /// </summary>
        internal NamedItemCollection()
        {
            mItems = new Dictionary<string, T>();
        }


        /// <summary>
        /// Initialize the collection with the specified capacity for the collection
        /// </summary>
        /// <param name="capacity"></param>
        internal NamedItemCollection(int capacity)
        {
            mItems = new Dictionary<string, T>( capacity );
        }


        /// <summary>
        /// Gets the IEnumerable interface for the collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            return mItems.Values.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        
        /// <summary>
        /// Integral collecional indexer
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <exception cref="NonExistentItemException">Thrown if the required named item was not found in the collection</exception>
        public T this[string name]
        {
            get
            {
                T item;
                if (!mItems.TryGetValue(name, out item))
                {
                    throw new NonExistentItemException(string.Format(CultureInfo.InstalledUICulture, name));
                }
                return item;
            }
            set
            {
                if (!mItems.ContainsKey(name))
                {
                    throw new NonExistentItemException(string.Format(CultureInfo.InstalledUICulture, name));
                }
                mItems[name] = value;
            }
        }


        /// <summary>
        /// Determines if a item with this name exists in the collection
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool HasItem(string name)
        {
            return mItems.ContainsKey(name);
        }


        /// <summary>
        /// Attempts to retrieve the name item from the collection
        /// </summary>
        /// <param name="name"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryGetItem(string name, out T item)
        {
            return mItems.TryGetValue(name, out item);
        }


        /// <summary>
        /// Gets the amount of items in the collection
        /// </summary>
        public int Count
        {
            get
            {
                return mItems.Count;
            }
        }


        /// <summary>
        /// Gets a list of all unique names stored in the collection.  The getter for this returns a new List instance on each invocation.
        /// If you require access to the names, it is recommended that this property is only accessed once and the value stored for
        /// later access/use, unless a new instance of the list is required for each operation 
        /// </summary>
        public System.Collections.Generic.IList<string> Names
        {
            get
            {
                return GetNames();
            }
        }

        /// <summary>
        /// Gets a list of all the unique items stored in the collection.  The getter for this returns a new List instance on each 
        /// invocation.  If you require access to the items, it is recommended that this property is only accessed once and the 
        /// value stored for later access/use, unless a new instance of the list is required for each operation.  Items can also be
        /// accessed using the enumartor
        /// </summary>
        public System.Collections.Generic.IList<T> Items
        {
            get
            {
                return GetItems();
            }
        }


        /// <summary>
        /// Add a named item to the collection
        /// </summary>
        /// <param name="name"></param>
        /// <param name="item"></param>
        /// <exception cref="System.ArgumentNullException">Throws if name is null or empty</exception>
        /// <exception cref="System.ArgumentNullException">Throws if item is null or empty</exception>
        /// <exception cref="System.ArgumentException">Thrown if the item is already present in the collection</exception>
        internal void Add(string name, T item)
        {
            // An empty name is rejected as well as null, so every key is a non-empty string.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            // For value types this check is always false.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (!mItems.ContainsKey(name))
            {
                mItems.Add(name, item);
            }
            else
            {
                throw new ArgumentException("Duplicate value found", String.Format(CultureInfo.InvariantCulture,
                    "An item with the name '{0}' has already been added to the collection", name));
            }
        }


        /// <summary>
        /// Remove a named item from the collection
        /// </summary>
        /// <param name="name"></param>
        internal void Remove(string name)
        {
            mItems.Remove(name);
        }


        /// <summary>
        /// A compilation function that returns a new collection of all the items in the collection that's created on the fly each time this getter is accessed
        /// </summary>
        /// <returns></returns>
        protected IList<T> GetItems()
        {
            List<T> items = new List<T>();
            foreach (T t in mItems.Values)
            {
                items.Add(t);
            }
            // The wrapper is read-only, but it is a new snapshot each time, so later changes to
            // the collection are not seen through it.
            return items.AsReadOnly();
        }


        /// <summary>
        /// A compilation function that returns a new collection of all the items in the collection that's created on the fly each time this getter is accessed
        /// </summary>
        /// <returns></returns>
        protected IList<string> GetNames()
        {
            List<string> names = new List<string>();
            foreach (string s in mItems.Keys)
            {
                names.Add(s);
            }
            return names.AsReadOnly();
        }
    }
}
