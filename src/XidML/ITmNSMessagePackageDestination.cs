namespace IXVIVEL.XidML
{
    /// <summary>
    /// The destination of a TmNS message package;
    /// each address value may also be a wildcard or any.
    /// </summary>
    public interface ITmNSMessagePackageDestination : IWildcardPacketLocation, IPackageDestination
    {
    }
}
