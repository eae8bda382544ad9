/*
 * Parameter mapping for MIL-STD-1553 packages. The PackageParameterMapping base handles
 * construction, and this override turns a location node into a content location through the XidML
 * package part factory.
 */
namespace IXVIVEL.XidML.Packages
{
    internal class MILSTD1553PackageParameterMapping : PackageParameterMapping
    {
        internal MILSTD1553PackageParameterMapping(IPackage parentPackage, string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(parentPackage, xml, version)
        {
        }
        internal MILSTD1553PackageParameterMapping(IPackage parentPackage, IXidMLNode rootXidMLNode, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0) : base(parentPackage, rootXidMLNode, version)
        {
        }

        protected override IPackageContentLocation CreatePackageLocationUsingLocationNode(IXidMLNode packageLocation)
        {
            if (packageLocation == null)
            {
                throw new System.ArgumentNullException("packageLocation");
            }
            IXVIVEL.XidML.Builder.XidMLPackagePartFactory xidMLPackagePartFactory = mInterfaceManager.ComponentBuilder.PackageFactory.PackagePartFactory as IXVIVEL.XidML.Builder.XidMLPackagePartFactory;
            // Every location node is built with the MILSTD1553MessageBCToRT package type. The
            // factory above must be an XidMLPackagePartFactory, because the as cast gives null for
            // any other type.
            IXVIVEL.XidML.IPackageContentLocation packageContentLocation = xidMLPackagePartFactory.CreatePackageLocation(IXVIVEL.Common.DataTypes.PackageTypes.MILSTD1553MessageBCToRT, packageLocation);
            return packageContentLocation;
        }
    }
}
