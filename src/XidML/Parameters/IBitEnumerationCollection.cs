using System.Collections.Generic;

namespace IXVIVEL.XidML.Parameters
{
    /// <summary>
    /// The bit enumerations of a parameter, in document order.
    /// </summary>
    public interface IBitEnumerationCollection : IEnumerable<IBitEnumeration>
    {
    }
}
