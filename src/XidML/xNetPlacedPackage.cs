using IXVIVEL.XidML.Packages;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Descriptors;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implements the IiNetXPlacedPackage interface.
  /// </summary>
  class xNetPlacedPackage : xNetPackgeBase, IiNetXPlacedPackage
  {
    #region Construction

    /// <summary>
    /// Creating a placed package file. Initialises the object 
    /// with the default. If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <name>iNetXPlacedPackage</name>
    internal xNetPlacedPackage( SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( version )
    {
      // New placed packages start from the Placed package descriptor's default XML.
      InitialiseWithXML( mXidMLDescriptor.GetPackageDescriptor().GetDescriptor( PackageTypes.xNetPlaced ).GetDefaultXML() );
    }


    /// <summary>
    /// Initializes the object either from a file or an unparsed xml file.
    /// Checks performed on duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="rootElementName"></param>
    /// <param name="componentName"></param>
    /// <name>iNetXPlacedPackage</name>
    internal xNetPlacedPackage( string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( rootElementName, componentName, version )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator is passed and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="RootNavigator"></param>
    /// <name>iNetXPlacedPackage</name>
    internal xNetPlacedPackage( XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( RootNavigator, version )
    {
    }


    /// <summary>
    /// Initializes the object from a plain string. Checks performed on the
    /// validity of the XML and duplicate names.
    /// If a version is not specified, the version
    /// of the client library is used.
    /// </summary>
    /// <param name="xmlFragment"></param>
    /// <name>iNetXPlacedPackage</name>
    internal xNetPlacedPackage( string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0 ) : base( xmlFragment, version )
    {
    }

    #endregion
    #region IiNetXPackage members

    /// <summary>
    /// AddSource uses the Placed type, but AddDestination below uses Aligned, so the two are built
    /// from different descriptor defaults.
    /// </summary>
    public override IiNetXPackageSource AddSource()
    {
      return AddSource( PackageTypes.xNetPlaced );
    }
    

    public override IiNetXPackageDestination AddDestination()
    {
      // Destinations are created from the Aligned package type, not Placed.
      return AddDestination( PackageTypes.xNetParserAligned );
    }

    #endregion

    #region Overriden methods

    /// <summary>
    /// Defines the get subtype method
    /// </summary>
    /// <returns></returns>
    protected override string GetSubtype()
    {
      // "Placed" is the subtype name for this class; the class defines no DataType or size
      // accessors of its own.
      return "Placed";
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
        // The properties object wraps the existing Properties node and keeps this package as its
        // parent, so edits made through it are written back here.
        result = new iNetXPlacedPackageProperties(PropertyNode);
        (result as XidMLObject).StoreParentComponent(this);
      }
      return result;
    }

    #endregion
  }
}
