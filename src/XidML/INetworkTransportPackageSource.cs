namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source of a network transport package;
    /// each address value may also be a wildcard or any.
    /// </summary>
    public interface INetworkTransportPackageSource : IWildcardPacketLocation, IPackageSource
    {
    }
}
