/*
 * Maps parameters inside an ARINC429Block package: the constructors pass their XML or node
 * straight to PackageParameterMapping, and the override builds each content location through the
 * shared part factory, tagged as ARINC429Block.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	internal class ARINC429BlockPackageParameterMapping : PackageParameterMapping
	{
		#region Constructors / Distructors
		/// <summary>
		/// Leaving out version gives V3_0_0, as in the node-based constructor below.
		/// </summary>
		internal ARINC429BlockPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			:
			base(parentPackage, xml, version)
		{

		}

		internal ARINC429BlockPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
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

			XidMLPackagePartFactory objPartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;
			// The package type argument picks the location kind; only this type differs between
			// the five parameter mapping classes here.
			IPackageContentLocation scl = objPartFactory.CreatePackageLocation(PackageTypes.ARINC429Block, packageLocation);
			return scl;
		}
		#endregion
	}
}
