using System;
using System.Xml.XPath;

using IXVIVEL.XidML.Common;
using IXVIVEL.XidML.Descriptors.Builder;

using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using System.Globalization;


namespace IXVIVEL.XidML.Packages
{
  /// <summary>
  /// Generic / lowlevel package base delegate for iNet-X + hidd....
  /// </summary>
  internal abstract class xNetPackgeBase : 
    Package,
    IiNetXPackage
  {
    /// <summary>
    /// Create a default packetge...
    /// </summary>
    /// <param name="version">The directed version</param>
    internal xNetPackgeBase(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
      : base(version)
    {
      // The default header package XML comes from the descriptor, so a new package starts from the
      // schema's default rather than an empty element.
      String packageDefinition = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.xNet).GetDefaultXML();
      this.InitialiseWithXML(packageDefinition);
    }

    /// <summary>
    /// During creations (Builder) give the new packages a RootNodeName so he can build a package
    /// </summary>
    /// <param name="rootElementName">RootXMLElementName like TmsPackage, TcPackages etc.</param>
    /// <param name="componentName">The name of the component</param>
    /// <param name="version">The directed version</param>
    internal xNetPackgeBase(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
      : base(rootElementName, componentName, version)
    { }

    /// <summary>
    /// Create a packager based on a XPathNavigator..
    /// </summary>
    /// <param name="RootNavigator">The navigator pointing to theroot node of a package definition</param>
    /// <param name="version">The directed version</param>
    internal xNetPackgeBase(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
      : base(RootNavigator, version)
    { }

    /// <summary>
    /// Create a packager based on a XML fragement ..
    /// </summary>
    /// <param name="xmlFragment">the xml fragment</param>
    /// <param name="version">The directed version</param>
    internal xNetPackgeBase(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
      : base(xmlFragment, version)
    { }

    /// <summary>
    /// Add a package source
    /// </summary>
    /// <returns>The package Source</returns>
    public virtual IiNetXPackageSource AddSource()
      {
      throw new NotImplementedException();
    }


    /// <summary>
    /// Add a package destination
    /// </summary>
    /// <returns></returns>
    public virtual IiNetXPackageDestination AddDestination()
      {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Get the Package source....
    /// </summary>
    public override IPackageSource Source
      {
      get
        {
        return GetSource();
        }
      }

    /// <summary>
    /// Remove the source...
    /// </summary>
    public void RemoveSource()
    {
      // Removing a source that is not there is an error, not a no-op; callers should check
      // HasSource first.
      if (!HasSource)
      {
        throw new PackageSourceDoesNotExistException();
      }

      IGenericXMLNode packageRootNode = GetRootXidMLNode();

      // Only the first Source child is removed; the add path below keeps at most one.
      packageRootNode.RemoveFirstMatchingNodeAtXPath("./Source");

      // Update is called only after the XML has changed, so listeners see the package without its
      // Source.
      this.Update();
    }


    /// <summary>
    /// Remove the fulldestination...
    /// </summary>
    public void RemoveDestination()
    {
      // As with RemoveSource, a missing destination throws rather than being ignored.
      if (!GetHasDestination())
      {
        throw new PackageDestinationDoesNotExistException();
      }

      IGenericXMLNode packageRootNode = GetRootXidMLNode();

      packageRootNode.RemoveFirstMatchingNodeAtXPath("./Destination");

      this.Update();
    }

    /// <summary>
    /// Add a typed package source
    /// </summary>
    /// <returns>The package source</returns>
    internal IiNetXPackageSource AddSource(PackageTypes packageType)
    {
      // The factory builds the part from the package type, so the new source has the schema shape
      // for that type.
      IPackageSource packageSource = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(packageType);
      IXidMLNode packageSourceNode = (packageSource as XidMLObject).GetRootXidMLNode();
      
      // Housekeeping runs before the duplicate check, so the new source is wired to this package
      // even when the add then throws.
      DoSourceHousekeeping(packageSource);

      IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode("./Source");

      // At most one Source is allowed; a second add throws and the document is left unchanged.
      if (GetRootXidMLNode().NodeExists("./Source"))
      {
        throw new PackageSourceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "'Source' nodes already exists"));
      }
      
      // only one source node follows the properties...
      IXidMLNode propertiesNode = GetRootXidMLNode().SelectSingleNode("./Properties");
      // Source is placed straight after Properties to keep the schema element order; this needs a
      // Properties child to be present.
      propertiesNode.InsertAfter(packageSourceNode);

      this.Update();

      return packageSource as IiNetXPackageSource ;
    }



    /// <summary>
    /// Add a typed package destination
    /// </summary>
    /// <returns>The package destination</returns>
    internal IiNetXPackageDestination AddDestination(PackageTypes packageType)
    {
      // Built from the package type, like AddSource.
      IPackageDestination packageDestination = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(packageType);
      IXidMLNode packageDestinationNode = (packageDestination as XidMLObject).GetRootXidMLNode();

      // callback 
      DoDestinationHousekeeping(packageDestination);

      IXidMLNode destinationNode = GetRootXidMLNode().SelectSingleNode("./Destination");

      // At most one Destination is allowed; a second add throws before anything is inserted.
      if (GetRootXidMLNode().NodeExists("./Destination"))
      {
        throw new PackageDestinationAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "'Destination' node already exists"));
      }

      // Add after source
      IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode("./Source");
      // Order is Properties, Source, Destination, Content: after Source if present, else before
      // Content, else appended last.
      if (sourceNode != null)
      {
        sourceNode.InsertAfter(packageDestinationNode);
      }
      else
      { 
        // No source. add before content;
        IXidMLNode contentNode = GetRootXidMLNode().SelectSingleNode("./Content");
        if (contentNode != null)
        {
          contentNode.InsertBefore(packageDestinationNode);
        }
        else
        {
          GetRootXidMLNode().AppendChild(packageDestinationNode);
        }
      }
      
      this.Update();

      return packageDestination as IiNetXPackageDestination;
    }

    /// <summary>
    /// Create a location with a Node...
    /// </summary>
    /// <param name="packageLocation">The Node</param>
    /// <returns>The location...</returns>
    internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
    {
      if (packageLocation == null)
      {
        throw new ArgumentNullException("packageLocation");
      }
      // The location is built from a copy of the node's outer XML, not the live node.
      IPackageContentLocation location = new xNetPackageContentLocation(packageLocation.OuterXml);
      return location;
    }


    /// <summary>
    /// Override to create correct parameter mapping...
    /// </summary>
    /// <param name="mappingNode">The mappingnode defining the mapping...</param>
    /// <returns>A package parameter mapping interface...</returns>
    protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
    {
      if (mappingNode == null)
      {
        throw new ArgumentNullException("mappingNode");
      }
      xNetPackageParameterMapping mapping = new xNetPackageParameterMapping(this, mappingNode, mXidMLVersion);

      // Housekeeping connects the mapping to this package before it is returned.
      DoPackageParameterMappingHouseKeeping(mapping);

      return mapping;
    }


    /// <summary>
    /// Get the source using the roo node name..
    /// </summary>
    /// <returns>The base package source.</returns>
    protected virtual IPackageSource GetSource()
    {
      IPackageSource source = null;
      IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode("./Source");
      if (sourceNode != null)
      {
        // The factory picks the source type from RootNodeName; a new wrapper is built on every
        // call, so Source returns a fresh object each time.
        source = PackagePartFactory.CreateSource(RootNodeName, sourceNode);
        // Each new wrapper gets its parent and update delegate so its edits reach this package.
        DoSourceHousekeeping(source);
      }
      // Null when the package has no Source element.
      return source;
    }


    /// <summary>
    /// Get the destination using the root node name..
    /// </summary>
    /// <returns>The base package destination.</returns>
    protected override IPackageDestination GetDestination()
    {
      IPackageDestination destination = null;
      IXidMLNode destinationNode = GetRootXidMLNode().SelectSingleNode("./Destination");
      if (destinationNode != null)
      {
        // Built per call from RootNodeName, like GetSource.
        destination = PackagePartFactory.CreateDestination(RootNodeName, destinationNode);
        DoDestinationHousekeeping(destination);
      }
      // Null when the package has no Destination element.
      return destination;
    }


    /// <summary>
    /// Do housekeeping on a new source
    /// </summary>
    /// <param name="source">The source</param>
    private void DoSourceHousekeeping(IPackageSource source)
    {
      (source as xNetPackageSource).StoreParentComponent(this);
      (source as xNetPackageSource).UpdateDelegate = new SourceUpdateDelegate(this.UpdateSourceDelegate);
    }


    /// <summary>
    /// Do housekeeping on a new destination
    /// </summary>
    /// <param name="source">The destination</param>
    private void DoDestinationHousekeeping(IPackageDestination source)
    {
      (source as xNetPackageDestination).StoreParentComponent(this);
      (source as xNetPackageDestination).UpdateDelegate = new DestinationUpdateDelegate(this.UpdateDestinationDelegate);
    }

  }


}
