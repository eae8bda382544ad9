/*
 * Gives access to packages by name through an indexer, an existence check and a try-get lookup,
 * plus a count and lists of the package names and the packages.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IPackagesCollection : IEnumerable<IPackage>
    {
        IPackage this[string packageName] { get; }

        bool HasPackage(string packageName);
        bool TryGetPackage(string packageName, out IPackage package);

        int Count { get; }

        IList<string> PackageNames { get; }
        IList<IPackage> Packages { get; }
    }
}
