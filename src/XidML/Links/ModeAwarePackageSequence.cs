using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

using IXVIVEL.XML;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using System.Collections;


namespace IXVIVEL.XidML.Links
{
  /// <summary>
  /// A concrete ModeAwware PAckageSequences (Mode -> PackageSequence...)
  /// </summary>
  internal class ModeAwarePackageSequence : IModeAwarePackageSequence
  {
    #region Fields...
    // store the items...(PackageSequenceItem)
    readonly List<IPackageSequenceItem> mItems = new List<IPackageSequenceItem>();
    #endregion Fields..

    #region IEnumerable<IPackageSequenceItem> methods...
    
    /// <summary>
    /// Get package sequence itemenumerator of the collection
    /// </summary>
    /// <returns>The enumerator...</returns>
    public IEnumerator<IPackageSequenceItem> GetEnumerator()
    {
      // The enumerator is over the live list; adding during iteration throws
      // InvalidOperationException.
      return mItems.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return  this.GetEnumerator();
    }
    #endregion IEnumerable<IPackageSequenceItem> methods...
    #region IPackageSequence methods...

    /// <summary>
    /// Get a count of the items...
    /// </summary>
    public int Count
    {
      get
      {
        return mItems.Count;
      }
    }

    #endregion IPackageSequence methods...

    #region Internals...

    /// <summary>
    /// Add a item to the package sequence.
    /// </summary>
    /// <param name="item">An item interface to assocate with a package in a sequence.</param>
    /// <exception cref="System.ArgumentNullException">if null is passed.</exception>
    internal void Add(IPackageSequenceItem item)
    {
      // Null items are rejected, so enumeration never yields null.
      if (item == null)
      {
        throw new ArgumentNullException("item");
      }
      // Duplicates are allowed; the same item can be added more than once.
      mItems.Add(item);
    }

    /// <summary>
    /// Remove a item from the package sequence.
    /// </summary>
    /// <param name="item">An item interface to assocate with a package in a sequence.</param>
    internal void Remove(IPackageSequenceItem item)
    {
      throw new NotImplementedException();
    }

    #endregion Internals....

    #region Protected...

    /// <summary>
    /// Get the list of items as a readonly list.
    /// </summary>
    /// <returns>a read-only list of PackageSequenceItems</returns>
    protected IList<IPackageSequenceItem> GetItems()
    {
      // A copy is wrapped read-only, so later Adds do not show in a list already returned.
      List<IPackageSequenceItem> itemList = new List<IPackageSequenceItem>();
      foreach (IPackageSequenceItem item in mItems)
      {
        itemList.Add(item);
      }
      return itemList.AsReadOnly();
    }

    #endregion Protected...
  }
}
