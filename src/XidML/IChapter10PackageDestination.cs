namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination of a Chapter 10 package, given as an IP address and port.
    /// </summary>
    public interface IChapter10PackageDestination : IPacketLocation, IPackageDestination
    {
    }
}
