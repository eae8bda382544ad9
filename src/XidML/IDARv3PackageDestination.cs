namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination of a DARv3 package, given as an IP address and port.
    /// </summary>
    public interface IDARv3PackageDestination : IPacketLocation, IPackageDestination
    {
    }
}
