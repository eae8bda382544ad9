/*
 * A network-transport package built on Package that holds at most one Source and one Destination
 * child under its root XML node. AddSource and AddDestination get a fresh part from the package
 * part factory and wire it to this package. They then refuse to go on if such a child already
 * exists, insert the part's node and call Update. RemoveSource and RemoveDestination delete the
 * first matching child and call Update. Reading the source or destination builds a new part object
 * from the current XML each time and wires it the same way, so a part's Update call reaches this
 * package through UpdateSourceDelegate or UpdateDestinationDelegate.
 */
using System;

using IXVIVEL.XidML.Descriptors;
using IXVIVEL.Base;
using IXVIVEL.Common.DataTypes;


namespace IXVIVEL.XidML
{
    internal class NetworkTransportPackage : Package, INetworkTransportPackage
    {
        #region Construction

        /// <summary>
        /// Every constructor passes SupportedXidMLVersions.V3_0_0 unless the caller supplies a
        /// version.
        /// </summary>
        internal NetworkTransportPackage()
            : base(SupportedXidMLVersions.V3_0_0)
        {

        }

        /// <summary>
        /// Callers choose the root element and component names and may override the XidML version;
        /// the other constructors fix the version at V3_0_0.
        /// </summary>
        internal NetworkTransportPackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        internal NetworkTransportPackage(System.Xml.XPath.XPathNavigator RootNavigator) :
            base(RootNavigator, SupportedXidMLVersions.V3_0_0)
        {
        }

        internal NetworkTransportPackage(string xmlFragment) :
            base(xmlFragment, SupportedXidMLVersions.V3_0_0)
        {
        }

        /// <summary>
        /// The location is built from the node's OuterXml string rather than from the node itself,
        /// so it starts as a separate copy of that markup.
        /// </summary>
        internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new ArgumentNullException("packageLocation");
            }
            IPackageContentLocation packageParameterLocation =
                new NetworkTransportPackageContentParameterLocation(packageLocation.OuterXml);

            return packageParameterLocation;
        }
        #endregion

        public override IPackageSource Source
        {
            get { return this.GetSource(); }
        }

        /// <summary>
        /// The descendant path .//Destination finds a Destination anywhere below the root, not only
        /// as a direct child; the result is null when none is found.
        /// </summary>
        protected override IPackageDestination GetDestination()
        {
            IPackageDestination destination = null;
            IXidMLNode sourceNode = this.GetRootXidMLNode().SelectSingleNode(".//Destination");
            if (sourceNode != null)
            {
                destination = PackagePartFactory.CreateDestination(RootNodeName, sourceNode);
                DoDestinationHousekeeping(destination);
            }

            return destination;
        }

        /// <summary>
        /// The new part is created and wired to this package before the duplicate check, so the
        /// exception on an existing Source leaves the package XML unchanged.
        /// </summary>
        public INetworkTransportPackageSource AddSource()
        {
            IPackageSource packageSource = this.mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.
                CreatePackageSource(PackageTypes.NetworkTransport);
            IXidMLNode sourceNode = (packageSource as XidMLObject).GetRootXidMLNode();
            DoSourceHousekeeping(packageSource);

            IXidMLNode currentSourceNode = this.GetRootXidMLNode().SelectSingleNode("./Source");
            // Only one Source is allowed, so an existing direct Source child raises
            // PackageSourceAlreadyExistsException before anything is inserted.
            if (this.GetRootXidMLNode().NodeExists("./Source"))
            {
                throw new PackageSourceAlreadyExistsException
                    (string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Source' nodes already exists"));
            }

            IXidMLNode propertiesNode = this.GetRootXidMLNode().SelectSingleNode("./Properties");

            // The new Source node goes directly after the Properties child, and Update then runs
            // so the change is propagated.
            propertiesNode.InsertAfter(sourceNode);
            this.Update();

            return packageSource as INetworkTransportPackageSource;
        }




        public INetworkTransportPackageDestination AddDestination()
        {

            IPackageDestination packageDestination = this.mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.
                CreatePackageDestination(PackageTypes.NetworkTransport);
            IXidMLNode destinationNode = (packageDestination as XidMLObject).GetRootXidMLNode();
            DoDestinationHousekeeping(packageDestination);


            IXidMLNode currentDestinationNode = this.GetRootXidMLNode().SelectSingleNode("./Destination");
            if (this.GetRootXidMLNode().NodeExists("./Destination"))
            {
                throw new PackageDestinationAlreadyExistsException
                    (string.Format(System.Globalization.CultureInfo.InvariantCulture, "'Destination' nodes already exists"));
            }


            // insert
            IXidMLNode sourceNode = this.GetRootXidMLNode().SelectSingleNode("./Source");
            // Insertion order keeps Destination behind Source: it goes after an existing Source,
            // otherwise before Content, otherwise as the last child of the root. For example, a
            // root holding Properties and Content ends up as Properties, Destination, Content.
            if (sourceNode != null)
            {
                sourceNode.InsertAfter(destinationNode);
            }
            else
            {
                IXidMLNode contentNode = this.GetRootXidMLNode().SelectSingleNode("./Content");
                if (contentNode != null)
                {
                    contentNode.InsertBefore(destinationNode);

                }
                else
                {
                    this.GetRootXidMLNode().AppendChild(destinationNode);
                }
            }

            this.Update();

            return packageDestination as INetworkTransportPackageDestination;

        }

        /// <summary>
        /// Removal requires HasSource to be true, so a second RemoveSource call in a row raises
        /// PackageSourceDoesNotExistException.
        /// </summary>
        public void RemoveSource()
        {
            if (!this.HasSource)
            {
                throw new PackageSourceDoesNotExistException();
            }
            this.GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");

            this.Update();
        }

        public void RemoveDestination()
        {
            if (!this.HasDestination)
            {
                throw new PackageDestinationDoesNotExistException();
            }
            this.GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");

            this.Update();
        }



        /// <summary>
        /// Returns null when there is no direct Source child; otherwise PackagePartFactory builds a
        /// new part object from the node on each call.
        /// </summary>
        private IPackageSource GetSource()
        {
            IPackageSource source = null;
            IXidMLNode sourceNode = this.GetRootXidMLNode().SelectSingleNode("./Source");
            if (sourceNode != null)
            {
                source = PackagePartFactory.CreateSource(RootNodeName, sourceNode);
                DoSourceHousekeeping(source);
            }

            return source;
        }

        /// <summary>
        /// The source must be a NetworkTransportPackageSource. It records this package as its
        /// parent and receives UpdateSourceDelegate as its callback, which its own Update invokes
        /// with itself.
        /// </summary>
        private void DoSourceHousekeeping(IPackageSource source)
        {
            (source as NetworkTransportPackageSource).StoreParentComponent(this);
            (source as NetworkTransportPackageSource).UpdateDelegate = new Package.SourceUpdateDelegate(this.UpdateSourceDelegate);
        }

        /// <summary>
        /// Destinations get the same wiring: the parent component is recorded and
        /// UpdateDestinationDelegate is set as the callback that
        /// NetworkTransportPackageDestination.Update invokes.
        /// </summary>
        private void DoDestinationHousekeeping(IPackageDestination source)
        {
            (source as NetworkTransportPackageDestination).StoreParentComponent(this);
            (source as NetworkTransportPackageDestination).UpdateDelegate = new Package.DestinationUpdateDelegate(this.UpdateDestinationDelegate);
        }
    }
}
