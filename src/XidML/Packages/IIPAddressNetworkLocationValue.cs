/*
 * Read-only network location value holding an IP address.
 */
using System.Net;

namespace IXVIVEL.XidML.Packages
{
    public interface IIPAddressNetworkLocationValue
    {
        IPAddress Value { get; }
    }
}
