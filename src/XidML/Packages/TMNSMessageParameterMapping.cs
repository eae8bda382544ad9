using System;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Builder;

namespace IXVIVEL.XidML.Packages
{
    internal class TmNSMessageParameterMapping : PackageParameterMapping
    {
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="parentPackage">Parent package</param>
		/// <param name="xml">packet xml</param>   
		/// <param name="version">version</param>
		internal TmNSMessageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
			: base(parentPackage, xml, version)
		{

		} // TmNSMessageParameterMapping


		/// <summary>
		/// Root node constructor
		/// </summary>
		/// <param name="parentPackage">Parent package</param>
		/// <param name="rootXidMLNode">Root node</param>
		///  <param name="version">version</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		internal TmNSMessageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
			: base(parentPackage, rootXidMLNode, version)
		{
		}

		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			// Null is rejected before the factory is looked up.
			if (packageLocation == null)
			{
				throw new System.ArgumentNullException("packageLocation");
			}

			// The cast assumes the builder's part factory is an XidMLPackagePartFactory.
			XidMLPackagePartFactory packagePartFactory = (XidMLPackagePartFactory)mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory;
            // Message locations are built as TmNS message locations.
            IPackageContentLocation packageLoc = packagePartFactory.CreatePackageLocation(PackageTypes.TmNSMessage, packageLocation);
			return packageLoc;
		}
	}
}
