namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination of a IENA Ethernet package, given as an IP address and port.
    /// </summary>
    public interface IIENAEthernetPackageDestination : IPacketLocation, IPackageDestination
    {
    }
}
