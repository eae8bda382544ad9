/*
 * Creates the parts of a package: source, destination, properties and content location, each
 * chosen by package type. It also creates a parameter location collection, and a package
 * coordinate for a given coordinate type.
 */
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML.Builder
{
    public interface IPackagePartFactory
    {
        IPackageSource CreatePackageSource(PackageTypes packageType);
        IPackageDestination CreatePackageDestination(PackageTypes packageType);
        IPackageProperties CreatePackageProperties(PackageTypes packageType);
        IPackageContentLocation CreatePackageLocation(PackageTypes packageType);
        IParameterLocationCollection CreateParameterLocationCollection();
        IPackageCoordinate Create(XidMLPackageCoordinateTypes type);
    }
}
