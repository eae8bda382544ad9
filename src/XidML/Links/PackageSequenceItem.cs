using System;
using System.Collections.Generic;
using System.Xml.XPath;

using IXVIVEL.XML;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using System.Globalization;


namespace IXVIVEL.XidML.Links
{
  /// <summary>
  /// A concrete item in a package sequence...
  /// </summary>
  internal class PackageSequenceItem : IPackageSequenceItem
  {   
    #region Constructors...

    /// <summary>
    /// Construct an empty item...
    /// </summary>
    public PackageSequenceItem()
    { }
    #endregion Constructors..
    #region Fields...

    // Package associated with the item...
    private IPackage mPackage = null;
    // Modes in which this package is sequences...
    private IList<String> mModes = new List<String>();
    /// <summary>
    /// Null means not set.
    /// </summary>
    private System.Nullable<bool> mIsReference;
    
    #endregion Fields..
    #region IPackageSequenceItem methods...
    /// <summary>
    /// The package reference...
    /// </summary>
    public IPackage Package
    {
      get
      {
        return GetPackage();
      }
      set
      {
        SetPackage(value);
      }
    }


    /// <summary>
    /// Get and set the offset....
    /// </summary>
    public ISequenceValue Offset
    {
      get
      {
        return GetOffset();
      }
      set
      {
        SetOffset(value);
      }
    }


    /// <summary>
    /// Get the count of the package in the sequence.
    /// </summary>
    public int Occurrences
    {
      get
      {
        return GetOccurrences();
      }
    }


    /// <summary>
    /// Get and set the modes in which this package is sequences...
    /// </summary>
    public IList<string> Modes
    {
      get
      {
        return GetModeList();
      }
      set
      {
        // The caller's list is stored as-is, not copied, so later changes to that list change this
        // item's modes.
        storeModeList(value);
      }
    }

    #endregion IPackageSequenceItem methods...
    #region Internal methods...


    /// <summary>
    /// Store a mode at the time of XML parsing....
    /// </summary>
    /// <param name="mode">The mode</param>
    internal void storeMode(String mode)
    {
      // Appends, so duplicates are kept; used while parsing.
      mModes.Add(mode);
    }

    /// <summary>
    /// Store a mode list at the time of XML parsing....
    /// </summary>
    /// <param name="modes">The modes</param>
    internal void storeModeList(IList<String> modes)
    {
      mModes = modes;
    }
    #endregion Internal methods....
    #region Private methods...

    private IList<String> GetModeList()
    {
      return mModes;
    }
 
 
    private System.Nullable<bool> GetIsReference()
    {
      return mIsReference;
    }

    private void SetIsReference(System.Nullable<bool> value)
    {
      mIsReference = value;
    }

    private void SetPackage(IPackage value)
    {
      mPackage = value;
    }

    private IPackage GetPackage()
    {
      if (mPackage == null)
      {
        return null;
      }
      // The lock is on the package object itself, shared with GetOffset and SetOffset.
      lock (mPackage)
      {
        return mPackage ;
      }
    }


    private ISequenceValue GetOffset()
    {
      // The offset is held on the package's Sequencing, not on this item; with no package the
      // offset is null.
      IPackage package = Package;
      ISequenceValue value;
      if (package == null)
      {
        return null;
      }
      lock (package)
      {
        value = package.Sequencing.Offset;
      }
      return value;
    }

    /// <summary>
    /// Set or remove the offset of the package...
    /// </summary>
    /// <param name="value">The value</param>
    private void SetOffset(ISequenceValue value)
    {
      IPackage package;
      // Locking on Package throws ArgumentNullException when no package is set, before the null
      // check inside.
      lock (Package)
      {
        package = Package;
        if (package != null)
        {
          // set the value
          if (value != null)
          {
            // A microsecond offset is applied as is; a sequence-number offset also clears any
            // occurrences value on the package.
            if (value is IMicroSecondOffset)
            {
              package.Sequencing.SetMicroSecondOffset((value as IMicroSecondOffset).Value);
            }
            else if (value is ISequenceNumberOffset)
            {
              package.Sequencing.SetSequenceNumberOffset((value as ISequenceNumberOffset).Value);
              // delete occurrences
              if (package.Sequencing.HasValueOccurrences)
              {
                package.Sequencing.RemoveOccurrencesValue();
              }
            }
            else
            {
              // Offset types other than microsecond and sequence-number throw.
              throw new LinkOffsetNotSupportedException(string.Format(CultureInfo.InvariantCulture, "Link offset type not supported in package '{0}'", Package.Name));
            }
          }
          else
          {
            // remove the value...
            package.Sequencing.Offset = null;
          }
        }
      }
    }

    /// <summary>
    /// Set a micro second offset...
    /// </summary>
    /// <param name="offset">The offset</param>
    private void SetMicroSecondOffset(double offset)
    {
      SetOffset(new MicroSecondOffset(offset));
    }


    /// <summary>
    /// Set a sequence number offset...
    /// </summary>
    /// <param name="offset">The offset</param>
    private void SetSequenceNumberOffset(int offset)
    {
      SetOffset(new SequenceNumberOffset(offset));
    }




      /// <summary>
    /// Resturns number of occurances of this package in the sequence
    /// </summary>
    /// <returns></returns>
    private int GetOccurrences()
    {
      int occurances = SchemaDefaults.GeneralPackageConentLocationSchemaDefaults.Occurrences;
      throw new NotImplementedException();
    }
  #endregion Private methods...
  }


}
