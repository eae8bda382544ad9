/*
 * Network location value holding a settable physical address.
 */
using System.Net.NetworkInformation;

namespace IXVIVEL.XidML.Packages
{
    public interface IMACAddressNetworkLocationValue
    {
        PhysicalAddress Value { get; set; }
    }
}
