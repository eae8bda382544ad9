/*
 * Maps parameters inside a CCDL package: both constructors forward to PackageParameterMapping with
 * V3_0_0 as the default version, and the override asks the shared part factory for a CCDL content
 * location.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	internal class CCDLPackageParameterMapping : PackageParameterMapping
	{
		#region Constructors / Distructors
		internal CCDLPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			:
			base(parentPackage, xml, version)
		{

		}

		internal CCDLPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(parentPackage, rootXidMLNode, version)
		{

		}
		#endregion

		#region Abstract Method Overrides
		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			if (packageLocation == null)
			{
				throw new ArgumentNullException("packageLocation");
			}

			// The factory is looked up on each call through mInterfaceManager's component builder
			// rather than held in a field.
			XidMLPackagePartFactory objPartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;
			// Passing PackageTypes.CCDL with the node decides the location kind.
			IPackageContentLocation scl = objPartFactory.CreatePackageLocation(PackageTypes.CCDL, packageLocation);
			return scl;
		}
		#endregion
	}
}
