using System;
using System.Xml;
using System.Xml.XPath;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.Common.DataTypes.XidML;
using IXVIVEL.XidML.Builder;
using IXVIVEL.XML;
using IXVIVEL.Localization;

namespace IXVIVEL.XidML.Packages
{
	/// <summary>
	/// XidML PackageParameterMapping type
	/// </summary>
	internal class STANAG3910PackageParameterMapping : PackageParameterMapping
	{
		//*************************************************************************
		#region Constructors
		/// <summary>
		///   Constructor using xml node
		/// </summary>
		/// <param name="parentPackage">Parent package</param>
		/// <param name="xml">packet xml</param>   
		/// <param name="version">version</param>
		internal STANAG3910PackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
			: base(parentPackage, xml, version)
		{

		} // STANAG3910PackageParameterMapping


		/// <summary>
		/// Root node constructor
		/// </summary>
		/// <param name="parentPackage">Parent package</param>
		/// <param name="rootXidMLNode">Root node</param>
		///  <param name="version">version</param>
		/// <exception cref="System.ArgumentNullException"></exception>
		/// <exception cref="System.Xml.XmlException"> thrown if the xml does not have a root node</exception>
		internal STANAG3910PackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_1_0)
			: base(parentPackage, rootXidMLNode, version)
		{
		}
		#endregion

		//*************************************************************************
		#region Protected methods
		/// <summary>
		/// Create a package location for a specific subclass
		/// Package parameter mapping should override this when sub-classing,
		/// and create the package type specific location object
		/// </summary>
		/// <param name="packageLocation">The package location node</param>
		/// <returns>The package location object, specific to the package type</returns>
		protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
		{
			// Null is rejected before the factory is looked up.
			if (packageLocation == null)
			{
				throw new System.ArgumentNullException("packageLocation");
			}

			// The cast assumes the builder's part factory is an XidMLPackagePartFactory; any other
			// type throws InvalidCastException.
			XidMLPackagePartFactory packagePartFactory = (XidMLPackagePartFactory)mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory;
			// Locations under this mapping are always built as STANAG3910 package locations.
			IPackageContentLocation packageLoc = packagePartFactory.CreatePackageLocation(PackageTypes.STANAG3910, packageLocation);
			return packageLoc;
		}
		#endregion
	}
}
