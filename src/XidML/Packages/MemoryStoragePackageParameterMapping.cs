using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Parameter mapping whose package locations are always created as memory-storage locations.
	/// </summary>
	internal class MemoryStoragePackageParameterMapping : PackageParameterMapping
	{
		#region Constructors

		/// <summary>
		/// Constructor used when loading from an xml string.
		/// </summary>
		/// <param name="parentPackage">Parent FTI component.</param>
		/// <param name="xml">XML describing the component.</param>
		/// <param name="version">XidML version to create against.</param>
		internal MemoryStoragePackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
			: base(parentPackage, xml, version)
		{
		}

		/// <summary>
		/// Constructor used when loading from an <see cref="IXidMLNode" />.
		/// </summary>
		/// <param name="parentPackage">Parent FTI component.</param>
		/// <param name="rootXidMLNode">Navigator to the xml defining this parameter.</param>
		/// <param name="version">XidML version to create against.</param>
		internal MemoryStoragePackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
			: base(parentPackage, rootXidMLNode, version)
		{
		}
		#endregion

		#region Overridden Methods

		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			// Rejects null before the factory sees it.
			if(packageLocation == null)
			{
				throw new System.ArgumentNullException("packageLocation");
			}
			// The cast must succeed, or factoryPart is null and the next line throws.
			var factoryPart = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;
			var location = factoryPart.CreatePackageLocation(PackageTypes.MemoryStorage, packageLocation);

			return location;
		}
		#endregion

	}

}
