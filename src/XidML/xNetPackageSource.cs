using System.Xml.XPath;
using IXVIVEL.XidML.Packages;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
  /// <summary>
  /// Implementation of the <see cref="IiNetXPackageSource"/> interface.
  /// </summary>
  /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
  class xNetPackageSource : WildcardPacketLocation, IiNetXPackageSource
  {

    #region Construction

    /// <summary>
    /// Creating a package source.
    /// Initialises the object with the default.
    /// </summary>
    /// <name>iNetXPackageSource</name>
    /// 
    internal xNetPackageSource() : base()
    {
      // Default source XML always comes from the iNetX descriptor.
      InitialiseWithXML( mXidMLDescriptor.GetPackagePartDescriptor().GetPackageSourceDescriptor(PackageTypes.xNet).GetDefaultXML() );
    }


    /// <summary>
    /// Initializes the object from an XML string.
    /// </summary>
    /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
    /// <param name="xml"></param>
    /// <name>iNetXPackageSource</name>
    /// 
    internal xNetPackageSource( string xml ) : base( xml )
    {
    }


    /// <summary>
    /// Initializes the object from an XPathNavigator. Checks performed on the
    /// validity of the node navigator passed.
    /// </summary>
    /// <exception cref="XidMLProcessingException">XidMLProcessingException</exception>
    /// <param name="navigator"></param>
    /// <name>iNetXPackageSource</name>
    /// 
    internal xNetPackageSource( XPathNavigator navigator ) : base( navigator )
    {
    }

    internal xNetPackageSource(IXidMLNode rootXidMLNode) : base(rootXidMLNode)
    {
      
    }
    

    #endregion

    /// <summary>
    /// The owning package sets this callback; when it is null, Update is a no-op.
    /// </summary>
    internal Package.SourceUpdateDelegate mSourceUpdateDelegate = null;

    internal Package.SourceUpdateDelegate UpdateDelegate
    {
      #region Get
      get
      {
        return mSourceUpdateDelegate;
      }
      #endregion

      #region Set
      set
      {
        mSourceUpdateDelegate = value;
      }
      #endregion
    }

    /// <summary>
    /// Invokes the associated package source to be updates.
    /// </summary>
    internal override void Update()
    {
      if (UpdateDelegate != null)
      {
        // The source passes itself so the owner can find and write back the changed source.
        UpdateDelegate(this);
      }
    }
  }
}
