/*
 * Maps parameters inside a CAIS package: both constructors defer to PackageParameterMapping, and
 * the override creates content locations through the shared XidMLPackagePartFactory with
 * PackageTypes.CAIS.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	internal class CAISPackageParameterMapping : PackageParameterMapping
	{
		#region Constructors / Distructors
		internal CAISPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			:
			base(parentPackage, xml, version)
		{

		}

		/// <summary>
		/// Builds from an existing XidML node instead of an XML string; version again defaults to
		/// V3_0_0.
		/// </summary>
		internal CAISPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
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
			// The node is handed on as given; the CAIS type decides which location the factory
			// makes.
			IPackageContentLocation scl = objPartFactory.CreatePackageLocation(PackageTypes.CAIS, packageLocation);
			return scl;
		}
		#endregion
	}
}
