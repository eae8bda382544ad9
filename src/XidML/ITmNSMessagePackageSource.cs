namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source of a TmNS message package;
    /// each address value may also be a wildcard or any.
    /// </summary>
    public interface ITmNSMessagePackageSource : IWildcardPacketLocation, IPackageSource
    {
    }
}
