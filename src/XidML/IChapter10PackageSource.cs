namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source of a Chapter 10 package, given as an IP address and port.
    /// </summary>
    public interface IChapter10PackageSource : IPacketLocation, IPackageSource
    {
    }
}
