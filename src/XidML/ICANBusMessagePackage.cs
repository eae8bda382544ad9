/*
 * A package whose AddProperties creates and returns CAN bus message properties.
 */
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XidML
{
    public interface ICANBusMessagePackage : IPackage
    {
        ICANBusMessagePackageProperties AddProperties();
    }
}
