namespace IXVIVEL.XidML
{
    /// <summary>
    /// An FCS package.
    /// </summary>
    public interface IFCSPackage : IPackage
    {
    }
}
