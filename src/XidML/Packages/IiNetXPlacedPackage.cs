namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// An iNET-X package placed into an image.
    /// </summary>
    public interface IiNetXPlacedPackage : IPackage, IiNetXPackage
    {
    }
}
