/*
 * Maps parameters inside a CAN bus message package; construction is delegated to
 * PackageParameterMapping, and location nodes become IPackageContentLocation objects built by the
 * part factory for PackageTypes.CANBusMesage.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;
using System;
using System.Diagnostics.Eventing.Reader;
using System.Xml.XPath;


namespace IXVIVEL.XidML.Packages
{
	internal class CANBusPackageParameterMapping : PackageParameterMapping
	{
		#region Constructors / Distructors
		internal CANBusPackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			:
			base(parentPackage, xml, version)
		{

		}

		internal CANBusPackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
			: 
			base(parentPackage, rootXidMLNode, version)
		{

		}
		#endregion

		#region Abstract Method Overrides
		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			// A null location node stops here with an ArgumentNullException.
			if (packageLocation == null)
			{
				throw new ArgumentNullException("packageLocation");
			}

			XidMLPackagePartFactory objPartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as XidMLPackagePartFactory;
			// CANBusMesage is the enum member used for this package type; the factory result goes
			// back to the caller without further checks.
			IPackageContentLocation scl = objPartFactory.CreatePackageLocation(PackageTypes.CANBusMesage, packageLocation);
			return scl;
		}
		#endregion
	}
}
