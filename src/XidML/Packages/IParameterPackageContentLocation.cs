/*
 * A package content location that also carries the name of its parameter.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IParameterPackageContentLocation : IPackageContentLocation
    {
        string ParameterName { get; }
    }
}
