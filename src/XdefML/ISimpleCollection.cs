namespace IXVIVEL.XdefML
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Collections.Specialized;

    /// <summary>
    /// Defines the accessors of a xdefml simple collection
    /// </summary>
    /// <typeparam name="T">The type to implement for this simple collection</typeparam>
    public interface ISimpleCollection<T> : IEnumerable<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Adds an item to the collection
        /// </summary>
        /// <param name="item">the item to add</param>
        void Add(T item);

        /// <summary>
        /// Removes an item at a given index from the collection
        /// </summary>
        /// <param name="index">the index at which to remove the item</param>
        void RemoveAt(int index);

        /// <summary>
        /// Removes an item from the collection
        /// </summary>
        /// <param name="item">the item to remove</param>
        /// <returns>a value indicating whether the item was removed or not</returns>
        bool RemoveItem(T item);

        /// <summary>
        /// Clears the entire collection of all items
        /// </summary>
        void Clear();

        /// <summary>
        /// Gets the number of items in the collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the item at the given index in the collection
        /// </summary>
        /// <param name="index">the index of the desired item</param>
        /// <returns>the item at the given index</returns>
        T this[int index] { get; }
    }
}
