/*
 * Wraps the XML of a TmNSMessage package, built on Package, and manages its optional Source and
 * Destination child elements. Wrappers for those parts come from the package part factory. The
 * housekeeping methods then tie each wrapper back to this package by storing it as the parent and
 * hooking its update delegate, so edits made to a part flow back here. Adding or removing a part
 * edits the root node directly and then calls Update. New parts go in the order Properties,
 * Source, Destination, Content.
 */
using System;
using System.Globalization;
using IXVIVEL.XML;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
	internal class TmNSMessagePackage : Package, ITmNSMessagePackage
	{
			#region constructors

		/// <summary>
		/// Builds a new instance
		/// </summary>
		internal TmNSMessagePackage()
            : base(SupportedXidMLVersions.V3_0_0)
		{
		}

        internal TmNSMessagePackage(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            :base(rootElementName,componentName, version)
		{
		}

		internal TmNSMessagePackage(System.Xml.XPath.XPathNavigator RootNavigator)
			: base(RootNavigator, SupportedXidMLVersions.V3_0_0)
		{
		}

		internal TmNSMessagePackage(string xmlFragment)
			: base(xmlFragment, SupportedXidMLVersions.V3_0_0)
		{
		}

		/// <summary>
		/// Builds from an existing node through its navigator. The node must be an XidMLNode,
		/// because it is cast to reach RootNavigator.
		/// </summary>
		internal TmNSMessagePackage(IXidMLNode rootXidMLNode)
			   : base(SupportedXidMLVersions.V3_0_0)
		{
			if (rootXidMLNode == null)
			{
				throw new System.ArgumentNullException("rootXidMLNode");
			}

			System.Xml.XPath.XPathNavigator navigator = ((XidMLNode)rootXidMLNode).RootNavigator;
	
			// Passes "Properties" as the element name to the base initialisation together with the
			// node's navigator.
			InitialiseWithNavigator(navigator, "Properties");
		}

		#endregion constructors

		#region XidMLPackage

		/// <summary>
		/// Creates a package content location from the given node
		/// </summary>
		/// <param name="packageLocation"></param>
		/// <returns></returns>
		internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
		{
			if (packageLocation == null)
			{
				throw new System.ArgumentNullException("packageLocation");
			}


			// The location is built from the node's outer XML string, not from the node object
			// itself.
			IPackageContentLocation location = new NetworkTransportPackageContentParameterLocation(packageLocation.OuterXml);

			return location;
		}

		/// <summary>
		/// Each read calls GetSource, so a new wrapper is built from the current XML every time.
		/// The result is null when there is no Source child.
		/// </summary>
		public override IPackageSource Source
		{
			get
			{
				return GetSource();
			}

		}

		/// <summary>
		/// Searches all descendants for Destination (".//"), whereas GetSource looks only at direct
		/// children. A found element gets a new wrapper, wired back to this package, before it is
		/// returned; otherwise the result is null.
		/// </summary>
		protected override IPackageDestination GetDestination()
		{
			string xpath = ".//Destination";
			IPackageDestination destination = null;
			IXidMLNode destinationNode = GetRootXidMLNode().SelectSingleNode(xpath);
			if (destinationNode != null)
			{
				destination = PackagePartFactory.CreateDestination(this.RootNodeName, destinationNode);

				//Register the need for the parent to have its root node updated
				DoDestinationHousekeeping(destination);
			}
			return destination;
		}

		#endregion XidMLPackage

		#region Methods

        #region Include/Remove Source/Destination

		/// <summary>
		/// Creates a new TmNSMessage source, wires it to this package, places its element
		/// immediately after Properties and calls Update. If a Source child already exists,
		/// PackageSourceAlreadyExistsException is thrown before anything is inserted.
		/// </summary>
		public ITmNSMessagePackageSource AddSource()
		{
			IPackageSource packageSource = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageSource(PackageTypes.TmNSMessage);

			IXidMLNode newChildNode = ((XidMLObject)packageSource).GetRootXidMLNode();

			//Register the need for the parent to have its root node updated
			DoSourceHousekeeping(packageSource);
			
			IXidMLNode source = GetRootXidMLNode().SelectSingleNode("./Source");

			if (GetRootXidMLNode().NodeExists("./Source"))
			{
				throw new PackageSourceAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "'Source' nodes already exists"));
			}

			// Properties is the anchor for the insert, so the new Source becomes its next sibling.
			IXidMLNode properties = GetRootXidMLNode().SelectSingleNode("./Properties");
			properties.InsertAfter(newChildNode);
			

			Update();
			
			return packageSource as ITmNSMessagePackageSource;
		}


		/// <summary>
		/// Works like AddSource, except for where the new Destination goes. It follows Source when
		/// one exists; otherwise it goes before Content; with neither present it is appended to the
		/// root. An existing Destination child makes it throw
		/// PackageDestinationAlreadyExistsException.
		/// </summary>
		public ITmNSMessagePackageDestination AddDestination()
		{
			// The destination is requested with the package type, TmNSMessage.
			IPackageDestination packageDestination = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory.CreatePackageDestination(PackageTypes.TmNSMessage);

			IXidMLNode newChildNode = ((XidMLObject)packageDestination).GetRootXidMLNode();

			//Register the need for the parent to have its root node updated
			DoDestinationHousekeeping(packageDestination);
			
			IXidMLNode destination = GetRootXidMLNode().SelectSingleNode("./Destination");

			if (GetRootXidMLNode().NodeExists("./Destination"))
			{
				throw new PackageDestinationAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "'Destination' nodes already exists"));
			}

			IXidMLNode packageSourceNode = GetRootXidMLNode().SelectSingleNode("./Source");

			if(packageSourceNode!=null)
			{
				packageSourceNode.InsertAfter(newChildNode);
			}
			else
			{
				IXidMLNode content = GetRootXidMLNode().SelectSingleNode("./Content");
				if(content!=null)
				{
					content.InsertBefore(newChildNode);
				}
				else
				{
					GetRootXidMLNode().AppendChild(newChildNode);
				}
			}			

			Update();
			
			return packageDestination as ITmNSMessagePackageDestination;
		}

		/// <summary>
		/// Throws PackageSourceDoesNotExistException when HasSource is false. Otherwise it deletes
		/// the first Source child and calls Update so the owner sees the change.
		/// </summary>
		public void RemoveSource()
		{
			if (!HasSource)
			{
				throw new PackageSourceDoesNotExistException();
			}

			GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
			Update();
		}

		/// <summary>
		/// Mirrors RemoveSource for the Destination child.
		/// </summary>
		public void RemoveDestination()
		{
			if (!HasDestination)
			{
				throw new PackageDestinationDoesNotExistException();
			}

			GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
			Update();
		}

        #endregion Include/Remove Source/Destination

        #region Housekeeping

		/// <summary>
		/// Looks only at direct Source children. Each call builds a new wrapper through the part
		/// factory and ties it to this package.
		/// </summary>
		protected override IPackageSource GetSource()
		{
			string xpath = "./Source";
			IPackageSource source = null;
			IXidMLNode sourceNode = GetRootXidMLNode().SelectSingleNode(xpath);
			if (sourceNode != null)
			{
				source = PackagePartFactory.CreateSource(this.RootNodeName, sourceNode);
				DoSourceHousekeeping(source);
			}			

			return source;
		}

		/// <summary>
		/// Stores this package as the part's parent and routes the part's updates to
		/// UpdateSourceDelegate. The part must be a NetworkTransportPackageSource, or the cast
		/// throws InvalidCastException.
		/// </summary>
		private void DoSourceHousekeeping(IPackageSource source)
		{
			((NetworkTransportPackageSource)source).StoreParentComponent(this);
			((NetworkTransportPackageSource)source).UpdateDelegate = new Package.SourceUpdateDelegate(UpdateSourceDelegate);
		}

		/// <summary>
		/// Does the same wiring for destinations, routing updates to UpdateDestinationDelegate. A
		/// part that is not a NetworkTransportPackageDestination makes the cast throw.
		/// </summary>
		private void DoDestinationHousekeeping(IPackageDestination source)
		{
			((NetworkTransportPackageDestination)source).StoreParentComponent(this);
			((NetworkTransportPackageDestination)source).UpdateDelegate = new Package.DestinationUpdateDelegate(UpdateDestinationDelegate);
		}

        #endregion Housekeeping

        #endregion Methods
	}
}
