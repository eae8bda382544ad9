using System;
using IXVIVEL.XidML.Packages;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implementation of the <see cref="IiNetXParserAlignedPackage"/> interface.
  /// </summary>
  class xNetParserAlignedPackage : xNetPackgeBase, IiNetXParserAlignedPackage
  {
    #region Construction

    /// <summary>
    /// Creating an aligned package file. 
    /// Initialises the object with the default. If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <name>iNetXParserAlignedPackage</name>
    internal xNetParserAlignedPackage( SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( version )
    {
      // New parser-aligned packages start from the Aligned package descriptor's default XML.
      InitialiseWithXML( mXidMLDescriptor.GetPackageDescriptor().GetDescriptor( PackageTypes.xNetParserAligned ).GetDefaultXML() );
    }


    /// <summary>
    /// Initializes the object either from a file or an unparsed xml file.
    /// Checks performed on duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="rootElementName"></param>
    /// <param name="componentName"></param>
    /// <name>iNetXParserAlignedPackage</name>
    internal xNetParserAlignedPackage( string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 )
      : base( rootElementName, componentName, version )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator passed and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="RootNavigator"></param>
    /// <name>iNetXParserAlignedPackage</name>
    internal xNetParserAlignedPackage( XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( RootNavigator, version )
    {
    }


    /// <summary>
    /// Initializes the object from a plain string. Checks performed on the
    /// validity of the XML and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="xmlFragment"></param>
    /// <name>iNetXParserAlignedPackage</name>
    internal xNetParserAlignedPackage( string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( xmlFragment, version )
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

    /// <summary>
    /// TargetSizeInBytes reads and writes under Format/Block, not Format/ParserAligned where
    /// DataType lives; the default XML must hold both paths.
    /// </summary>
    public int TargetSizeInBytes
    {
      #region Get

      get
      {
        return GetTargetSizeInBytes();
      }

      #endregion

      #region Set

      set
      {
        SetTargetSizeInBytes(value);        
      }

      #endregion
    }

    #endregion
    #region IiNetXPackage members

    public override IiNetXPackageSource AddSource()
    {
      // Sources and destinations both use the Aligned package type.
      return AddSource( PackageTypes.xNetParserAligned);
    }
    

    public override IiNetXPackageDestination AddDestination()
    {
      return AddDestination( PackageTypes.xNetParserAligned );

    }

    #endregion

    #region Overriden methods

    /// <summary>
    /// Gets the subtype of the parser aligned package.
    /// </summary>
    /// <returns>String ParserAligned.</returns>
    protected override string GetSubtype()
    {
      // The subtype is "ParserAligned", which is also the element name used in the DataType path.
      return "ParserAligned";
    }


    /// <summary>
    /// Gets the iNetXParserAlignedPackage properties.
    /// </summary>
    /// <returns>IiNetXParserAlignedPackageProperties</returns>
    protected override IPackageProperties GetProperties()
    {
      IPackageProperties result = null;
      
      IXidMLNode PropertyNode = GetRootXidMLNode().SelectSingleNode("./Properties");

      if(PropertyNode != null)
      {
        // Storing this package as parent lets edits to the returned properties flow back through
        // Update.
        result = new iNetXParserAlignedPackageProperties(PropertyNode);
        (result as XidMLObject).StoreParentComponent(this);
      }
      return result;
    }

    #endregion

    #region Private methods


    private string GetDataType()
    {
      // The getter returns SelectNodeValue's result for a missing node, while the setter throws.
      return GetRootXidMLNode().SelectNodeValue("./Properties/Format/ParserAligned/DataType");
    }
    private void SetDataType(string value)
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/ParserAligned/DataType");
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

    
    private void SetTargetSizeInBytes(int value)
    {
      // The Block path is shared with the getter below; changing one without the other breaks the
      // round trip.
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/Block/TargetSizeInBytes");
     
      if (node != null)
      {
        node.Value = value.ToString();
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "'TargetSizeInBytes' element expected")));
      }
    }

    private int GetTargetSizeInBytes()
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/Block/TargetSizeInBytes");
     
      if (node != null)
      {
        // Int32.Parse throws on an empty, non-numeric or out-of-range value.
        return Int32.Parse(node.Value);
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "'TargetSizeInBytes' element expected")));
      }
    }

    #endregion
  }
}
