/*
 * Content location contract whose offset can be set in bits or in bytes.
 */
namespace IXVIVEL.XidML
{
    public interface INetworkTransportPackageContentParameterLocation : IPackageContentLocation
    {
        void SetOffsetInBits(int bits);
        void SetOffsetInBytes(int words);
    }
}
