namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source of a DARv3 package, given as an IP address and port.
    /// </summary>
    public interface IDARv3PackageSource : IPacketLocation, IPackageSource
    {
    }
}
