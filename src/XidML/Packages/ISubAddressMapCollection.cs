using System.Collections.Generic;

namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// The sub-addresses of a map, in document order.
    /// </summary>
    public interface ISubAddressMapCollection : IEnumerable<int>
    {
    }
}
