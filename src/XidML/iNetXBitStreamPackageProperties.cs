/*
 * Reads and writes the DataType and SizeInBytes values under Format/BitStream in a package's
 * Properties XML. Getters evaluate relative XPaths against this object's XML. Setters find the
 * element, overwrite its text and then call the inherited Update, which copies this Properties
 * node into the parent component when one was stored. A missing element makes a setter throw
 * XidMLProcessingException instead of creating it.
 */
using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implementation of the <see cref="IiNetXBitStreamPackageProperties"/> interface.
  /// </summary>
  class iNetXBitStreamPackageProperties : iNetXPackageProperties, IiNetXBitStreamPackageProperties
  {
    #region Construction

    /// <summary>
    /// Creating an iNetX relayers BitStream package file.
    /// Initialises the object with the default.
    /// </summary>
    internal iNetXBitStreamPackageProperties() : base()
    {
      // The BitStream descriptor's default XML supplies the Format/BitStream elements; without
      // them every setter here would throw.
      InitialiseWithXML(mXidMLDescriptor.GetPackagePartDescriptor().GetPackagePropertiesDescriptor(PackageTypes.xNetBitStream).GetDefaultXML());
    }
    
    /// <summary>
    /// Internally Used constructor
    /// </summary>
    /// <param name="xml"></param>
    internal iNetXBitStreamPackageProperties( string xml ) : base( xml )
    {
    }

    /// <summary>
    /// Creating an iNetX relayers BitStream package file.
    /// </summary>
    /// <param name="navigator"></param>
    internal iNetXBitStreamPackageProperties( XPathNavigator navigator ) : base( navigator )
    {
    }

    /// <summary>
    /// Creating a new iNetXRelayers bitstream package file from the XidMLObject.
    /// </summary>
    /// <param name="rootXidMLNode"></param>
    internal iNetXBitStreamPackageProperties(IXidMLNode rootXidMLNode) : base()
    {
      // The parameterless base constructor does no initialisation, so the null check and navigator
      // setup happen here.
      if (rootXidMLNode == null)
      {
        throw (new ArgumentNullException("rootXidMLNode"));
      }
      XPathNavigator navigator = (rootXidMLNode as XidMLNode).RootNavigator;
      // Initialisation is tied to the element named Properties, the node that Update later swaps
      // into the parent.
      InitialiseWithNavigator(navigator, "Properties");
    }
    #endregion

    #region IiNetXBitStreamPackageProperties Members

    public string DataType
    {
      #region Get

      get
      {
        return GetDataType();
      }

      #endregion

      #region Set

      set
      {
        SetDataType(value);        
      }

      #endregion
    }

    public int SizeInBytes
    {
      #region Get

      get
      {
        return GetSizeInBytes();
      }

      #endregion

      #region Set

      set
      {
        SetSizeInBytes(value);        
      }

      #endregion
    }

    #endregion  

    #region Private methods

    private void SetDataType(string value)
    {
      IXidMLNode Node = GetNodeAtXPath("./Format/BitStream/DataType");
      if (Node != null)
      {
        Node.Value = value;
        // Update runs after the write so the copy pushed to the parent already holds the new
        // value.
        Update();
      }
      else
      {
        throw(new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture,"'DataType' element expected")));
      }
    }

    private string GetDataType()
    {
      return GetValueAtXPath("./Format/BitStream/DataType");
    }

    private void SetSizeInBytes(int value)
    {
      IXidMLNode Node = GetNodeAtXPath("./Format/BitStream/SizeInBytes");
      if (Node != null)
      {
        // The integer is stored as decimal text, for example 128 becomes "128".
        Node.Value = value.ToString();
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture,"'SizeInBytes' element expected")));
      }
    }

    private int GetSizeInBytes() 
    {
      // Parses the stored text back, so "128" returns 128; text that is not an integer throws
      // FormatException.
      return Int32.Parse(GetSizeInBytesAsString());
    }	

    private string GetSizeInBytesAsString()
    {
      return GetValueAtXPath("./Format/BitStream/SizeInBytes");
    }

    #endregion

  }
}
