using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.SchemaDefaults;
using System.Diagnostics.Eventing.Reader;
using System.Xml.XPath;


namespace IXVIVEL.XidML
{
	namespace Packages
	{
		/// <summary>
		/// The base class for all Chapter 10 based packages including 429, 1553, Discrete, fibre Channel, CAN, Ethernet, 
		/// ARINC 767, UART and so on.
		/// </summary>
		internal abstract class Chapter10PackageBase : xNetPlacedPackage, IChapter10Package
		{
			#region Constructors/Distructors
			/// <summary>
			/// Creates an package using the type specific XBDL definition defaults
			/// </summary>
			internal Chapter10PackageBase(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
				: base(version)
			{
				// Get the xbdl xml from the custom data descriptors 
				string defaultXml = mXidMLDescriptor.GetPackageDescriptor().GetDescriptor(PackageTypes.IRIG106Ch10Analogformat1).GetDefaultXML();
				// Every Chapter 10 package built by default goes through this step before the
				// derived constructor body runs.
				InitialiseWithXML(defaultXml);
			}

			/// <summary>
			/// Creates a package of the specified type using a gloablly defined root element name and 
			/// a component name
			/// </summary>
			/// <param name="rootElementName">(e.g. "xNetPackage")</param>
			/// <param name="componentName">XBDL component (e.g. "Port-A")</param>
			/// <param name="version">The XidML version to adhere to</param>
			internal Chapter10PackageBase(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
				: base(rootElementName, componentName, version)
			{
			}

			/// <summary>
			/// Creates an package using the XBDL definition specified by the navigator
			/// </summary>
			/// <param name="RootNavigator">The XBDL navigator</param>
			/// <param name="version">The XidML version to adhere to</param>
			internal Chapter10PackageBase(XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
				: base(RootNavigator, version)
			{
			}

			/// <summary>
			/// Creates an package based on the specified 'xmlFragment'
			/// </summary>
			/// <param name="xmlFragment">The XML needed to fully define a package(e.g. 
			/// one generated via XidMLIFace.CreatePackageXML method)</param>
			/// <param name="version">The XidML version to adhere to</param>
			internal Chapter10PackageBase(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
				: base(xmlFragment, version)
			{
			}
			#endregion

			#region Public Members
			#region Source/Destination Accessors
			/// <summary>
			/// Returns an IChapter10PackageSource with the default package type set (IRIG 106 Ch 10) and default 
			/// network name (IRIG-106-Ch-10).
			/// </summary>
			public IChapter10PackageSource AddSource()
			{
				// With no type given, the source defaults to the IRIG 106 Ch 10 package type.
				return AddSource(PackageTypes.IRIG106Ch10);
			}

			/// <summary>
			/// Internal use only - required so we can set default as 'IRIG 106 Ch 10' package type
			/// </summary>
			internal IChapter10PackageSource AddSource(PackageTypes packageType)
			{
				// The endpoint is always created as IRIG 106 Ch 10 at the earliest version. A
				// result that is not an IChapter10PackageSource comes back null and gets no
				// housekeeping.
				IChapter10PackageSource source = NetworkEndpointHelper.AddSource(GetRootXidMLNode(), PackageTypes.IRIG106Ch10, SupportedXidMLVersions.V3_0_0) as IChapter10PackageSource;
				if (source != null)
				{
					// Links the source to this package and its update delegate, so later edits
					// report back here.
					DoSourceHousekeeping(source);
				}
				return source;
			}

			/// <summary>
			/// Returns a destination with the default package type set and network name.
			/// </summary>
			public IChapter10PackageDestination AddDestination()
			{
				// With no type given, the destination defaults to the IRIG 106 Ch 10 package type.
				return AddDestination(PackageTypes.IRIG106Ch10);
			}

			/// <summary>
			/// Internal use only - required so we can set default as 'IRIG 106 Ch 10' package type
			/// </summary>
			internal IChapter10PackageDestination AddDestination(PackageTypes packageType)
			{
				// The endpoint is always created as IRIG 106 Ch 10 at the earliest version. A
				// failed cast gives null, which is returned without housekeeping.
				IChapter10PackageDestination destination = NetworkEndpointHelper.AddDestination(GetRootXidMLNode(), PackageTypes.IRIG106Ch10, SupportedXidMLVersions.V3_0_0) as IChapter10PackageDestination;
				if (destination != null)
				{
					DoDestinationHousekeeping(destination);
				}
				return destination;
			}

			/// <summary>
			/// Get the Source - specifically for the IRIG Ch10 network name.
			/// </summary>
			protected override IPackageSource GetSource()
			{
				// Only the endpoint with network name "IRIG-106-Ch-10" is found. It returns null
				// when there is none.
				IPackageSource source = NetworkEndpointHelper.GetSource(GetRootXidMLNode(), "IRIG-106-Ch-10");
				if (source != null)
				{
					// Housekeeping runs on every fetch, so the parent and delegate are set again
					// each time.
					DoSourceHousekeeping(source);
				}
				return source;
			}

			/// <summary>
			/// Get the Destination - specifically for the IRIG Ch10 network name.
			/// </summary>
			protected override IPackageDestination GetDestination()
			{
				// Only the endpoint with network name "IRIG-106-Ch-10" is found, or null.
				IPackageDestination destination = NetworkEndpointHelper.GetDestination(GetRootXidMLNode(), "IRIG-106-Ch-10");
				if (destination != null)
				{
					// Housekeeping runs on every fetch, so the parent and delegate are set again
					// each time.
					DoDestinationHousekeeping(destination);
				}
				return destination;
			}

			/// <summary>
			/// Called once for any new or existing package source objects
			/// </summary>
			/// <param name="source"></param>
			private void DoSourceHousekeeping(IPackageSource source)
			{
				(source as ChapterPackageSource).StoreParentComponent(this);
				(source as ChapterPackageSource).UpdateDelegate = UpdateSourceDelegate;
			}

			/// <summary>
			/// Called once for any new or existing package destination objects
			/// </summary>
			/// <param name="destination"></param>
			private void DoDestinationHousekeeping(IPackageDestination destination)
			{
				(destination as Chapter10PackageDestination).StoreParentComponent(this);
				(destination as Chapter10PackageDestination).UpdateDelegate = UpdateDestinationDelegate;
			}
			#endregion

			#region Remove Source/Destination
			/// <summary>
			/// Removes the first ./Destination node from this package.
			/// </summary>
			public void RemoveDestination()
			{
				// Removing from a package with no destination throws instead of doing nothing.
				if (HasDestination == false)
				{
					throw new PackageDestinationDoesNotExistException();
				}

				// Only the first Destination is removed, and Update is called after the XML
				// change.
				GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Destination");
				Update();
			}

			/// <summary>
			/// Removes the first ./Source node from this package.
			/// </summary>
			public void RemoveSource()
			{
				// Removing from a package with no source throws instead of doing nothing.
				if (HasSource == false)
				{
					throw new PackageSourceDoesNotExistException();
				}

				// Only the first Source is removed, and Update is called after the XML change.
				GetRootXidMLNode().RemoveFirstMatchingNodeAtXPath("./Source");
				Update();
			}
			#endregion
			#endregion

			#region Implementation Members
			#region Abstract Implementation Overrides (Properties)
			/// <summary>
			/// Gets the properties of this package.
			/// </summary>
			protected override IPackageProperties GetProperties()
			{
				// Returns null when no Properties element exists anywhere below the root.
				IPackageProperties properties = null;

				// ".//" finds Properties at any depth, not only as a direct child.
				IXidMLNode node = GetRootXidMLNode().SelectSingleNode(".//Properties");
				if (node != null)
				{
					// The properties type is chosen by the root node name, and it is linked back
					// to this package so changes reach it.
					properties = PackagePartFactory.CreateProperties(RootNodeName, node);
					(properties as XidMLObject).StoreParentComponent(this);
				}
				return properties;
			}
			#endregion
			#endregion
		}
	}
}
