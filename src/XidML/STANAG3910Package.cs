namespace IXVIVEL.XidML
{
	/// <summary>
	/// <para>Describes a package forming part of an <see href="http://en.wikipedia.org/wiki/Stanag">STANAG 3910</see> compliant communications stream.</para>
	/// </summary>
	/// <remarks>STANAG 3910 packages do not use the identifier element from their package content locations. They
	/// use the offset property instead.</remarks>
	internal class STANAG3910Package : Package, ISTANAG3910Package
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910Package"/> class.
		/// </summary>
		public STANAG3910Package(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(version)
		{

		}

		/// <summary>
		/// The remaining overloads forward the version they are given to the base class.
		/// </summary>
		internal STANAG3910Package(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(rootElementName, componentName, version)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910Package"/> class.
		/// </summary>
		/// <param name="RootNavigator">The root navigator.</param>
		internal STANAG3910Package(System.Xml.XPath.XPathNavigator RootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(RootNavigator, version)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="STANAG3910Package"/> class.
		/// </summary>
		/// <param name="xmlFragment">The XML fragment.</param>
		public STANAG3910Package(string xmlFragment, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(xmlFragment, version)
		{
		}

		/// <summary>
		/// Creates a package content location instance.
		/// </summary>
		/// <param name="packageLocation">The package location.</param>
		/// <returns></returns>
		internal override IPackageContentLocation CreatePackageLocation(IXidMLNode packageLocation)
		{
			// Each location is built from a copy of the node's outer XML, giving the STANAG 3910
			// type that reads offsets instead of the identifier.
			if (packageLocation == null)
			{
				throw new System.ArgumentNullException("packageLocation");
			}

			IPackageContentLocation packageContentLocation = new STANAG3910PackageContentLocation(packageLocation.OuterXml);
			return packageContentLocation;
		}

		/// <summary>
		/// Creates the parameter mapping using mapping node.
		/// </summary>
		/// <param name="mappingNode">The mapping node.</param>
		/// <returns></returns>
		protected override Packages.IPackageParameterMapping CreateParameterMappingUsingMappingNode(IXidMLNode mappingNode)
		{

			if (mappingNode == null)
			{
				throw new System.ArgumentNullException("mappingNode");
			}

			// Passes this package and its XidML version so the mapping is tied to its owner.
			Packages.STANAG3910PackageParameterMapping packageParameterMapping = new Packages.STANAG3910PackageParameterMapping(this, mappingNode, mXidMLVersion);

			// Runs the base class bookkeeping for the new mapping before it is handed back.
			DoPackageParameterMappingHouseKeeping(packageParameterMapping);

			return packageParameterMapping;
		}
	}
}
