namespace IXVIVEL.XidML
{
    using System;
    using System.Globalization;
    using System.Xml.XPath;
    using IXVIVEL.Common.DataTypes;
    using IXVIVEL.Common.DataTypes.XidML;
    using IXVIVEL.XidML.Descriptors;
    using IXVIVEL.XidML.Packages;

    /// <summary>
    /// MIL-STD-1553 XidML package, giving access to its properties, source, destination and content.
    /// </summary>
    internal class MILSTD1553Package : Package, IMILSTD1553Package
    {
        #region Construction

        /// <summary>
        /// Constructor for a new MILSTD 1553 XidML package.
        /// </summary>
        public MILSTD1553Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
        }

        /// <summary>
        /// Constructor for a new MILSTD 1553 XidML package with a specialized root name and name.
        /// </summary>
        public MILSTD1553Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Initialise the package using the specified navigator as the root for the package.
        /// </summary>
        /// <param name="RootNavigator">Root navigator for this package.</param>
        internal MILSTD1553Package(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(RootNavigator, version)
        {
        }

        /// <summary>
        /// Initialise the package using the specified xml fragment as the root for the package.
        /// </summary>
        internal MILSTD1553Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xmlFragment, version)
        {
        }

        #endregion

        #region Properties

        /// <inheritdoc/>
        public virtual bool CanAddContent => true;

        /// <inheritdoc/>
        public IMILSTD1553Source Source
        {
            get
            {
                // A new source proxy is built on every read, so each access returns a fresh object
                // wired to this package.
                return GetSource() as IMILSTD1553Source;
            }
        }

        /// <inheritdoc/>
        public IMILSTD1553Destination Destination
        {
            // A new destination proxy is built on every read, bound to the current message node.
            get => this.GetDestination() as IMILSTD1553Destination;
        }
        #endregion

        #region Public Methdods

