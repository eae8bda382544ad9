using System.Collections.Generic;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A read-only collection whose items are looked up by name. The indexer gives no fallback for
    /// a missing name, so use HasItem or TryGetItem when a name may be absent; TryGetItem gives
    /// default(T) on a miss.
    /// </summary>
    public interface INamedItemCollection<T> : IEnumerable<T>
    {
        /// <summary>
        /// Retrieves the item from the collection with the given name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        T this[string name] { get; }

        /// <summary>
        /// Determines if an item with the given name exists
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool HasItem(string name);

        /// <summary>
        /// Tries to retrieve the item with the given name
        /// </summary>
        /// <param name="name">the name of the item to search for</param>
        /// <param name="item">the item returned by the search - default(T) is returned if the item does not exist</param>
        /// <returns>true if the item is found</returns>
        bool TryGetItem(string name, out T item);

        /// <summary>
        /// Returns the number of items in the collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns a list of the names of all the items in the collection. This just allows the option of accessing a list instead
        /// of an IEnumerable.
        /// </summary>
        IList<string> Names { get; }

        /// <summary>
        /// Returns a list of all the item in the collection. This just allows the option of accessing a list instead
        /// of an IEnumerable.
        /// </summary>
        IList<T> Items { get; }

    }
}
