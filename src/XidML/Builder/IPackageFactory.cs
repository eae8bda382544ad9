/*
 * Creates packages by package type and exposes the factory for their parts.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML.Builder
{
    public interface IPackageFactory
    {
        IPackage CreatePackage(PackageTypes packageType);
        IPackagePartFactory PackagePartFactory { get; }
    }
}
