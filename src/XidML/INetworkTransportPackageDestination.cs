namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination of a network transport package;
    /// each address value may also be a wildcard or any.
    /// </summary>
    public interface INetworkTransportPackageDestination : IWildcardPacketLocation, IPackageDestination
    {
    }
}
