/*
 * Points to an auxiliary XidML file through its loaded object, its URI and its index.
 */
using System;

namespace IXVIVEL.XidML
{
    public interface IAuxiliaryFile
    {
        IXidMLFile File { get; }

        Uri FileUri { get; }

        String Index { get; }
    }
}
