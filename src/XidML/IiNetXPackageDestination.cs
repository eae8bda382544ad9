namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination of a iNET-X package;
    /// each address value may also be a wildcard or any.
    /// </summary>
    public interface IiNetXPackageDestination : IWildcardPacketLocation, IPackageDestination
    {
    }
}
