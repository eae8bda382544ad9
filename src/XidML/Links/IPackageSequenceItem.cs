/*
 * One sequence entry: a package, its offset, an occurrence count, and a list of mode names.
 */
using IXVIVEL.XidML.Packages;
using System.Collections.Generic;

namespace IXVIVEL.XidML.Links
{
    public interface IPackageSequenceItem
    {
        IPackage Package { get; set; }
        ISequenceValue Offset { get; }
        int Occurrences { get; }
        IList<string> Modes { get; }
    }
}
