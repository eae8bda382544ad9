/*
 * Package content mappings, which can be enumerated and are also exposed as a list with a count.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IMappingCollection : IEnumerable<IPackageContentMapping>
    {
        int Count { get; }
        IList<IPackageContentMapping> Items { get; }
    }
}
