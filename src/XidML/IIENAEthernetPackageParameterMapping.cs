using IXVIVEL.XidML.Packages;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// A parameter mapping whose locations are IENA Ethernet locations.
    /// </summary>
    public interface IIENAEthernetPackageParameterMapping : IPackageParameterMapping
    {
    }
}
