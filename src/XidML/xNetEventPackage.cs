using System;
using IXVIVEL.XidML.Packages;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implements the IiNetXEventPackage interface.
  /// </summary>
  class xNetEventPackage : xNetPackgeBase, IiNetXEventPackage
  {
    #region Construction

    /// <summary>
    /// Creating an event package file. Initialises the object 
    /// with the default. If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <name>iNetXEventPackage</name>
    internal xNetEventPackage( SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( version )
    {
      // New event packages start from the Event package descriptor's default XML.
      InitialiseWithXML( mXidMLDescriptor.GetPackageDescriptor().GetDescriptor( PackageTypes.xNetEvent ).GetDefaultXML() );
    }


    /// <summary>
    /// Initializes the object either from a file or an unparsed xml file.
    /// Checks performed on duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="rootElementName"></param>
    /// <param name="componentName"></param>
    /// <name>iNetXEventPackage</name>
    internal xNetEventPackage( string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( rootElementName, componentName, version )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator is passed and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="RootNavigator"></param>
    /// <name>iNetXEventPackage</name>
    internal xNetEventPackage( XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( RootNavigator, version )
    {
    }


    /// <summary>
    /// Initializes the object from a plain string. Checks performed on the
    /// validity of the XML and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="xmlFragment"></param>
    /// <name>iNetXEventPackage</name>
    internal xNetEventPackage( string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( xmlFragment, version )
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

    #endregion

    #region IiNetXPackage members

    public override IiNetXPackageSource AddSource()
    {
      // Sources and destinations use the Event package type, so their default XML matches this
      // package kind.
      return AddSource( PackageTypes.xNetEvent );
    }
    

    public override IiNetXPackageDestination AddDestination()
    {
      return AddDestination( PackageTypes.xNetEvent );    
    }

    #endregion

    #region Overidden Methods

    /// <summary>
    /// Defines the get subtype method
    /// </summary>
    /// <returns></returns>
    protected override string GetSubtype()
    {
      // This string is the package subtype name; it is also the element name that the other
      // package classes use under Properties/Format.
      return "Event";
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
        // Wrapping the existing node and storing this package as parent means property edits are
        // written back into this package.
        result = new iNetXEventPackageProperties(PropertyNode);
        (result as XidMLObject).StoreParentComponent(this);
      }
      return result;
    }
    #endregion

    #region Private methods


    private string GetDataType()
    {
      // Unlike the other packages, this path has no Format step: it reads
      // Properties/BitStream/DataType. The default Event XML must match it, or the getter finds
      // nothing.
      return GetRootXidMLNode().SelectNodeValue("./Properties/BitStream/DataType");
    }


    private void SetDataType(string value)
    {
      // The setter uses the same path as the getter; if that element is absent, the setter always
      // throws.
      IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./Properties/BitStream/DataType");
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

    #endregion
  }
}
