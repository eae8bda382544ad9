/*
 * Parameter mapping for IRIG 106 Chapter 4 packages. The PackageParameterMapping base does
 * construction, and this override has the XidML package part factory build each location node as
 * an IRIG106Ch4 content location.
 */
namespace IXVIVEL.XidML.Packages
{
    internal class IRIG106Chp4PackageParameterMapping : PackageParameterMapping
    {
        internal IRIG106Chp4PackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(parentPackage, xml, version)
        {
        }
        internal IRIG106Chp4PackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(parentPackage, rootXidMLNode, version)
        {
        }

        /// <summary>
        /// A null node is rejected before anything else. The factory must be an
        /// XidMLPackagePartFactory, because the as cast yields null for any other type.
        /// </summary>
        protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new System.ArgumentNullException("packageLocation");
            }
            IXVIVEL.XidML.Builder.XidMLPackagePartFactory xidMLPackagePartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as IXVIVEL.XidML.Builder.XidMLPackagePartFactory;
            IXVIVEL.XidML.IPackageContentLocation packageContentLocation = xidMLPackagePartFactory.CreatePackageLocation(IXVIVEL.Common.DataTypes.PackageTypes.IRIG106Ch4, packageLocation);
            return packageContentLocation;
        }
    }
}
