namespace IXVIVEL.XidML
{
    /// <summary>
    /// The source of a iNET-X package;
    /// each address value may also be a wildcard or any.
    /// </summary>
    public interface IiNetXPackageSource : IWildcardPacketLocation, IPackageSource
    {
    }
}
