/*
 * Exposes two read-only strings: a package reference and an argument name.
 */
namespace IXVIVEL.XidML
{
    public interface IProcessAlgorithmArgument
    {
        string PackageReference { get; }
        string ArgumentName { get; }
    }
}
