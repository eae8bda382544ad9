/*
 * Content mapping that names an embedded package and may be a reference to it.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface IEmbeddedPackageMapping : IPackageContentMapping
    {
        bool IsReference { get; }
        string Name { get; }
        IPackage Package { get; }
    }
}
