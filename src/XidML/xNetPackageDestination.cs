using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implementation of the <see cref="IiNetXPackageDestination"/> interface.
  /// </summary>
  /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
  class xNetPackageDestination : WildcardPacketLocation, IiNetXPackageDestination
  {
    /// <summary>
    /// The owning package sets this callback so that edits to the destination reach it; with no
    /// callback, Update does nothing.
    /// </summary>
    internal Package.DestinationUpdateDelegate UpdateDelegate
    {
      #region Get
      get
      {
        return mDestinationUpdateDelegate;
      }
      #endregion

      #region Set
      set
      {
        mDestinationUpdateDelegate = value;
      }
      #endregion
    }
    
    internal Package.DestinationUpdateDelegate mDestinationUpdateDelegate = null;
    
    #region Construction

    /// <summary>
    /// Creating a package destination.
    /// Initialises the object with the default.
    /// </summary>
    /// <name>iNetXPackageDestination</name>
    /// 
    internal xNetPackageDestination() : base()
    {
      // Default destination XML always comes from the iNetX descriptor, whatever the owning
      // package type.
      InitialiseWithXML( mXidMLDescriptor.GetPackagePartDescriptor().GetPackageDestinationDescriptor(PackageTypes.xNet).GetDefaultXML() );
    }
    
    
    /// <summary>
    /// Initializes the object from an XML string.
    /// </summary>
    /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
    /// <param name="xml"></param>
    /// <name>iNetXPackageDestination</name>
    /// 
    internal xNetPackageDestination( string xml ) : base( xml )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator passed.
    /// </summary>
    /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
    /// <param name="navigator"></param>
    /// <name>iNetXPackageDestination</name>
    /// 
    internal xNetPackageDestination( XPathNavigator navigator ) : base( navigator )
    {
    }

    /// <summary>
    /// Initializes the object from an IXidMLNode.
    /// </summary>
    /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
    /// <param name="rootXidMLNode"></param>
    /// <name>iNetXPackageDestination</name>
    /// 
    internal xNetPackageDestination( IXidMLNode rootXidMLNode ) : base( rootXidMLNode )
    {
    }

    #endregion

    #region WildcardPacketLocation Private

    /// <summary>
    /// Invokes the associated package destination to be updated.
    /// </summary>
    internal override void Update()
    {
      if (UpdateDelegate != null)
      {
        // The destination passes itself so the owner can find the changed destination.
        UpdateDelegate(this);
      }
    }

    #endregion
  }
}