        /// <inheritdoc/>
        public IMILSTD1553PackageProperties AddProperties()
        {
            // Only one Properties element is allowed per message; a second add throws instead of
            // appending a duplicate.
            if (PropertiesNodeExists())
            {
                throw new MILSTD1553PropertiesNodeAlreadyExistsException();
            }

            var messageNode = GetMessageNode();
            if (messageNode != null)
            {
                // The element is appended before the properties object is built, since
                // GetProperties finds it by XPath and returns null without it.
                messageNode.AppendChild("Properties");

                var properties = GetProperties() as IMILSTD1553PackageProperties;
                // GetProperties has already done this housekeeping, so here it runs a second time
                // on the same object.
                this.DoPropertiesHousekeeping(properties);

                // Update runs after the XML change so listeners see the new Properties element.
                this.Update();
                return properties;
            }

            // Reached only when the package has no message element to add to.
            throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, "MIL-STD-1553 message element expected"));
        }

        /// <inheritdoc/>
        public IMILSTD1553Destination AddDesintation()
        {
            // Only one Destination element is allowed per message; a second add throws.
            if (this.DestinationNodeExists())
            {
                throw new MILSTD1553DestinationNodeAlreadyExistsException(
                    string.Format(CultureInfo.InvariantCulture, "A destination node already exists"));
            }

            var messageNode = this.GetMessageNode();
            if (messageNode != null)
            {
                messageNode.AppendChild("Destination");

                this.Update();
                // The returned destination is a proxy over the message node, not the element just
                // appended.
                return this.Destination;
            }

            throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, "MIL-STD-1553 message element expected"));
        }

        /// <inheritdoc/>
        public IMILSTD1553Source AddSource()
        {
            // Only one Source element is allowed per message; a second add throws.
            if (SourceNodeExists())
            {
                throw new MILSTD1553SourceNodeAlreadyExistsException();
            }

            var messageNode = GetMessageNode();
            if (messageNode != null)
            {
                messageNode.AppendChild("Source");

                Update();
                return GetSource() as IMILSTD1553Source;
            }

            throw new XidMLProcessingException(
                    string.Format(CultureInfo.InvariantCulture, "MIL-STD-1553 message element expected"));
        }

        #endregion

        #region Private and protected Methods

        /// <summary>
        /// Return a boolean indicating whether the (mil std) properties block exists for this package.
        /// </summary>
        /// <returns>boolean indicating whether the (mil std) properties block exists for this package.</returns>
        protected bool PropertiesNodeExists()
        {
            return GetPropertiesNode() != null;
        }

        /// <summary>
        /// Returns the <see cref="IXidMLNode"/> corresponding to the properties block
        /// of this MIL-STD-1553 package.
        /// </summary>
        /// <returns>Properties node of this Package; null if none found.</returns>
        protected IXidMLNode GetPropertiesNode()
        {
            var messageNode = GetMessageNode();

            if (messageNode != null)
            {
                // Only a direct child of the message element counts; a Properties element nested
                // deeper is not found.
                var xN = messageNode.SelectSingleNode("./Properties");

                return xN;
            }

            return null;
        }

        /// <summary>
        /// Factory method that gets the package properties from XidML.
        /// </summary>
        /// <returns>The package properties.</returns>
        protected override IPackageProperties GetProperties()
        {
            IPackageProperties properties = null;

            var propertiesElement = this.GetPropertiesNode();
            if (propertiesElement != null)
            {
                // The concrete properties type is chosen from the root node name, which tells the
                // message kinds apart.
                properties = PackagePartFactory.CreateProperties(this.RootNodeName, propertiesElement);
                this.DoPropertiesHousekeeping(properties);
            }

            return properties;
        }

        /// <summary>
        /// Return a boolean indicating whether the (mil std) destination block exists for this package.
        /// </summary>
        /// <returns>boolean indicating whether the (mil std) destination block exists for this package.</returns>
        protected bool DestinationNodeExists()
        {
            return this.GetDestinantionNode() != null;
        }

        /// <summary>
        /// Returns the <see cref="IXidMLNode"/> corresponding to the destination block
        /// of this MIL-STD-1553 package.
        /// </summary>
        /// <returns>Destination node of this Package; null if none found.</returns>
        protected IXidMLNode GetDestinantionNode()
        {
            var messageNode = this.GetMessageNode();

            if (messageNode != null)
            {
                var xN = messageNode.SelectSingleNode("./Destination");

                return xN;
            }

            return null;
        }

        /// <summary>
        /// Factory method that gets the package destination from XidML.
        /// </summary>
        /// <returns>The <see cref="IPackageDestination"/> proxy for the message node.</returns>
        protected override IPackageDestination GetDestination()
        {
            // The proxy is built even when no Destination element exists, so callers get an object
            // instead of null; a missing message node passes null into it.
            var destination = new MILSTD1553DestinationProxy(this.GetMessageNode());
            this.DoDestinationHousekeeping(destination);

            return destination;
        }

        /// <summary>
        /// Return a boolean indicating whether the (mil std) source block exists for this package.
        /// </summary>
        /// <returns>boolean indicating whether the (mil std) source block exists for this package.</returns>
        protected bool SourceNodeExists()
        {
            return GetSourceNode() != null;
        }

        /// <summary>
        /// Returns the <see cref="IXidMLNode"/> corresponding to the source block
        /// of this MIL-STD-1553 package.
        /// </summary>
        /// <returns>Source node of this Package; null if none found.</returns>
        protected IXidMLNode GetSourceNode()
        {
            var messageNode = GetMessageNode();

            if (messageNode != null)
            {
                var xN = messageNode.SelectSingleNode("./Source");

                return xN;
            }

            return null;
        }

        /// <summary>
        /// Factory method that gets the package source from XidML.
        /// </summary>
        /// <returns>The <see cref="IPackageSource"/> proxy for the message node.</returns>
        protected override IPackageSource GetSource()
        {
            // As with the destination, a proxy is returned whether or not a Source element is
            // present.
            var source = this.CreateSource(this.GetMessageNode());
            this.DoSourceHousekeeping(source);

            return source;
        }

        protected IPackageSource CreateSource(IXidMLNode messageNode)
        {
            IPackageSource retValue = null;

            retValue = new MILSTD1553SourceProxy(messageNode);

            return retValue;
        }

        /// <summary>
        /// Factory method that creates the <see cref="IPackageContentLocation"/>
        /// relevant to the specific package and parameter types.
        /// </summary>
        /// <param name="packageLocation">Node used to initialise the new IPackageContentLocation.</param>
        /// <returns>IPackageContentLocation.</returns>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }

            // The location is built from a copy of the node's XML, so changes to it do not write
            // back to the node passed in.
            IPackageContentLocation location = new MILSTD1553PackageContentParameterLocation(packageLocation.OuterXml);

            return location;
        }

        protected override IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
        {
            if (mappingNode == null)
            {
                throw new ArgumentNullException("mappingNode");
            }

            // The package passes itself and its XidML version so the mapping can resolve against
            // this package.
            var mapping = new MILSTD1553PackageParameterMapping(this, mappingNode, this.mXidMLVersion);
            this.DoPackageParameterMappingHouseKeeping(mapping);

            return mapping;
        }

        /// <summary>
        /// Attempt to retrieve a mapping node with the corresponding parameter or package name.
        /// </summary>
        /// <param name="parameterOrPackageName">Could be a parameter name or a package name.</param>
        /// <returns>The mapping node, or null if none found.</returns>
        protected override IXidMLNode GetMappingNode(string parameterOrPackageName)
        {
            var messageNode = GetMessageNode();
            if (messageNode == null)
            {
                throw new XidMLProcessingException(
                                         string.Format(CultureInfo.InvariantCulture, "Expecting element under 'MIL-STD-1553-Message' element"));
            }

            // First, try to match the parameter name in '@Name' attribute form
            var MILSTD1553PackageParameterMappingNode = messageNode.SelectSingleNode(String.Format("./Content/Mapping[Parameter/@Name=\"{0}\"]", parameterOrPackageName));
            // The lookups run in order and the first match wins, so a parameter name is preferred
            // over a package reference with the same text.
            if (MILSTD1553PackageParameterMappingNode == null)
            {
                // Then, try to match the parameter name in 'ParameterReference' element form
                MILSTD1553PackageParameterMappingNode = messageNode.SelectSingleNode(String.Format("./Content/Mapping[ParameterReference[.=\"{0}\"]]", parameterOrPackageName));
            }

            if (MILSTD1553PackageParameterMappingNode == null)
            {
                // Finally, try to match the package name in 'PackageReference' element form
                MILSTD1553PackageParameterMappingNode = messageNode.SelectSingleNode(String.Format("./Content/Mapping[PackageReference[.=\"{0}\"]]", parameterOrPackageName));
            }

            return MILSTD1553PackageParameterMappingNode;
        }

        /// <summary>
        /// Get the Content element or create one if one is not found for this object.
        /// </summary>
        /// <returns>Content Element.</returns>
        protected override IXidMLNode GetOrCreateContentElement()
        {
            var messageNode = GetMessageNode();
            if (messageNode == null)
            {
                throw new XidMLProcessingException(
                                  string.Format(CultureInfo.InvariantCulture, "Expecting element under 'MIL-STD-1553-Message' element"));
            }

            // Only the first Content child is used, and one is created only when none exists, so
            // repeated calls never add a second.
            var contentNode = messageNode.SelectSingleNode("./Content");

            // Create content node, if it doesn't exist
            if (contentNode == null)
            {
                contentNode = messageNode.AppendChild("Content");
                // A null result from AppendChild is treated as a processing failure instead of
                // returning null to callers.
                if (contentNode == null)
                {
                    throw new XidMLProcessingException(
                        string.Format(CultureInfo.InvariantCulture, "Error processing XidML"));
                }
            }

            return contentNode;
        }

        protected IXidMLNode GetMessageNode()
        {
            // Every message-node lookup goes through the information provider, so the message
            // element path is defined in one place.
            return MILSTD1553MessageInformationProvider.GetMessageNode(this.GetRootXidMLNode());
        }

        protected string GetMessageNodeXPath()
        {
            return MILSTD1553MessageInformationProvider.GetMessageNodeXPath();
        }

        /// <summary>
        /// Perform any necessary updates on the new properties object.
        /// </summary>
        /// <param name="properties">Properties object.</param>
        protected virtual void DoPropertiesHousekeeping(IPackageProperties properties)
        {
            (properties as MILSTD1553PackagePropertiesBase).StoreParentComponent(this);
            (properties as MILSTD1553PackagePropertiesBase).UpdateDelegate = this.UpdatePropertiesDelegate;
        }

        /// <summary>
        /// Perform any necessary updates on the new destination proxy object.
        /// </summary>
        /// <param name="destination">Destination object</param>
        private void DoDestinationHousekeeping(IPackageDestination destination)
        {
            (destination as MILSTD1553DestinationProxy).StoreParentComponent(this);
            (destination as MILSTD1553DestinationProxy).UpdateDelegate = this.UpdateDestinationDelegate;
        }

        /// <summary>
        /// Perform any necessary updates on the new source proxy object.
        /// </summary>
        /// <param name="source">source proxy object.</param>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            (source as MILSTD1553SourceProxy).StoreParentComponent(this);
            (source as MILSTD1553SourceProxy).UpdateDelegate = this.UpdateSourceDelegate;
        }
        #endregion
    }
}
