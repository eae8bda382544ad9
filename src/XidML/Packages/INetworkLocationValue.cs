/*
 * Network location value with a settable type and its value as text.
 */
namespace IXVIVEL.XidML.Packages
{
    public interface INetworkLocationValue
    {
        NetworkLocationValueTypes Type { get; set; }
        string ValueAsString { get; }
    }
}
