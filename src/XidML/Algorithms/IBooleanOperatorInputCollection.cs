/*
 * Read-only view of an operator's inputs: it can be enumerated and counted, and searched by
 * parameter name with bit index, but has no add or remove members.
 */
using System.Collections.Generic;

namespace IXVIVEL.XidML.Algorithms
{
    public interface IBooleanOperatorInputCollection : IEnumerable<IBooleanOperatorInput>
    {
        int Count { get; }

        bool InputExists(string inputParameterName, int bitIndex);

        IBooleanOperatorInput GetInput(string inputParameterName, int bitIndex);
    }
}
