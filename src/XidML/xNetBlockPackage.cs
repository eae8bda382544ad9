using System;
using System.Globalization;
using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implementation of the <see cref="IiNetXBlockPackage"/> interface.
  /// </summary>
  class xNetBlockPackage : xNetPackgeBase, IiNetXBlockPackage
  {
    #region Construction

    /// <summary>
    /// Creating a blocked package file. Initialises the object 
    /// with the default. If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <name>iNetXBlockPackage</name>
    internal xNetBlockPackage( SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( version )
    {
      // New block packages start from the Block package descriptor's default XML, which must hold
      // Properties/Format/Block with DataType, BytesPerBlock and NumberOfBlocks.
      InitialiseWithXML( mXidMLDescriptor.GetPackageDescriptor().GetDescriptor( PackageTypes.xNetBlock ).GetDefaultXML() );
    }

    /// <summary>
    /// Initializes the object either from a file or an unparsed xml file.
    /// Checks performed on duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="rootElementName"></param>
    /// <param name="componentName"></param>
    /// <name>iNetXBlockPackage</name>
    internal xNetBlockPackage( string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( rootElementName, componentName, version )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator is passed and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="RootNavigator"></param>
    /// <name>iNetXBlockPackage</name>
    internal xNetBlockPackage( XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( RootNavigator, version )
    {
    }

    /// <summary>
    /// Initializes the object from a plain string. Checks performed on the
    /// validity of the XML and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="xmlFragment"></param>
    /// <name>iNetXBlockPackage</name>
    internal xNetBlockPackage( string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( xmlFragment, version )
    {
    }

    #endregion

    #region Package Member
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
        SetDataType( value );
      }
      #endregion
    }
    
    public int BytesPerBlock
    {
      #region Get
      get
      {
        return GetBytesPerBlock();
      }
      #endregion

      #region Set
      set
      {
        SetBytesPerBlock( value );
      }
      #endregion
    }

    /// <summary>
    /// The property is named NumberOfBlock, but it reads and writes the NumberOfBlocks element.
    /// </summary>
    public int NumberOfBlock
    {
      #region Get
      get
      {
        return GetNumberOfBlocks();
      }
      #endregion

      #region Set
      set
      {
        SetNumberOfBlocks( value );
      }
      #endregion
    }
    #endregion
 
    #region IiNetXPackage members

    public override IiNetXPackageSource AddSource()
    {
      // Sources and destinations are created with the Block package type, so their default XML
      // matches this package kind.
      return AddSource( PackageTypes.xNetBlock );
    }
    

    public override IiNetXPackageDestination AddDestination()
    {
      return AddDestination( PackageTypes.xNetBlock );

    }

    #endregion
    
    #region Overriden methods

    /// <summary>
    /// Defines the get subtype method
    /// </summary>
    /// <returns></returns>
    protected override string GetSubtype()
    {
      return "Block";
    }


    /// <summary>
    /// Defines the get properties method
    /// </summary>
    /// <returns></returns>
    protected override IPackageProperties GetProperties()
    {
      // Null is returned when the package has no Properties element.
      IPackageProperties result = null;
      
      IXidMLNode PropertyNode = GetRootXidMLNode().SelectSingleNode("./Properties");

      if(PropertyNode != null)
      {
        // The properties object wraps the existing Properties node; storing this package as its
        // parent lets later edits call Update, which writes them back.
        result = new iNetXBlockPackageProperties(PropertyNode);
        (result as XidMLObject).StoreParentComponent(this);
      }
      return result;
    }

    #endregion
    
    #region Private methods


    private string GetDataType()
    {
      // The getter returns whatever SelectNodeValue gives for a missing node, whereas the setter
      // throws in that case.
      return GetRootXidMLNode().SelectNodeValue("./Properties/Format/Block/DataType");
    }


    private void SetDataType(string value)
    {
      // This lookup uses GetNodeAtXPath, while the other setters in this class go through
      // GetRootXidMLNode().SelectSingleNode; both use the same package-relative path.
      IXidMLNode node = GetDataTypeNode();

      if (node != null)
      {
        node.Value = value;
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'DataType' element expected")));
      }
    }

    private IXidMLNode GetDataTypeNode()
    {
      return GetNodeAtXPath("./Properties/Format/Block/DataType");
    }

    
    private void SetNumberOfBlocks(int value)
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/Block/NumberOfBlocks");
      
      if (node != null)
      {
        // ToString uses the current culture, and GetNumberOfBlocks parses it back with
        // Int32.Parse, so a value written here reads back the same on one machine.
        node.Value = value.ToString();
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'NumberOfBlocks' element expected")));
      }
    }


    private int GetNumberOfBlocks()
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/Block/NumberOfBlocks");
      
      if (node != null)
      {
        // The parse throws on an empty, non-numeric or out-of-range value; it does not return a
        // default.
        return Int32.Parse(node.Value);
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'NumberOfBlocks' element expected")));
      }
    }


    private void SetBytesPerBlock(int value)
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/Block/BytesPerBlock");
            
      if (node != null)
      {
        node.Value = value.ToString();
        Update();
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'BytesPerBlock' element expected")));
      }
    }

    
    private int GetBytesPerBlock()
    {
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/Format/Block/BytesPerBlock");
            
      if (node != null)
      {
        // For example, a BytesPerBlock element holding "64" returns 64, while "" throws a
        // FormatException.
        return Int32.Parse(node.Value);
      }
      else
      {
        throw (new XidMLProcessingException(String.Format(CultureInfo.InvariantCulture, "'BytesPerBlock' element expected")));
      }
    }


    #endregion

  }
}
