using System;
using IXVIVEL.XidML.Builder;


namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// Describes the manner in which a parameter is mapped onto a CALVITEC package.
	/// A Package Parameter Mapping represents the mapping of a parameter in its own
	/// unique manner. If it is desired to have the same parameter mapped in multiple
	/// different ways, then multiple package parameter mappings should be created.
	/// </summary>
	internal class CalvitecPackageParameterMapping : PackageParameterMapping
	{
		/// <summary>
		/// Parsing constructor.
		/// </summary>
		/// <param name="parentPackage">The parent package for this Package Parameter Mapping</param>
		/// <param name="xml">XML value from which we will build the PPM XidML object model.
		/// This XML should be a complete element that is valid against the applicable
		/// version of the XidML PackageParameterMappings schema.</param>
		/// <param name="version">The version of the XidML. All elements required to be
		/// contained in v2.x of the XidML will be included in the XidML object model.</param>
		internal CalvitecPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(parentPackage, xml, version)
		{
		}

		/// <summary>
		/// IXidMLNode parsing constructor.
		/// </summary>
		/// <param name="parentPackage">The parent package for this Package Parameter Mapping.</param>
		/// <param name="rootXidMLNode">Node containing a Package Parameter Mapping element that is
		/// valid against the version of the XidML Package Parameter Mappings schema described by <paramref name="version"/></param>
		/// <param name="version">The version of the XidML. All elements required to be
		/// contained in v2.x of the XidML will be included in the XidML object model.</param>
		internal CalvitecPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: base(parentPackage, rootXidMLNode, version)
		{
		}

		/// <summary>
		/// Locations are always built as Calvitec package locations through the shared part
		/// factory.
		/// </summary>
		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			if (packageLocation == null)
			{
				throw new ArgumentNullException("packageLocation");
			}

			// The factory is cast to XidMLPackagePartFactory. Any other implementation gives null
			// and throws on the next call.
			XidMLPackagePartFactory packageFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;

			IPackageContentLocation packageContentLocation = packageFactory.CreatePackageLocation(IXVIVEL.Common.DataTypes.PackageTypes.Calvitec, packageLocation);

			return packageContentLocation;
		}
	}
}
