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
  /// A concrete package sequence...
  /// </summary>
  internal class PackageSequence : IPackageSequence
  {
    #region Fields...
    // Store the items list...
    readonly List<IPackageSequenceItem> mItems = new List<IPackageSequenceItem>();
    #endregion Fields...

    #region IEnumerable<IPackageSequenceItem> methods...
    
    /// <summary>
    /// Get a enumerator fot he collection forync iteration.
    /// </summary>
    /// <returns>A iEnumerator</returns>
    public IEnumerator<IPackageSequenceItem> GetEnumerator()
    {
      // The enumerator is over the live list; changing it during iteration throws.
      return mItems.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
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

    /// <summary>
    /// Returns a list of package names
    /// </summary>
    public IList<string> PackageNames
    {
      get
      {
        return GetNames();
      }
    }

    #endregion IPackageSequence methods...

    #region Internals...

    /// <summary>
    /// Add a item to the package sequence.
    /// </summary>
    /// <param name="item">An item interface to assocate with a package in a sequence.</param>
    internal void Add(IPackageSequenceItem item)
    {
      // Null items are rejected, so GetNames can read item.Package without a null check on the
      // item.
      if (item == null)
      {
        throw new ArgumentNullException("item");
      }
      // Order of adding is kept; duplicates are allowed.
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
    #region Protected methos...

    /// <summary>
    /// Get the list of items as a readonly list.
    /// </summary>
    /// <returns>a read-only list of package sequence items.</returns>
    protected IList<IPackageSequenceItem> GetItems()
    {
      // A read-only copy, so callers cannot change the sequence through it.
      List<IPackageSequenceItem> itemList = new List<IPackageSequenceItem>();
      foreach (IPackageSequenceItem item in mItems)
      {
        itemList.Add(item);
      }
      return itemList.AsReadOnly();
    }

    /// <summary>
    /// Get the list of names in the sequence.
    /// </summary>
    /// <returns>a read-only list of package names.</returns>
    protected IList<string> GetNames()
    {
      // Items without a package are skipped, so the name count can be less than Count.
      List<string> nameList = new List<string>();
      foreach (IPackageSequenceItem item in mItems)
      {
        if (item.Package != null)
        {
          // Get the package name and put it in the list...
          nameList.Add(item.Package.Name);
        }
      }
      // A new read-only list is built on every PackageNames read.
      return nameList.AsReadOnly();
    }

    #endregion Protected methos...

  }
}
