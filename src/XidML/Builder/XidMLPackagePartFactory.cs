using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML.Builder
{
    /// <summary>
    /// Builds empty package parts for a new package. Each part comes from the static
    /// PackagePartFactory for the given package type, and each coordinate from the coordinate
    /// factory.
    /// </summary>
    public class XidMLPackagePartFactory : IPackagePartFactory
    {
        public XidMLPackagePartFactory()
        {
        }

        #region IPackagePartFactory Members

        public IPackageSource CreatePackageSource(PackageTypes packageType)
        {
            return PackagePartFactory.CreateSource(packageType);
        }

        public IPackageDestination CreatePackageDestination(PackageTypes packageType)
        {
            return PackagePartFactory.CreateDestination(packageType);
        }

        public IPackageProperties CreatePackageProperties(PackageTypes packageType)
        {
            return PackagePartFactory.CreateProperties(packageType);
        }

        public IPackageContentLocation CreatePackageLocation(PackageTypes packageType)
        {
            return PackagePartFactory.CreatePackageLocation(packageType);
        }

        public IParameterLocationCollection CreateParameterLocationCollection()
        {
            return new ParameterLocationCollection();
        }

        public IPackageCoordinate Create(XidMLPackageCoordinateTypes type)
        {
            return XidMLPackageContentParameterLocationCoordinateFactory.Create(type);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Wraps the existing location XML of a package mapping instead of building an empty
        /// location.
        /// </summary>
        internal IPackageContentLocation CreatePackageLocation(PackageTypes packageType, IXidMLNode packageLocation)
        {
            return PackagePartFactory.CreatePackageLocation(packageType, packageLocation);
        }

        #endregion
    }
}
