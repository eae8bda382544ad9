using System;
using IXVIVEL.XidML.Packages;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// <para>Implementation of the iNetXBitStreamPackage interface.</para>
  /// </summary>
  class xNetBitStreamPackage : xNetPackgeBase, IiNetXBitStreamPackage
  {

    #region Construction

    /// <summary>
    /// Creating a BitStream package file.
    /// Initialises the object with the default. If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <name>iNetXBitStreamPackage</name>
    internal xNetBitStreamPackage( SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( version )
    {
      // Defaults come from the BitStream package descriptor, which holds the
      // Properties/Format/BitStream elements that the accessors expect.
      InitialiseWithXML( mXidMLDescriptor.GetPackageDescriptor().GetDescriptor( PackageTypes.xNetBitStream ).GetDefaultXML() );
    }
    


    /// <summary>
    /// Initializes the object either from a file or an unparsed xml file.
    /// Checks performed on duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="rootElementName"></param>
    /// <param name="componentName"></param>
    /// <name>iNetXBitStreamPackage</name>
    internal xNetBitStreamPackage( string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( rootElementName, componentName, version )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator passed and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="RootNavigator"></param>
    /// <name>iNetXBitStreamPackage</name>
    internal xNetBitStreamPackage( XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( RootNavigator, version )
    {
    }


    /// <summary>
    /// Initializes the object from a plain string. Checks performed on the
    /// validity of the XML and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="xmlFragment"></param>
    /// <name>iNetXBitStreamPackage</name>
    internal xNetBitStreamPackage( string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( xmlFragment, version )
    {
    }

    #endregion
    #region Member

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
    #region IiNetXPackage members

    public override IiNetXPackageSource AddSource()
    {
      // Sources and destinations use the BitStream type, while construction above uses iNetX.
      return AddSource( PackageTypes.xNetBitStream );
    }
    

    public override IiNetXPackageDestination AddDestination()
    {
      return AddDestination( PackageTypes.xNetBitStream );
    }



    #endregion

    #region Overriden methods

    /// <summary>
    /// Defines the get subtype method
    /// </summary>
    /// <returns></returns>
    protected override string GetSubtype()
    {
      return "BitStream";
    }


    /// <summary>
    /// Defines the get properties method
    /// </summary>
    /// <returns></returns>
    protected override IPackageProperties GetProperties()
    {
      IPackageProperties result = null;
      
      IXidMLNode PropertyNode = GetRootXidMLNode().SelectSingleNode("./Properties");
      
      if(PropertyNode != null)
      {
        // The properties wrapper edits Format/BitStream relative to Properties, the same elements
        // this class reaches from the package root.
        result = new iNetXBitStreamPackageProperties(PropertyNode);
        (result as XidMLObject).StoreParentComponent(this);
      }
      return result;
    }
    #endregion

    #region Private methods


    private string GetDataType()
    {
      // The path is from the package root; iNetXBitStreamPackageProperties reads the same element
      // relative to Properties.
      return GetRootXidMLNode().SelectNodeValue("./Properties/Format/BitStream/DataType");
    }


    private void SetDataType(string value)
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/BitStream/DataType");
      if (node != null)
      {
        node.Value = value;
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "'DataType' element expected")));
      }
    }

    
    private void SetSizeInBytes(int value)
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/BitStream/SizeInBytes");
      if (node != null)
      {
        // The value is written as a decimal string; GetSizeInBytes parses it back with
        // Int32.Parse.
        node.Value = value.ToString();
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "'SizeInBytes' element expected")));
      }
    }

    private int GetSizeInBytes()
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/BitStream/SizeInBytes");
      if (node != null)
      {
        // This throws on an empty, non-numeric or out-of-range value; no default is used.
        return Int32.Parse(node.Value);
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "'SizeInBytes' element expected")));
      }
    }

    #endregion

  }
}
