namespace IXVIVEL.XidML
{
    /// <summary>
    /// The properties of a network transport package.
    /// </summary>
    public interface INetworkTransportPackageProperties : IPackageProperties
    {
    }
}
