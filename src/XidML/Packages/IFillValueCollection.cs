/*
 * Counted, enumerable set of fill values with no add or remove members.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    public interface IFillValueCollection : IEnumerable<IFillValue>
    {
        int Count { get; }
    }
}
