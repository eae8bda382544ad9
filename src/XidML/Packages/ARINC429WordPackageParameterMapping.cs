/*
 * Maps parameters inside an ARINC429Word package; construction is left wholly to
 * PackageParameterMapping, and the single override turns a location node into an
 * IPackageContentLocation of the ARINC429Word type.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	internal class ARINC429WordPackageParameterMapping : PackageParameterMapping
	{
		#region Constructors / Distructors
		internal ARINC429WordPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			:
			base(parentPackage, xml, version)
		{

		}

		internal ARINC429WordPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(parentPackage, rootXidMLNode, version)
		{

		}

		#endregion

		#region Abstract Method Overrides
		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			// Null is refused up front, naming the argument in the ArgumentNullException.
			if (packageLocation == null)
			{
				throw new ArgumentNullException("packageLocation");
			}

			// The part factory is reached through the interface manager's component builder and
			// cast to XidMLPackagePartFactory, whose CreatePackageLocation takes the package type.
			XidMLPackagePartFactory objPartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;
			IPackageContentLocation scl = objPartFactory.CreatePackageLocation(PackageTypes.ARINC429Word, packageLocation);
			return scl;
		}
		#endregion
	}
}
