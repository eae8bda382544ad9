namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source of a IENA Ethernet package, given as an IP address and port.
    /// </summary>
    public interface IIENAEthernetPackageSource : IPacketLocation, IPackageSource
    {
    }
}
