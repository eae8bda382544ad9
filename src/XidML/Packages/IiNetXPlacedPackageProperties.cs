namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// The properties of an iNET-X placed package.
    /// </summary>
    public interface IiNetXPlacedPackageProperties : IiNetXPackageProperties, IPackageProperties
    {
    }
}
