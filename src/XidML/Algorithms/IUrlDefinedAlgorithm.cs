/*
 * Declares an algorithm whose definition is located by a URI.
 */
using System;

namespace IXVIVEL.XidML.Algorithms
{
    public interface IUrlDefinedAlgorithm : IAlgorithm, IFtiComponent, IXidMLObject
    {
        Uri Url { get; set; }
    }
}
