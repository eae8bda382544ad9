namespace IXVIVEL.XidML.Packages
{
    /// <summary>
    /// An iNET-X event package.
    /// </summary>
    public interface IiNetXEventPackage : IPackage, IiNetXPackage
    {
    }
}
