/*
 * Enumerable package sequence that also lists its package names and its count.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Links
{
    public interface IPackageSequence : IEnumerable<IPackageSequenceItem>
    {
        IList<string> PackageNames { get; }

        int Count { get; }
    }
}
