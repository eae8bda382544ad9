/*
 * Counted, enumerable sequence of package sequence items.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Links
{
    public interface IModeAwarePackageSequence : IEnumerable<IPackageSequenceItem>
    {
        int Count { get; }
    }
}
